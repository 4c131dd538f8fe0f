using System;
using System.Collections.Generic;

using System.IO;
using PelneNo.BussinessObjects;
using PelneNo.Interfaces;

namespace PelneNo.Components
{
	internal class RevexCsvBase {

		protected const String custId="Customer";
		protected const String place1="Place_1";
		protected const String place2="Place_2";
		protected const String place3="Place_3";
		protected const String place4="Place_4";

		protected const String eqId="Id";
		protected const String eqName="Name";
		protected const String eqSortKey="SortingKey";
		protected const String eqInvNum="InvertoryNumber";
		protected const String eqSerial="SerialNumber";
		protected const String eqCord="CordLength";
		protected const String eqRevInterv="RevisionInterval";
		protected const String eqRevision="Revision";
		protected const String eqIntoEv="TakenIntoEvidence";
		protected const String eqNote="Note";
		protected const String eqGroup="Group";
		protected const String eqProtect="ProtectionClass";
		protected const String eqCat="Category";
		protected const String eqEqClass="EquipmentClass";
		protected const String eqConection="ConnectionMethod";
		protected const String eqUserVal="UserValue";
		protected const String userValVal="Value";
		protected const String userValName="Name";

		protected const String merDate="MeasDate";

		protected const String merInspectionNote="MeasInspectionNote";
		protected const String merInspectionStatus="MeasInspectionStatus";

		protected const String merFunctTestNote="MeasFunctTestNote";
		protected const String merFunctTestStatus="MeasFunctTestStatus";

		protected const String merMeasurementNote="MeasMeasurementsNote";
		protected const String merMeasurementStatus="MeasMeasurementsStatus";

		protected const String merGlobalNote="MeasGlobalNote";
		protected const String merGlobalStatus="MeasGlobalStatus";

		protected const String inspectorName="InspectorName";
		protected const String inspectorSecondName="InspectorSecondName";
		protected const String inspectorLicNum="InspectorLicense";
		
		protected const String deviceSerNum="DeviceSerialNum";
		protected const String deviceType="DeviceType";
		protected const String deviceCalNumber="DeviceCalibrationNum";
		protected const String deviceCalExp="DeviceCalibrationExpire";
		
		
		protected const String supplFirm="SupplFirm";
		protected const String supplIC="SupplIC";
		
		public RevexCsvBase()
		{

		}

		protected void writeString( TextWriter tWriter, String p ) {
			writeString( tWriter, p, false );
		}
		protected void writeString( TextWriter tWriter, String p, bool lf ) {	
	
			if( p == null ) {
				p = "";
			}
			p = p.Replace("\r\n","\n");
			p = p.Replace("\"","\\\"");
			if( lf ) {
				tWriter.WriteLine("\"{0}\"", p );			
			}
			else {
				tWriter.Write("\"{0}\";",p);
			}
		}
		protected System.Collections.IList getMerValueTypes() 
        {
            System.Collections.IList rez = DefaultReader.Instance.GetValueTypes();
            return rez;
        }
		protected int GetStatus(String cs) {
			int rez=0;
			if(cs.ToLowerInvariant().CompareTo(RevizeResources.GetString("CSVCompliant").ToLowerInvariant())==0) {
				rez=2;
			}
            else if (cs.ToLowerInvariant().CompareTo(RevizeResources.GetString("CSVNotCompliant").ToLowerInvariant()) == 0)
            {
				rez=1;
			}
			return rez;
		}

        protected string GetStatus(int n)
        {
			if(n==2) {
                return RevizeResources.GetString("CSVCompliant");
			}
			if(n==1) {
                return RevizeResources.GetString("CSVNotCompliant");
			}
            return RevizeResources.GetString("CSVNotExecuted");
		}

    }

}
