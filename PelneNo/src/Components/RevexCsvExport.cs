/*
 * Writes a semicolon-separated export of customers' equipment and measurements to a file in the
 * Windows-1250 code page. MakeCSVFile writes one header row and then walks each selected
 * customer's place tree through makePlaces. makePlaces hands equipment-bearing leaf places to
 * makeEquipments. That method emits one row per equipment without measurements, or one row per
 * chosen measurement, with writeDataEq supplying the shared leading columns. The measured-value
 * columns follow the order of getMerValueTypes, which the header and every row must read in the
 * same order.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PelneNo.Dao;

namespace PelneNo.Components
{

	internal class RevexCsvExport : RevexCsvBase
	{

		/// <summary>
		/// Items are cast to Customer when enumerated, so every element must be a Customer.
		/// </summary>
		private IList selection;
		/// <summary>
		/// When false, only the measurement matching the equipment's last revision is exported.
		/// </summary>
		private bool allMeas;

		public RevexCsvExport(IList selection, bool allMeasurements)
		{
			this.selection = selection;
			allMeas = allMeasurements;
		}

		public void MakeCSVFile(string fname)
		{
			FileStream tFileStrem = new FileStream(fname, FileMode.Create);
			// Code page 1250 is Windows Central European, so non-Latin-1 letters in names keep
			// their encoding.
			using (TextWriter tWriter = new StreamWriter(tFileStrem, Encoding.GetEncoding(1250)))
			{
				//////Hlavicka:
				writeString(tWriter, custId);
				writeString(tWriter, place1);
				writeString(tWriter, place2);
				writeString(tWriter, place3);
				writeString(tWriter, place4);

				writeString(tWriter, eqId);
				writeString(tWriter, "Name");

				writeString(tWriter, eqSortKey);
				writeString(tWriter, eqInvNum);
				writeString(tWriter, eqSerial);
				writeString(tWriter, eqCord);
				writeString(tWriter, eqRevInterv);
				writeString(tWriter, eqIntoEv);
				writeString(tWriter, eqNote);
				writeString(tWriter, eqGroup);
				writeString(tWriter, eqProtect);
				writeString(tWriter, eqCat);
				writeString(tWriter, eqEqClass);
				writeString(tWriter, eqConection);

				writeString(tWriter, "UserValue_0_Name");
				writeString(tWriter, "UserValue_0_Value");
				writeString(tWriter, "UserValue_1_Name");
				writeString(tWriter, "UserValue_1_Value");
				writeString(tWriter, "UserValue_2_Name");
				writeString(tWriter, "UserValue_2_Value");
				writeString(tWriter, "UserValue_3_Name");
				writeString(tWriter, "UserValue_3_Value");
				writeString(tWriter, "UserValue_4_Name");
				writeString(tWriter, "UserValue_4_Value");
				writeString(tWriter, "UserValue_5_Name");
				writeString(tWriter, "UserValue_5_Value");
				writeString(tWriter, "UserValue_6_Name");
				writeString(tWriter, "UserValue_6_Value");
				writeString(tWriter, "UserValue_7_Name");
				writeString(tWriter, "UserValue_7_Value");
				writeString(tWriter, "UserValue_8_Name");
				writeString(tWriter, "UserValue_8_Value");
				writeString(tWriter, "UserValue_9_Name");
				writeString(tWriter, "UserValue_9_Value");

				writeString(tWriter, merDate);

				// One column per measured value type, named "m" plus its key; makeEquipments fills
				// these in the same order.
				foreach (MeasuredValueType mvt in getMerValueTypes()) {
					writeString(tWriter, "m" + mvt.Key);
				}

				writeString(tWriter, merInspectionNote);
				writeString(tWriter, merInspectionStatus);
				writeString(tWriter, merFunctTestNote);
				writeString(tWriter, merFunctTestStatus);
				writeString(tWriter, merMeasurementNote);
				writeString(tWriter, merMeasurementStatus);
				writeString(tWriter, merGlobalNote);
				writeString(tWriter, merGlobalStatus);
				writeString(tWriter, inspectorName);
				writeString(tWriter, inspectorSecondName);
				writeString(tWriter, inspectorLicNum);
				writeString(tWriter, deviceSerNum);
				writeString(tWriter, deviceType);
				writeString(tWriter, deviceCalNumber);
				writeString(tWriter, deviceCalExp);
				writeString(tWriter, supplFirm);
				// The overload taking true is used only for the final column of the header and of
				// each measurement row.
				writeString(tWriter, supplIC, true);
				foreach (Customer cust in selection)
				{
					// Customers without root places contribute no rows.
					if (cust.RootPlaces.Count > 0)
					{
						makePlaces(cust.RootPlaces, cust.Id, 1, tWriter);
					}
				}
				tWriter.Flush();
				tWriter.Close();
			}
		}

		/// <summary>
		/// Builds the row prefix as the customer id followed by quoted place names, with embedded
		/// quotes escaped by a backslash. A place with children is only descended into, so any
		/// equipment attached directly to it is not exported.
		/// </summary>
		private void makePlaces(PlaceCollection placeCollection, string text, int level, TextWriter tWriter)
		{
			string temp;
			foreach (Place p in placeCollection)
			{
				if (p.Childs.Count > 0)
				{
					// Each nesting level appends one quoted name and raises level by one.
					makePlaces(p.Childs, text + ";\"" + p.Name.Replace("\"", "\\\"") + "\"", level + 1, tWriter);
				}
				else if (p.Equipments.Count > 0)
				{
					// Pumps pending window messages so the UI stays responsive during a long
					// export.
					Application.DoEvents();
					temp = text + ";\"" + p.Name.Replace("\"", "\\\"") + "\";";
					// Pads the prefix to four place columns. Example: root "A" with child "B"
					// holding equipment gives text C1;"A" at level 2, then temp C1;"A";"B"; plus
					// ";;". Places deeper than level 3 get no padding.
					if (level == 1)
						temp += ";;;";
					else if (level == 2)
						temp += ";;";
					else if (level == 3)
						temp += ";";
					makeEquipments(p.Equipments, temp, tWriter);
				}
			}
		}

		/// <summary>
		/// Writes the place prefix, then the equipment columns that precede the measurement date in
		/// the header.
		/// </summary>
		private void writeDataEq(string text, TextWriter tWriter, Equipment e)
		{
			tWriter.Write(text);	//misto
			writeString(tWriter, e.Id);
			writeString(tWriter, e.Name);
			writeString(tWriter, e.SortingKey);
			writeString(tWriter, e.InvertoryNumber);
			writeString(tWriter, e.SerialNumber);
			// The "#.#" format keeps at most one decimal and drops a trailing zero, so 3.0 becomes
			// "3" and 0 becomes an empty cell.
			writeString(tWriter, e.CordLength.ToString("#.#"));
			writeString(tWriter, e.RevisionInterval.ToString());
			writeString(tWriter, e.TakenIntoEvidence.ToShortDateString());
			writeString(tWriter, e.Note);
			writeString(tWriter, e.Group);
			writeString(tWriter, e.ProtectionClass);
			writeString(tWriter, e.Category);
			writeString(tWriter, e.EquipmentClass);
			writeString(tWriter, e.ConnectionMethod);

			// Indexes user values 0 through 9, so each equipment needs at least ten entries.
			writeString(tWriter, ((UserValue)e.UserValues[0]).Name);
			writeString(tWriter, ((UserValue)e.UserValues[0]).Value);
			writeString(tWriter, ((UserValue)e.UserValues[1]).Name);
			writeString(tWriter, ((UserValue)e.UserValues[1]).Value);
			writeString(tWriter, ((UserValue)e.UserValues[2]).Name);
			writeString(tWriter, ((UserValue)e.UserValues[2]).Value);
			writeString(tWriter, ((UserValue)e.UserValues[3]).Name);
			writeString(tWriter, ((UserValue)e.UserValues[3]).Value);
			writeString(tWriter, ((UserValue)e.UserValues[4]).Name);
			writeString(tWriter, ((UserValue)e.UserValues[4]).Value);
			writeString(tWriter, ((UserValue)e.UserValues[5]).Name);
			writeString(tWriter, ((UserValue)e.UserValues[5]).Value);
			writeString(tWriter, ((UserValue)e.UserValues[6]).Name);
			writeString(tWriter, ((UserValue)e.UserValues[6]).Value);
			writeString(tWriter, ((UserValue)e.UserValues[7]).Name);
			writeString(tWriter, ((UserValue)e.UserValues[7]).Value);
			writeString(tWriter, ((UserValue)e.UserValues[8]).Name);
			writeString(tWriter, ((UserValue)e.UserValues[8]).Value);
			writeString(tWriter, ((UserValue)e.UserValues[9]).Name);
			writeString(tWriter, ((UserValue)e.UserValues[9]).Value);
		}

		private void makeEquipments(EquipmentCollection equipmentCollection, string text, TextWriter tWriter)
		{
			foreach (Equipment e in equipmentCollection)
			{
				// Equipment with no measurements still gets a row, padded with 17 semicolons plus
				// one per measured value type.
				if (e.Measurements.Count == 0)
				{
					writeDataEq(text, tWriter, e);
					string temp = ";;;;;;;;;;;;;;;;;";
					for (int i = 0; i < getMerValueTypes().Count; i++)
					{
						temp = temp + ";";
					}
					tWriter.WriteLine(temp);
				}
				else
				{
					foreach (Measurement m in e.Measurements)
					{
						// Both the revision date and the uid must match; otherwise the measurement
						// is skipped.
						if (!allMeas)
						{
							DateTime dt = e.LastRevision.Date;
							if (!dt.Equals(m.Date))
								continue;
							if (!e.LastRevision.uid.Equals(m.uid))
								continue;
								
						}
						writeDataEq(text, tWriter, e);
						writeString(tWriter, m.Date.ToShortDateString());

						// Vypisovat zadouciho poradi
						// musi projit vsechny typy
						// merVeluTycpes, i kdyz je merenni nenajde
						foreach (MeasuredValueType mvt in getMerValueTypes())
						{
							IEnumerator iEnum = m.Values.GetEnumerator();
							bool finded = false;
							while (iEnum.MoveNext())
							{
								MeasuredValue mv = ((DictionaryEntry)iEnum.Current).Value as MeasuredValue;
								if (mv.Key == mvt.Key)
								{
									writeString(tWriter, mv.ValueText);
									finded = true;
									break;
								}
							}
							if (!finded)
							{
								// The cast selects the string overload of writeString for the null
								// value.
								writeString(tWriter, (string)null);
							}
						}

						writeString(tWriter, m.InspectionNote);
						writeString(tWriter, GetStatus(m.InspectionStatus.Status));
						writeString(tWriter, m.TestOperationNote);
						writeString(tWriter, GetStatus(m.TestOperationStatus.Status));
						writeString(tWriter, m.MeasurementNote);
						writeString(tWriter, GetStatus(m.MeasurementStatus.Status));
						writeString(tWriter, m.Note);
						// Maps the boolean overall status to status code 2 when true and 1 when
						// false.
						writeString(tWriter, GetStatus(m.Status ? 2 : 1));
						if (m.Inspector != null)
						{
							writeString(tWriter, m.Inspector.FirstName);
							writeString(tWriter, m.Inspector.SecondName);
							writeString(tWriter, m.Inspector.LicenseNumber);
						}
						else
						{
							// Stands in for the three inspector columns when no inspector is set.
							tWriter.Write(";;;");
						}
						// Only the first instrument is exported, even if the measurement lists
						// more.
						if (m.Instruments.Count > 0 && m.Instruments[0] != null)
						{
							writeString(tWriter, m.Instruments[0].SerialNumber);
							writeString(tWriter, m.Instruments[0].Type);
							writeString(tWriter, m.Instruments[0].CalibrationNumber);
							writeString(tWriter, m.Instruments[0].CalibrationExpiration);
						}
						else
						{
							// Stands in for the four instrument columns.
							tWriter.Write(";;;;");
						}
						if (m.Supplier != null)
						{
							writeString(tWriter, m.Supplier.Firm);
							writeString(tWriter, m.Supplier.ICO, true);
						}
						else
						{
							// Fills the supplier columns and ends the row when no supplier is set.
							tWriter.WriteLine(";");
						}
					}
				}
			}
		}
	}
}
