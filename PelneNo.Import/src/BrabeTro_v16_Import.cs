/*
 * Imports a SQL Server Compact database, given directly or as an LZMA-compressed backup, into
 * PelneNo.Dao objects. ProcessDatabaseFile or ProcessBackupFile must run first: it upgrades the
 * file into a temporary copy and builds the NHibernate session factory that every query uses.
 * GetGlobalData must come next; it loads the limits table, the suppliers, inspectors and
 * instruments with their id-to-key maps, and builds the equipment templates. GetCustomers then
 * loads the equipment, measurement and place tables and builds each customer's tree of places,
 * equipment and measurements, which reads all of that shared state. Duplicate customer and
 * equipment ids get numbered suffixes, checked through the static search_text and SearchList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.IO;
using System.Data.SqlServerCe;
using System.Text.RegularExpressions;
using System.Globalization;
using NHibernate;

namespace PelneNo.Import
{
	public class BrabeTro_v16_Import
	{  
        /// <summary>
        /// Built by Configure; GetDataFromQuery opens a session from it for every query, so it must
        /// be set before any Get method runs.
        /// </summary>
        ISessionFactory factory;
		/// <summary>
		/// Rows of the "hodnoty" table, keyed on their first column by GetGlobalData so that
		/// GetLimits can use Rows.Find.
		/// </summary>
		DataTable tLimits;
        /// <summary>
        /// Path of the upgraded copy written by SqlCeUpgradeTo_v35, which Configure then connects
        /// to.
        /// </summary>
        string temDBFile;
        /// <summary>
        /// Keyed by the raw dodICO text; codeSuppliers maps each dodID to that key, so
        /// CreateMeasurement resolves a supplier in two lookups.
        /// </summary>
        Dictionary<string, PelneNo.Dao.Supplier> lSuppliers;
        /// <summary>
        /// Filled with the prisSerNo text as key, although declared with object keys;
        /// codeInstrument maps each prisID to that text.
        /// </summary>
        Dictionary<object, PelneNo.Dao.MeasuringInstrument> lInstruments;
        /// <summary>
        /// Keyed by the raw techEvCislo text; codeInspect maps each techID to that key.
        /// </summary>
        Dictionary<string, PelneNo.Dao.EngineeringInspector> lInspectors;
        Dictionary<object, string> codeSuppliers;
        Dictionary<object, string> codeInspect;
        Dictionary<object, string> codeInstrument;
        /// <summary>
        /// Lower-cased ids of the equipment and customers already accepted; they live as long as
        /// the instance, so duplicates are checked across all calls, and equipment_list's count is
        /// also the demo-mode cap.
        /// </summary>
        List<string> equipment_list;
        List<string> customer_list;
        /// <summary>
        /// postupy structs read by GetGlobalData and consumed by createTemplates.
        /// </summary>
        IList lPostupy;
        /// <summary>
        /// These three tables are loaded whole by GetCustomers and then filtered with
        /// DataTable.Select while the place tree is built.
        /// </summary>
        DataTable equipments;
        DataTable measurements;
        DataTable places;
        /// <summary>
        /// Fallback for equipment without a usable template, and the base that createTemplates
        /// copies into every template it builds.
        /// </summary>
        PelneNo.Dao.EquipmentTemplate defaultTemplate = new PelneNo.Dao.EquipmentTemplate();

        /// <summary>
        /// Raised for each row read by GetDataFromQuery, for each child place row and twice in
        /// GetGlobalData.
        /// </summary>
        public event EventHandler Progress;
        /// <summary>
        /// Receives the id or name of each customer, place and equipment added.
        /// </summary>
        public event ImportEventHandler ProcessedName;
        /// <summary>
        /// Gets the messages about generated keys and unknown values; when it has no handler they
        /// go to the log4net logger "PelneNo" instead.
        /// </summary>
        public event ImportLogHandler ProcessLog;


        /// <summary>
        /// Labels for the equipment user values; SetUserValueNames replaces them and must run
        /// before GetCustomers to affect them.
        /// </summary>
        string spoJmi = "Jmenovitý proud";
        string spoJmu = "Jmenovité napětí";
        string spoJmp = "Jmenovitý příkon";
        string spoRokvyr = "Rok výroby";
        /// <summary>
        /// Indexed by the numeric spoTrida value, so 0 maps to the empty string and 2 to "II";
        /// indices outside 0–5 throw and are caught in CreateEquipment.
        /// </summary>
        string[] protectionClasses = new string[] {"", "I", "II", "III", "IV", "V"};
        /// <summary>
        /// Set by InitDemoMode; GetEquipments then stops once ten equipment ids have been recorded.
        /// </summary>
        bool demoMode;

        /// <summary>
        /// Only creates the duplicate-tracking lists; no file is opened until ProcessDatabaseFile
        /// or ProcessBackupFile.
        /// </summary>
        public BrabeTro_v16_Import()
        {
            equipment_list = new List<string>();
            customer_list = new List<string>();
        }

        /// <summary>
        /// Any exception from the upgrade or from building the factory comes out as a
        /// FileLoadException.
        /// </summary>
        public void ProcessDatabaseFile(string filename)
        {
            try
            {
                SqlCeUpgradeTo_v35(filename);
                Configure(temDBFile);
            }
            catch (Exception)
            {
                throw new FileLoadException("Couldn't open and configure database file");
            }
        }

        /// <summary>
        /// Has to be called before GetCustomers, since the cap is checked while equipment is read.
        /// </summary>
        public void InitDemoMode()
        {
            demoMode = true;
        }

        /// <summary>
        /// Decode returns the path of a temporary file holding the unpacked database, which is then
        /// opened exactly like a plain database file.
        /// </summary>
        public void ProcessBackupFile(string filename)
        {
            string newfn = Decode(filename);
            if (newfn.Length > 0)
            {
                ProcessDatabaseFile(newfn);
            }
            else
            {
                throw new ArgumentException("Couldn't decode backup file");
            }
        }

        /// <summary>
        /// Path.GetTempFileName creates an empty file at the base name; the upgraded database is
        /// written to that name plus ".sdf", and the source file is only read.
        /// </summary>
        private void SqlCeUpgradeTo_v35(string filename)
        {
            temDBFile = Path.GetTempFileName() + ".sdf";
            SqlCeEngine engine = new SqlCeEngine("Data Source=" + filename);
            
            engine.Upgrade("Data Source = " + temDBFile);
        }

        /// <summary>
        /// No mappings are added; the factory is used only to hand out raw connections for
        /// GetDataFromQuery.
        /// </summary>
        private void Configure(string filename)
        {
            NHibernate.Cfg.Configuration cfg = new NHibernate.Cfg.Configuration();

            cfg.Properties["connection.driver_class"] = "NHibernate.Driver.SqlServerCeDriver";
            cfg.Properties["dialect"] = "NHibernate.Dialect.MsSqlCeDialect";
            cfg.Properties["connection.provider"] = "NHibernate.Connection.DriverConnectionProvider";
            cfg.Properties["connection.connection_string"] = "Data Source=" + filename;
            this.factory = cfg.BuildSessionFactory();
        }

        private void OnProgress()
        {
            if(Progress!=null)
            {
                Progress(this, new EventArgs());
            }
        }

        /// <summary>
        /// Each text is cut to its column size (50 for names and firm, 15 for ICO and DIC), an
        /// empty firm becomes " --- ", and spaces are removed from ICO and DIC.
        /// </summary>
        private PelneNo.Dao.Supplier CreateSupplier(DataRow row)
        {            
            string tempText;
            PelneNo.Dao.Supplier s = new PelneNo.Dao.Supplier();
            tempText = row["dodFirma"].ToString();
                if (tempText.Length > 50)
                    tempText = tempText.Remove(50);
            s.Firm = tempText;

            if (s.Firm.Length == 0)
                s.Firm = " --- ";
            
            s.FirstName = row["dodJmeno"].ToString();
                if (s.FirstName.Length > 50)
                    s.FirstName = s.FirstName.Remove(50);
            
            s.SecondName = row["dodPrijmeni"].ToString();
                if (s.SecondName.Length > 50)
                    s.SecondName = s.SecondName.Remove(50);

            s.ICO = row["dodICO"].ToString().Replace(" ", "");
                if (s.ICO.Length > 15)
                    s.ICO = s.ICO.Remove(15);

            s.DIC = row["dodDIC"].ToString().Replace(" ", "");
                if (s.DIC.Length > 15)
                    s.DIC = s.DIC.Remove(15);

            s.Address = PelneNo.Dao.Address.Czech(row["dodUlice"].ToString(), row["dodMesto"].ToString(), row["dodPSC"].ToString());
            s.Contact = new PelneNo.Dao.Contact(row["dodTelefon"].ToString(), "", "");

            // A supplier without an ICO gets a generated one, "_" plus the digit string of
            // createHashString, cut to 15 characters and logged.
            if (s.ICO.Length == 0)
            {
                s.ICO = "_" + createHashString(s.Firm + s.FirstName + s.SecondName);
                if (s.ICO.Length > 15)
                    s.ICO = s.ICO.Remove(15);

                string s_text = string.Format("The supplier '{0}' 'ICO' field has not been filled. New HASH has been genereted: {1}", s.Firm, s.ICO);
                if (this.ProcessLog != null)
                    this.ProcessLog(this, new Pelneno.Import.ImportV16EventArgs("CreateCustomer", s_text));
                else
                    log4net.LogManager.GetLogger("PelneNo").Info(s_text);
            }
            return s;            
        }

        /// <summary>
        /// Hashes the ASCII bytes of the text with MD5 and joins each of the 16 bytes as a decimal
        /// number without padding, so byte 10 gives "10" and byte 255 gives "255" and the result
        /// has 16 to 48 digits. Characters outside ASCII all encode to the same '?' byte, so texts
        /// differing only there hash alike.
        /// </summary>
        private string createHashString(string text)
        {
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(text);
            byte[] hashByteArray;
            hashByteArray = new System.Security.Cryptography.MD5CryptoServiceProvider().ComputeHash(bytes);
            string hashString = "";
            foreach (byte x in hashByteArray)
            {
                hashString += x.ToString();
            }
            return hashString;
        }

        /// <summary>
        /// Fields are cut to 20 characters, an empty type becomes " --- ", and a missing serial
        /// number is replaced by "_" plus a hash of type and calibration data, cut to 20 and
        /// logged.
        /// </summary>
        private PelneNo.Dao.MeasuringInstrument CreateInstrument(DataRow row)
        {
            PelneNo.Dao.MeasuringInstrument m = new PelneNo.Dao.MeasuringInstrument();
            m.SerialNumber = row["prisSerNo"].ToString().Trim();
            m.Type = row["prisTyp"].ToString();
            m.CalibrationNumber = row["prisCalNo"].ToString();
            m.CalibrationExpiration = row["prisCalExp"].ToString();

            if (m.SerialNumber.Length > 20) m.SerialNumber = m.SerialNumber.Remove(20);
            if (m.Type.Length > 20) m.Type = m.Type.Remove(20);
            if (m.CalibrationNumber.Length > 20) m.CalibrationNumber = m.CalibrationNumber.Remove(20);
            if (m.CalibrationExpiration.Length > 20) m.CalibrationExpiration = m.CalibrationExpiration.Remove(20);

            if (m.Type.Length == 0) m.Type = " --- ";

            if (m.SerialNumber.Length == 0)
            {
                m.SerialNumber = "_" + createHashString(m.Type + m.CalibrationNumber + m.CalibrationExpiration);
                if (m.SerialNumber.Length > 20) m.SerialNumber = m.SerialNumber.Remove(20);

                string s_text = string.Format("The Measuring instrument '{0}' 'Serial Number' field has not been filled. New HASH has been genereted: {1}", m.Type, m.SerialNumber);
                if (this.ProcessLog != null)
                    this.ProcessLog(this, new Pelneno.Import.ImportV16EventArgs("CreateInstrument", s_text));
                else
                    log4net.LogManager.GetLogger("PelneNo").Info(s_text);
            }

            return m;
        }

        /// <summary>
        /// Names are cut to 50 and the license number to 20; empty names become " --- " before
        /// hashing, so an inspector with no names and no license hashes " ---  --- ".
        /// </summary>
        private PelneNo.Dao.EngineeringInspector CreateInspector(DataRow row)
        {
            PelneNo.Dao.EngineeringInspector ei = new PelneNo.Dao.EngineeringInspector();
            ei.FirstName = row["techJmeno"].ToString();
            ei.SecondName = row["techPrijmeni"].ToString();
            ei.LicenseNumber = row["techEvCislo"].ToString().Trim();

            if (ei.LicenseNumber.Length > 20) ei.LicenseNumber = ei.LicenseNumber.Remove(20);
            if (ei.FirstName.Length > 50) ei.FirstName = ei.FirstName.Remove(50);
            if (ei.SecondName.Length > 50) ei.SecondName = ei.SecondName.Remove(50);


            if (ei.FirstName.Length == 0) ei.FirstName = " --- ";
            if (ei.SecondName.Length == 0) ei.SecondName = " --- ";

            if (ei.LicenseNumber.Length == 0)
            {
                ei.LicenseNumber = "_" + createHashString(ei.FirstName + ei.SecondName);
                if (ei.LicenseNumber.Length > 20) ei.LicenseNumber = ei.LicenseNumber.Remove(20);

                string s_text = string.Format("The Engineering Inspector '{0}' 'Licence Number' field has not been filled. New HASH has been genereted: {1}", ei.FirstName, ei.LicenseNumber);
                if (this.ProcessLog != null)
                    this.ProcessLog(this, new Pelneno.Import.ImportV16EventArgs("CreateInspector", s_text));
                else
                    log4net.LogManager.GetLogger("PelneNo").Info(s_text);
            }
            return ei;
        }

        /// <summary>
        /// Builds the customer and, at the end, its whole place tree through GetPlacesForCustomer,
        /// so the places, equipments and measurements tables must already be loaded.
        /// </summary>
        private PelneNo.Dao.Customer CreateCustomer(DataRow row)
        {
            PelneNo.Dao.Customer c = new PelneNo.Dao.Customer();
            // An id longer than 50 characters is cut to its first 49.
            c.Id =  row["zakIdText"].ToString().Trim();
            if (c.Id.Length>50)
            {
                c.Id = c.Id.Substring(0,49); //Omezeni delky retezce
            }
            
            c.Firm = row["zakFirma"].ToString();
            c.FirstName = row["zakJmeno"].ToString();
            // Surname and title are joined with a space, so a row with neither yields " ".
            c.SecondName = string.Format("{0} {1}", row["zakPrijmeni"].ToString(), row["zakTitul"].ToString());
            c.ICO = row["zakIco"].ToString().Replace(" ", "");
            c.DIC = row["zakDic"].ToString().Replace(" ", "");
            c.Note = replaceCRtoCRLF(row["zakPozn"].ToString() );
            if (c.Firm.Length > 50) c.Firm = c.Firm.Remove(50);
            if (c.FirstName.Length > 50) c.FirstName = c.FirstName.Remove(50);
            if (c.SecondName.Length > 50) c.SecondName = c.SecondName.Remove(50);
            if (c.ICO.Length > 10) c.ICO = c.ICO.Remove(10);
            if (c.DIC.Length > 10) c.DIC = c.DIC.Remove(10);
            // A note over 4000 characters is cut to its first 3999.
            if (c.Note.Length > 4000) c.Note = c.Note.Substring(0,3999);
            
            c.Address = PelneNo.Dao.Address.Czech(row["zakUlice"].ToString(), row["zakMesto"].ToString(), row["zakPsc"].ToString().Replace(" ", ""));
            if (c.Address.Street.Length > 50) c.Address.Street = c.Address.Street.Remove(50);
            if (c.Address.City.Length > 50) c.Address.City = c.Address.City.Remove(50);
            if (c.Address.Postcode.Length > 7) c.Address.Postcode = c.Address.Postcode.Remove(7);

            c.Contact = new PelneNo.Dao.Contact(row["zakTel1"].ToString(), row["zakFax"].ToString(), row["zakEmail1"].ToString());
            if (c.Contact.Telephone.Length > 50) c.Contact.Telephone = c.Contact.Telephone.Remove(50);
            if (c.Contact.Fax.Length > 50) c.Contact.Fax = c.Contact.Fax.Remove(50);
            if (c.Contact.Email.Length > 50) c.Contact.Email = c.Contact.Email.Remove(50);

            // The extra phones and emails fill user-value slots 0 to 5 under fixed labels; a text
            // over 255 characters is cut to 254.
            string tmp_str = row["zakTel2"].ToString();
            if (tmp_str.Length>255) tmp_str = tmp_str.Remove(254);
            c.UserValues[0] = new PelneNo.Dao.UserValue("Telefon 2", tmp_str);

            tmp_str = row["zakTel3"].ToString();
            if (tmp_str.Length>255) tmp_str = tmp_str.Remove(254);
            c.UserValues[1] = new PelneNo.Dao.UserValue("Telefon 3", tmp_str);

            tmp_str = row["zakTel4"].ToString();
            if (tmp_str.Length>255) tmp_str = tmp_str.Remove(254);
            c.UserValues[2] = new PelneNo.Dao.UserValue("Telefon 4", tmp_str);

            tmp_str = row["zakTel5"].ToString();
            if (tmp_str.Length>255) tmp_str = tmp_str.Remove(254);
            c.UserValues[3] = new PelneNo.Dao.UserValue("Telefon 5", tmp_str);

            tmp_str = row["zakEmail2"].ToString();
            if (tmp_str.Length>255) tmp_str = tmp_str.Remove(254);
            c.UserValues[4] = new PelneNo.Dao.UserValue("Email 2", tmp_str);

            tmp_str = row["zakEmail3"].ToString();
            if (tmp_str.Length>255) tmp_str = tmp_str.Remove(254);
            c.UserValues[5] = new PelneNo.Dao.UserValue("Email 3", tmp_str);

            // zakID, not the trimmed text id, links the customer to its rows in the places table.
            GetPlacesForCustomer(c, row["zakID"]);
            
            return c;
        }

        /// <summary>
        /// Builds one place and recurses through GetChildPlaces for its subtree; equipment is read
        /// only for places that end up with no children.
        /// </summary>
        private PelneNo.Dao.Place CreatePlace(DataRow row)
        {
            string tempStr = row["treeText"].ToString().Trim();
            string s;
            // A name over 50 characters is cut to 49 and the change is logged straight to log4net,
            // not through ProcessLog.
            if (tempStr.Length > 50)
            {
                s = tempStr;
                tempStr = tempStr.Remove(49);
                log4net.LogManager.GetLogger("PelneNo").Info(string.Format("Name of the imported place was truncated. Old string: {0}, new string: {1}", s, tempStr));
            }
                

            PelneNo.Dao.Place p = new PelneNo.Dao.Place(tempStr);
            tempStr = replaceCRtoCRLF(row["treePozn"].ToString());
            // A note over 3000 characters is cut to 2999.
            if (tempStr.Length > 3000) tempStr = tempStr.Remove(2999);
            p.Note = tempStr;
            GetChildPlaces(p, row["treeZakaznikID"], row["treeID"]);
            // A place with children gets no equipment from this step, even if equipment rows point
            // at its treeID.
            if (p.Childs.Count == 0) GetEquipments(p, row["treeID"]);
            return p;
        }

        public void SetUserValueNames(string spoJmi, string spoJmu, string spoJmp, string spoRokvyr)
        {
            this.spoJmi = spoJmi;
            this.spoJmu = spoJmu;
            this.spoJmp = spoJmp;
            this.spoRokvyr = spoRokvyr;
        }

        /// <summary>
        /// Copies the chosen template into a new equipment, fills the fields from the row with
        /// their lengths capped, sets limits, reads measurements and picks the evidence date.
        /// </summary>
        private PelneNo.Dao.Equipment CreateEquipment(DataRow row)
        {
            PelneNo.Dao.EquipmentTemplate et = null;
            byte postupId;
            // A value that is not a number from 0 to 255 parses as 0, which falls back to
            // defaultTemplate; ids 1–254 are looked up in lTemplates, filled by GetGlobalData.
            byte.TryParse(row["spoPostupID"].ToString(), out postupId);
            if (postupId > 0 && postupId < 255)                
                lTemplates.TryGetValue(postupId, out et);
            if (et == null)
                et = defaultTemplate;
            string tempStr = row["spoIDText"].ToString().Trim();
            if (tempStr.Length > 254)
                tempStr = tempStr.Remove(254);
            PelneNo.Dao.Equipment eq = new PelneNo.Dao.Equipment(tempStr);
            PelneNo.Dao.EquipmentDao.Copy(et, eq);
            eq.Template = et;
            tempStr = string.Format("{0}, {1}", row["spoNazev"].ToString(), row["spoDruh"].ToString());
            if (tempStr.Length > 254)
                    tempStr = tempStr.Remove(254);
            eq.Name = tempStr;
            tempStr = row["spoInvertar"].ToString();
            if (tempStr.Length > 254)
                tempStr = tempStr.Remove(254);
            eq.InvertoryNumber = tempStr;
            tempStr = row["spoVyrcislo"].ToString();
            if (tempStr.Length > 254)
                tempStr = tempStr.Remove(254);
            eq.SerialNumber = tempStr;
            tempStr = replaceCRtoCRLF(row["spoPozn"].ToString());
            if (tempStr.Length > 3999)
                tempStr = tempStr.Remove(3999);
            eq.Note = tempStr;
            // The wizard flag depends only on the id range, so an id with no template still uses
            // defaultTemplate as a wizard.
            if (postupId > 0 &&  postupId < 255)
                eq.UseAsWizard = true;
            short year = (short)DateTime.Now.Year;
            try
            {
                // TryParse sets year to 0 when the text is not a short, so an empty year gives
                // Year 0 and the user value "0000".
                short.TryParse(row["spoRokvyr"].ToString(), out year);
                eq.Year = year;
            }
            catch (Exception)
            {
                eq.Year = (short)DateTime.Now.Year;
            }
            eq.UserValues[0] = new PelneNo.Dao.UserValue(spoRokvyr, eq.Year.ToString("0000"));
            try
            {
                // spoTrida is read as text; an empty or non-numeric value, or one outside 0–5,
                // ends in the catch and an empty class.
                eq.ProtectionClass = protectionClasses[Convert.ToInt32(row["spoTrida"])];
            }
            catch (Exception)
            {
                eq.ProtectionClass = "";
            }
            try
            {
                // The catch covers a table without an spoSkupina column.
                eq.Group = row["spoSkupina"].ToString();
            }
            catch (ArgumentException)
            {
                eq.Group = "";
            }
            eq.CordLength = ExtractFloat(row["spoDelkasnury"]);
            tempStr = row["spoJmi"].ToString();
            if ( tempStr.Length > 100)  tempStr = tempStr.Remove(100);
            eq.UserValues[1] = new PelneNo.Dao.UserValue(spoJmi, tempStr);
            tempStr = row["spoJmu"].ToString();
            if (tempStr.Length > 100) tempStr = tempStr.Remove(100);
            eq.UserValues[2] = new PelneNo.Dao.UserValue(spoJmu, tempStr);
            tempStr = row["spoJmp"].ToString();
            if (tempStr.Length > 100) tempStr = tempStr.Remove(100);
            eq.UserValues[3] = new PelneNo.Dao.UserValue(spoJmp, tempStr);

            try
            {
                // Parsed with the current culture; any text that does not parse leaves no revision
                // date.
                eq.Revision = DateTime.Parse(row["spoRevizedne"].ToString());
            }
            catch (Exception)
            {
                eq.Revision =  null;
            }

            bool tempBool;
            // Only "True" or "False" in any letter case parse; anything else leaves false.
            Boolean.TryParse(row["spoRevizeOK"].ToString(), out tempBool);
            eq.Status = tempBool;

            byte tempByte;
            // A value above 255 or non-numeric gives an interval of 0.
            byte.TryParse(row["spoInterval"].ToString(), out tempByte);
            eq.RevisionInterval = tempByte;

            Boolean.TryParse(row["spoArchiv"].ToString(), out tempBool);
            eq.Archive = tempBool;

            // Limits come from spoHodnotyID here, while each measurement takes its own
            // merHodnotyID.
            AddMeasuredValuesForEquipment(eq, row["spoHodnotyID"]);

            GetMeasurements(eq, row["spoID"], et);

            // With a revision date and measurements, the evidence date is the date of the last
            // measurement added, in the order the measurement rows were selected; otherwise it is
            // the import time.
            if (eq.Revision != null && eq.Measurements.Count > 0)
            {
                PelneNo.Dao.Measurement meas = (PelneNo.Dao.Measurement)eq.Measurements[eq.Measurements.Count - 1];
                eq.TakenIntoEvidence = meas.Date;
            }
            else { eq.TakenIntoEvidence = DateTime.Now; }

            return eq;
        }

        /// <summary>
        /// Sets the limit of each template-copied value from the limits row spoHodID points at;
        /// GetLimits always fills all six keys, so the lookups cannot miss, and keys not listed
        /// here are left alone.
        /// </summary>
        private void AddMeasuredValuesForEquipment(PelneNo.Dao.Equipment eq, object spoHodID)
        {
            Dictionary<string, float> limits = GetLimits(spoHodID);

            IDictionaryEnumerator e = eq.MeasuredValues.GetEnumerator();
            while (e.MoveNext())
            {
                PelneNo.Dao.MeasuredValue mv = (PelneNo.Dao.MeasuredValue)e.Value;
                switch (mv.Key)
                {
                    case "Rpe200mA": mv.UpperLimit = limits["Rp"]; break;
                    case "Rpe10A": mv.UpperLimit = limits["Rp10a"]; break;
                    case "U10A": mv.UpperLimit = limits["Du10a"]; break;
                    case "Riso500V":
                    case "Riso250V":
                    case "Riso100V": mv.LowerLimit = limits["Rizol"]; break;

                    case "IdifExt":
                    case "Idif":
                    case "Ipe":
                    case "IpeExt":
                    case "IpeInv":
                    case "IdifInv":
                    case "IdDif":
                    case "Isub":
                    case "Id": mv.UpperLimit = limits["IL"]; break;
                    default: continue;
                }
            }
        }

        /// <summary>
        /// Builds one measurement from a row: date, supplier, inspector and instrument by id
        /// lookups, then the measured values, then the three partial statuses and the overall
        /// status.
        /// </summary>
        private PelneNo.Dao.Measurement CreateMeasurement(bool useAsWizard, DataRow row, PelneNo.Dao.EquipmentTemplate et)
        {
            PelneNo.Dao.Measurement meas = new PelneNo.Dao.Measurement();
            Dictionary<string, float> limits = GetLimits(row["merHodnotyID"]);

            try
            {
                // A date that does not convert falls back to SqlDateTime.MinValue, the earliest
                // date SQL Server accepts.
                meas.Date = Convert.ToDateTime(row["merDatmer"]);
            }
            catch
            {
                meas.Date = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            }
            try
            {
                // A dodID missing from either dictionary throws KeyNotFoundException, which leaves
                // the supplier null.
                meas.Supplier = lSuppliers[codeSuppliers[row["merDodavatelID"]]];
            }
            catch
            {
                meas.Supplier = null;
            }
            try
            {
                meas.Inspector = lInspectors[codeInspect[row["merTechnikID"]]];
            }
            catch (Exception)
            {
                meas.Inspector = null;
            }
            try
            {
                // merSerNo is looked up among the prisID keys; when it is not found no instrument
                // is added.
                meas.AddInstrument(lInstruments[codeInstrument[(object)row["merSerNo"]]]);
            }
            catch { }

            // Wizard equipment first gets an empty value for each template key, so the update step
            // then fills those values in place instead of adding new ones.
            makeMeasuredWizardValues(et.MeasuredValues, row, limits, ref meas, useAsWizard);
            addAndUpdateMeasuredValues(et.MeasuredValues, row, limits, ref meas);
            IDictionaryEnumerator e = meas.Values.GetEnumerator();
            IList list = new ArrayList();
            while (e.MoveNext())
                list.Add((PelneNo.Dao.MeasuredValue)e.Value);

            // The columns hold text, so Convert.ToBoolean accepts "True" or "False"; a null value
            // throws out of this method.
            bool measO = Convert.ToBoolean( row["merOk1"]);
            meas.MeasurementStatus = PelneNo.Dao.MeasurementStatus.Parse(
                       Convert.ToBoolean(row["merDone1"]), measO);
            meas.MeasurementNote = replaceCRtoCRLF(row["merPozn1"].ToString());
            if (meas.MeasurementNote.Length > 3999) meas.MeasurementNote = meas.MeasurementNote.Remove(3999);
            
            meas.InspectionStatus = PelneNo.Dao.MeasurementStatus.Parse(
                       Convert.ToBoolean(row["merDone2"]), Convert.ToBoolean(row["merOk2"]));
            meas.InspectionNote = replaceCRtoCRLF(row["merPozn2"].ToString());
            if (meas.InspectionNote.Length > 3999) meas.InspectionNote = meas.InspectionNote.Remove(3999);

            // measO becomes the AND of merOk1 and the Ok flags of inspection and test operation;
            // for example true, true and false give false.
            measO &= meas.InspectionStatus.Ok;
            meas.TestOperationStatus = PelneNo.Dao.MeasurementStatus.Parse(
                       Convert.ToBoolean(row["merDone3"]), Convert.ToBoolean(row["merOk3"]));
            meas.TestOperationNote = replaceCRtoCRLF(row["merPozn3"].ToString());
            if (meas.TestOperationNote.Length > 3999) meas.TestOperationNote = meas.TestOperationNote.Remove(3999);

            measO &= meas.TestOperationStatus.Ok;
            meas.Status = Convert.ToBoolean(row["merOk4"]);
            meas.Note = replaceCRtoCRLF(row["merPozn4"].ToString());
            if (meas.Note.Length > 3999) meas.Note = meas.Note.Remove(3999);

            // When the stored overall status merOk4 differs from that AND, for example true
            // against false, the measurement is marked as changed by the user.
            if (!measO.Equals(meas.Status))
            {
                meas.ChangedByUser = true;
            }

            return meas;
        }

        /// <summary>
        /// Adds nothing unless useAsWizard; otherwise adds one value with no reading for each key
        /// in the template's measured values.
        /// </summary>
        private void makeMeasuredWizardValues(IDictionary iDictionary, DataRow row, Dictionary<string, float> limits, ref PelneNo.Dao.Measurement meas, bool useAsWizard)
        {
            if (useAsWizard)
            {
                IDictionaryEnumerator e = iDictionary.GetEnumerator();
                while (e.MoveNext())
                {
                    PelneNo.Dao.MeasuredValue mv = PelneNo.Dao.MeasurementDao.CreateValue(((PelneNo.Dao.MeasuredValue)e.Value).Key, null, -100000, -100000);
                    meas.AddValue(mv);
                }
            }
        }

        /// <summary>
        /// Copies the text of column key_old into the value keyed key_new, with the limit that
        /// matches key_old, updating an existing value or adding a new one. It returns true only
        /// when an existing value was updated; it returns false when the text is empty or "---",
        /// when a value was added, or when the key is unknown.
        /// </summary>
        private bool updateMeasuredValue(ref PelneNo.Dao.Measurement meas, DataRow row,
            string key_old, string key_new, Dictionary<string, float> limits)
        {
            string strValue = row[key_old].ToString();
            Boolean emptyValue = false;
            // Empty text and "---" both count as not measured and change nothing.
            if (!((strValue == "") || (strValue == "---")))
            {
                IDictionaryEnumerator e = meas.Values.GetEnumerator();
                PelneNo.Dao.MeasuredValue mv;

                while (e.MoveNext())
                {
                    mv = (PelneNo.Dao.MeasuredValue)e.Value;
                    if (mv.Key == key_new)
                    {
                        ((PelneNo.Dao.MeasuredValue)e.Value).ValueText = strValue;
                        switch (key_old)
                        {
                            case "merRp": ((PelneNo.Dao.MeasuredValue)e.Value).UpperLimit = limits["Rp"]; break;
                            case "merRp10a": ((PelneNo.Dao.MeasuredValue)e.Value).UpperLimit = limits["Rp10a"]; break;
                            case "merDu10a": ((PelneNo.Dao.MeasuredValue)e.Value).UpperLimit = limits["Du10a"]; break;
                            case "merRizol": ((PelneNo.Dao.MeasuredValue)e.Value).LowerLimit = limits["Rizol"]; break;
                            case "merIroz":
                            case "merIpe":
                            case "merIpeInv":
                            case "merIrozInv":
                            case "merIrozDotyk":
                            case "merIna":
                            case "merIpeDotyk": ((PelneNo.Dao.MeasuredValue)e.Value).UpperLimit = limits["IL"]; break;
                        }
                        // Marks that a value with this key already existed, so no new one is added
                        // below.
                        emptyValue = true;
                        break;
                    }
                }
                if (!emptyValue)
                {
                    PelneNo.Dao.MeasuredValue new_mv = null;
                    try
                    {
                        // CreateValue throws ArgumentOutOfRangeException for a key it does not
                        // know; that is logged and the method returns false without adding
                        // anything.
                        new_mv = PelneNo.Dao.MeasurementDao.CreateValue(key_new, null, -100000, -100000);
                    }
                    catch (System.ArgumentOutOfRangeException exc)
                    {
                        string s_text = string.Format("Measured value {0} has not been found in Repository! Error message: {1}",key_new, exc.Message);
                        if (this.ProcessLog != null)
                            this.ProcessLog(this, new Pelneno.Import.ImportV16EventArgs("CreateCustomer", s_text));
                        else
                            log4net.LogManager.GetLogger("PelneNo").Info(s_text);
                    }

                    if (new_mv == null) return false;

                    new_mv.ValueText = strValue;
                    switch (key_old)
                    {
                        case "merRp": new_mv.UpperLimit = limits["Rp"]; break;
                        case "merRp10a": new_mv.UpperLimit = limits["Rp10a"]; break;
                        case "merDu10a": new_mv.UpperLimit = limits["Du10a"]; break;
                        case "merRizol": new_mv.LowerLimit = limits["Rizol"]; break;
                        case "merIroz":
                        case "merIpe":
                        case "merIpeInv":
                        case "merIrozInv":
                        case "merIrozDotyk":
                        case "merIna":
                        case "merIpeDotyk": new_mv.UpperLimit = limits["IL"]; break;
                    }
                    meas.AddValue(new_mv);
                }
            }
            return emptyValue;
        }

        /// <summary>
        /// Maps the old measurement columns onto the new value keys, choosing the variant key from
        /// flag columns, and derives cosPhi from the P and S columns.
        /// </summary>
        private void addAndUpdateMeasuredValues(IDictionary template, DataRow row, Dictionary<string, float> limits, ref PelneNo.Dao.Measurement meas)
        {
            string f_riso = row["merFlagUriso"].ToString();
            bool merIrozExt = Convert.ToBoolean(row["merIrozExt"]);
            bool merIpeExt = Convert.ToBoolean(row["merIpeExt"]);
            bool merPExt = Convert.ToBoolean(row["merPExt"]);

            // These temporary values serve only to read P and S as numbers for the cosPhi
            // computation.
            PelneNo.Dao.MeasuredValue p = PelneNo.Dao.MeasurementDao.CreateValue("P", row["merPC"]);
            PelneNo.Dao.MeasuredValue s = PelneNo.Dao.MeasurementDao.CreateValue("S", row["merPZ"]);

            float cos = 0;
            // cosPhi is P divided by S when both were measured and S is positive; for example 460
            // and 500 give 0.92.
            if (p.Measured && s.Measured && s.Value > 0)
                cos = p.Value / s.Value;


            updateMeasuredValue(ref meas, row, "merRp", "Rpe200mA", limits);
            updateMeasuredValue(ref meas, row, "merRp10a", "Rpe10A", limits);
            updateMeasuredValue(ref meas, row, "merDu10a", "U10A", limits);

            // The flag picks the insulation variant; any value other than "500", "250" or "100"
            // imports no insulation value.
            if (f_riso == "500")
            {
                updateMeasuredValue(ref meas, row, "merRizol", "Riso500V", limits);
            }
            else if (f_riso == "250")
            {
                updateMeasuredValue(ref meas, row, "merRizol", "Riso250V", limits);
            }
            else if (f_riso == "100")
            {
                updateMeasuredValue(ref meas, row, "merRizol", "Riso100V", limits);
            }

            // Each Ext flag decides which of two keys the same column goes to.
            if (merIrozExt)
                updateMeasuredValue(ref meas, row, "merIroz", "IdifExt", limits);
            else
                updateMeasuredValue(ref meas, row, "merIroz", "Idif", limits);

            if (merIpeExt)
                updateMeasuredValue(ref meas, row, "merIpe", "IpeExt", limits);
            else
                updateMeasuredValue(ref meas, row, "merIpe", "Ipe", limits);

            updateMeasuredValue(ref meas, row, "merIpeInv", "IpeInv", limits);
            updateMeasuredValue(ref meas, row, "merIrozInv", "IdifInv", limits);
            updateMeasuredValue(ref meas, row, "merIrozDotyk", "IdDif", limits);
            updateMeasuredValue(ref meas, row, "merIna", "Isub", limits);
            updateMeasuredValue(ref meas, row, "merIpeDotyk", "Id", limits);

            updateMeasuredValue(ref meas, row, "merPC", "P", limits);

            // merPZ goes to SExt or S, but the cosPhi above always reads it as S.
            if (merPExt)
                updateMeasuredValue(ref meas, row, "merPZ", "SExt", limits);
            else
                updateMeasuredValue(ref meas, row, "merPZ", "S", limits);

            // An existing cosPhi value, such as one added for a wizard, is overwritten; otherwise
            // a new one is added.
            if (cos > 0)
            {
                if (meas.GetValue("cosPhi") != null)
                {
                    IDictionaryEnumerator e = meas.Values.GetEnumerator();
                    while (e.MoveNext())
                    {
                        PelneNo.Dao.MeasuredValue mv = (PelneNo.Dao.MeasuredValue)e.Value;
                        if (mv.Key == "cosPhi")
                        {
                            mv.Value = cos; break;
                        }
                    }
                }
                else
                {
                    PelneNo.Dao.MeasuredValue new_mv = null;
                    new_mv = PelneNo.Dao.MeasurementDao.CreateValue("cosPhi", cos, -100000, -100000);
                    meas.AddValue(new_mv);
                }
            }

            updateMeasuredValue(ref meas, row, "merIp", "IExt", limits);
        }

        /// <summary>
        /// Needs GetGlobalData to have run, since each customer's tree uses the limits, the id
        /// lookups and the templates.
        /// </summary>
        public IList GetCustomers()
        {
            IList customers = new ArrayList();
       
            // These tables must be loaded before the first CreateCustomer call, which reads them
            // while building places.
            equipments = GetDataFromQuery("select * from spotrebic");
            measurements = GetDataFromQuery("select * from mereni");
            places = GetDataFromQuery("select * from strom");

            foreach (DataRow row in GetDataFromQuery("select * from zakaznik").Rows)
            {
                // The customer is fully built, places and equipment included, before its id is
                // checked for duplicates.
                PelneNo.Dao.Customer tempCust = CreateCustomer(row);


                search_text = tempCust.Id;
                // SearchList reads search_text, which must be set just before each Exists call.
                if (!customer_list.Exists(SearchList))
                {
                    customer_list.Add(tempCust.Id.ToLower());
                    customers.Add(tempCust);
                    if (ProcessedName != null)
                        ProcessedName(this, new Pelneno.Import.ImportV16EventArgs(tempCust.Id));
                }
                else
                {
                    // A duplicate id, compared without case, gets "__001", then "__002" and so on
                    // until unused; for example "abc" after "ABC" becomes "abc__001" and its note
                    // records the original id.
                    string s_name = tempCust.Id;
                    Int32 i_name = 1;
                    tempCust.Id = String.Format("{0}__{1}", s_name, i_name.ToString("000"));
                    search_text = tempCust.Id;
                    while (customer_list.Exists(SearchList))
                    {
                        i_name++;
                        tempCust.Id = String.Format("{0}__{1}", s_name, i_name.ToString("000"));
                        search_text = tempCust.Id;
                    }
                    tempCust.Note = String.Format("Duplicitní ID záznamu.\r\nPůvodní ID:  {0} \r\n{1}", s_name, tempCust.Note);
                    customer_list.Add(tempCust.Id.ToLower());
                    customers.Add(tempCust);
                    if (ProcessedName != null)
                        ProcessedName(this, new Pelneno.Import.ImportV16EventArgs(tempCust.Id));
                }
            }           

            return customers;
        }

        /// <summary>
        /// Static, so it is shared by all instances; SearchList reads it because a
        /// Predicate&lt;string&gt; takes no extra argument.
        /// </summary>
        static string search_text = "";
        /// <summary>
        /// Compares both strings lower-cased, so "Abc" matches "aBC".
        /// </summary>
        private static Boolean SearchList(string s)
        {
            if (s.ToLower() == search_text.ToLower())
                return true;
            return false;
        }

        /// <summary>
        /// Loads the reference data in order: limits, suppliers, inspectors, progress event,
        /// instruments, procedures, progress event, then templates.
        /// </summary>
        public void GetGlobalData()
        {
            tLimits = GetDataFromQuery("select * from hodnoty");
            // The first column becomes the key so GetLimits can call Rows.Find with an hodnoty id.
            tLimits.PrimaryKey = new DataColumn[] { tLimits.Columns[0] };

            lSuppliers = new Dictionary<string, PelneNo.Dao.Supplier>();
            codeSuppliers = new Dictionary<object, string>();

            foreach (DataRow row in GetDataFromQuery("select * from dodavatel").Rows)
            {
                string ic = row["dodICO"].ToString();

                // Rows sharing a dodICO, including every row with an empty one, share the Supplier
                // built from the first such row; later rows only add their dodID to the map.
                if (!lSuppliers.ContainsKey(ic))
                    lSuppliers[ic] = CreateSupplier(row);
                codeSuppliers[row["dodID"]] = ic;
            }

            lInspectors = new Dictionary<string, PelneNo.Dao.EngineeringInspector>();
            codeInspect = new Dictionary<object, string>();

            foreach (DataRow row in GetDataFromQuery("select * from technik").Rows)
            {
                string cl = row["techEvCislo"].ToString();

                if (!lInspectors.ContainsKey(cl))
                    lInspectors[cl] = CreateInspector(row);
                codeInspect[row["techID"]] = cl;
            }

            OnProgress();

            lInstruments = new Dictionary<object, PelneNo.Dao.MeasuringInstrument>();
            codeInstrument = new Dictionary<object, string>();

            foreach (DataRow row in GetDataFromQuery("select * from pristroj").Rows)
            {
                string prisSerNo = row["prisSerNo"].ToString();

                if (!lInstruments.ContainsKey(prisSerNo))
                    lInstruments[prisSerNo] = CreateInstrument(row);
                codeInstrument[row["prisID"]] = prisSerNo;
            }

            lPostupy = new ArrayList();
            foreach (DataRow row in GetDataFromQuery("select * from postupy").Rows)
            {
                byte tempB;
                int tempI;
                string tempString;
                byte.TryParse(row["posID"].ToString(), out tempB);
                int.TryParse(row["posSeqMask"].ToString(), out tempI);
                tempString = row["posText"].ToString();
                // Only procedure ids 1–254 are kept, the same range CreateEquipment looks up.
                if (tempB > 0 && tempB < 255)
                {
                    this.lPostupy.Add(new postupy(tempB, tempString, tempI));
                }
            }

            OnProgress();

            // Templates are built last, from lPostupy and the current defaultTemplate.
            createTemplates();
        }

        /// <summary>
        /// Adds the customer's root places, the rows whose parent is '0' or null, merging a new
        /// root into an existing one of the same name.
        /// </summary>
        private void GetPlacesForCustomer(PelneNo.Dao.Customer cust, object zakID)
        {
            // The table columns are text, so the ids are compared as quoted strings.
            foreach (DataRow row in places.Select(String.Format("treeZakaznikID = '{0}' and (treeParID = '0' or treeParID is null)", zakID)))
            {
                PelneNo.Dao.Place place = CreatePlace(row);
                bool tobeadded = true;

                foreach (PelneNo.Dao.Place pom_place in cust.RootPlaces)
                {
                    // Names are compared case-sensitively with the current culture.
                    if (pom_place.Name.CompareTo(place.Name) == 0)
                    {
                        // When the existing root holds equipment, a new root with children is
                        // renamed with "_PLACES" and compared against the remaining roots;
                        // otherwise its equipment moves into the existing root.
                        if (pom_place.Equipments.Count > 0)
                        {
                            if (place.Childs.Count > 0)
                            {
                                place.Name = place.Name + "_PLACES";
                                continue;
                            }
                            else
                            {
                                foreach (PelneNo.Dao.Equipment eq in place.Equipments)
                                {
                                    pom_place.AddEquipment(eq);
                                }
                            }
                        }
                        else
                        {
                            // When the existing root holds no equipment, a new root with equipment
                            // is renamed with "_EQUIPMENTS"; otherwise its children move into the
                            // existing root.
                            if (place.Equipments.Count > 0)
                            {
                                place.Name = place.Name + "_EQUIPMENTS";
                                continue;
                            }
                            else
                            {
                                foreach (PelneNo.Dao.Place pom_child in place.Childs)
                                {
                                    pom_place.AddChild(pom_child);
                                }
                            }
                        }
                        // Reached only after a merge, so the merged place itself is not added.
                        tobeadded = false;
                        break;
                    }
                }

                if (tobeadded)
                {
                    cust.AddPlace(place);
                    if (ProcessedName != null)
                        ProcessedName(this, new Pelneno.Import.ImportV16EventArgs(place.Name));
                }
            }
        }

        /// <summary>
        /// Adds the children of treeID; each child builds its own subtree through CreatePlace
        /// before being merged or added.
        /// </summary>
        private void GetChildPlaces(PelneNo.Dao.Place place, object zakID, object treeID)
        {
            foreach (DataRow row in places.Select(String.Format("treeZakaznikID = '{0}' and treeParID = '{1}'", zakID, treeID)))
            {
                OnProgress();
                PelneNo.Dao.Place newplace = CreatePlace(row);
                bool tobeadded = true;

                for (int i = 0; i < place.Childs.Count; i++)
                {                    
                    // A child with the same name as an earlier sibling gives its equipment and
                    // children to that sibling and is dropped.
                    if (((PelneNo.Dao.Place)place.Childs[i]).Name.CompareTo(newplace.Name) == 0)
                    {
                        foreach (PelneNo.Dao.Equipment eq in newplace.Equipments)
                        {
                            ((PelneNo.Dao.Place)place.Childs[i]).AddEquipment(eq);
                        }
                        foreach (PelneNo.Dao.Place pom_child in newplace.Childs)
                        {
                            ((PelneNo.Dao.Place)place.Childs[i]).AddChild(pom_child);
                        }
                        
                        tobeadded = false;
                        break;
                    }
                }
                if (tobeadded)
                {
                    place.AddChild(newplace);
                    if (ProcessedName != null)
                        ProcessedName(this, new Pelneno.Import.ImportV16EventArgs(newplace.Name));
                }
            }
        }

        /// <summary>
        /// Adds the equipment of one leaf place, renaming duplicate ids the same way GetCustomers
        /// does.
        /// </summary>
        private void GetEquipments(PelneNo.Dao.Place place, object treeID)
        {
            foreach (DataRow row in equipments.Select(String.Format("spoStromID = '{0}'", treeID)))
			{
                // The cap counts equipment across all places and customers, so in demo mode at
                // most ten are imported in total.
                if (demoMode && (equipment_list.Count >= 10)) return;
                PelneNo.Dao.Equipment eq = CreateEquipment(row);
                
                // The id is lower-cased here, but SearchList lower-cases both sides anyway.
                search_text = eq.Id.ToLower();
                if (!equipment_list.Exists(SearchList))
                {
                    equipment_list.Add(eq.Id.ToLower());
                    place.AddEquipment(eq);
                    if (ProcessedName != null)
                        ProcessedName(this, new Pelneno.Import.ImportV16EventArgs(eq.Id));
                }
                else
                {
                    string s_name = eq.Id;
                    Int32 i_name = 1;
                    eq.Id = String.Format("{0}__{1}", s_name, i_name.ToString("000"));
                    search_text = eq.Id.ToLower();
                    while (equipment_list.Exists(SearchList))
                    {
                        i_name++;
                        eq.Id = String.Format("{0}__{1}", s_name, i_name.ToString("000"));
                        search_text = eq.Id;
                    }
                    eq.Note = String.Format("Duplicitní ID záznamu.\r\nPůvodní ID:  {0} \r\n{1}", s_name, eq.Note);
                    equipment_list.Add(eq.Id.ToLower());
                    
                    place.AddEquipment(eq);
                    if (ProcessedName != null)
                        ProcessedName(this, new Pelneno.Import.ImportV16EventArgs(eq.Id));
                }
            }
            return;
        }

        /// <summary>
        /// Adds a measurement for every row whose merSpotrebicID matches, in the order Select
        /// returns them.
        /// </summary>
        private void GetMeasurements(PelneNo.Dao.Equipment eq, object spoID, PelneNo.Dao.EquipmentTemplate et)
        {
            foreach (DataRow row in measurements.Select(String.Format("merSpotrebicID = '{0}'", spoID)))
            
            {
                PelneNo.Dao.Measurement meas = CreateMeasurement(eq.UseAsWizard, row, et);
                eq.AddMeasurement(meas);
            }
        }

        /// <summary>
        /// Converts the text with the current culture; zero or a negative limit becomes -100000,
        /// the same value this class passes to CreateValue for limits.
        /// </summary>
        private float GetLimitValue(object val)
        {
            float limit = Convert.ToSingle(val);
            if (limit > 0)
                return limit;
            else
                return (-1) * 100000;
        }

        /// <summary>
        /// Always returns all six keys; when hodID has no row in tLimits every limit is -100000.
        /// </summary>
        private Dictionary<string, float> GetLimits(object hodID)
        {
            Dictionary<string, float> limits = new Dictionary<string,float>();

            DataRow row = tLimits.Rows.Find(hodID);
            if (row != null)
            {
                limits["Rp"] = GetLimitValue(row["hodRp"]);
                limits["Rp10a"] = GetLimitValue(row["hodRp10a"]);
                limits["Du10a"] = GetLimitValue(row["hodDu10a"]);
                limits["Rizol"] = GetLimitValue(row["hodRizol"]);
                limits["IL"] = GetLimitValue(row["hodIL"]);
                limits["IT"] = GetLimitValue(row["hodIT"]);
            }
            else
            {
                limits["Rp"] = (- 1) * 100000;
                limits["Rp10a"] = (- 1) * 100000;
                limits["Du10a"] = (- 1) * 100000;
                limits["Rizol"] = (- 1) * 100000;
                limits["IL"] = (-1) * 100000;
                limits["IT"] = (-1) * 100000;
            }

            return limits;
        }       

        /// <summary>
        /// Runs the SQL on a session's raw connection and copies every row into a new DataTable,
        /// raising Progress per row.
        /// </summary>
        private DataTable GetDataFromQuery(string sql)
        
        {
            global::NHibernate.ISession session = factory.OpenSession();
            IDbCommand command = session.Connection.CreateCommand();
            command.CommandText = sql;
            DataTable dt = new DataTable();
            IDataReader r = command.ExecuteReader();
            DataTable schema = r.GetSchemaTable();
            for (int i = 0; i < schema.Rows.Count; i++)
            {
                // Columns are added without a type, so they are string columns and each value is
                // stored as its text; this is why callers parse with ToString and filter with
                // quoted values.
                dt.Columns.Add(schema.Rows[i][0].ToString());
            }
            while (r.Read())
            {
                OnProgress();
                int numOfAttributes = r.FieldCount;
                object[] row = new object[numOfAttributes];
                for (int i = 0; i < numOfAttributes; i++)
                    row[i] = r.GetValue(i);
                dt.Rows.Add(row);
            }
            // Closing the session ends the connection; the DataTable keeps the rows after that.
            session.Close();
            return dt;
        }

        /// <summary>
        /// Turns both '.' and ',' into the invariant '.', strips every character that is neither a
        /// digit nor '.', and parses with the invariant culture; for example "1,5 m" gives 1.5.
        /// Text left with two dots, such as "1.234,5", does not parse and gives 0.
        /// </summary>
        private float ExtractFloat(object source)
		{
            float result;
            CultureInfo nf = CultureInfo.InvariantCulture;
            string currDecSeparator = nf.NumberFormat.CurrencyDecimalSeparator;
            string convString = System.Text.RegularExpressions.Regex.Replace(source.ToString(), "[.,]", currDecSeparator);
            // Splitting on every other character and joining with nothing removes those
            // characters.
            convString = string.Join(null, System.Text.RegularExpressions.Regex.Split(convString, "[^" + currDecSeparator + "\\d]"));
            float.TryParse(convString, System.Globalization.NumberStyles.Float,nf.NumberFormat, out result);
            return result;
        }

        
        /// <summary>
        /// Unpacks the LZMA backup into db2.tmp in the temp folder, checks the first 10 bytes
        /// against the expected version text, and copies the rest into a new temp file, whose path
        /// it returns. Errors throw, and db2.tmp is deleted after a version mismatch or a copy.
        /// </summary>
        private string Decode(string filename)
        {
            {
                string tempPath = Path.GetTempPath() + "db2.tmp";
                Console.WriteLine("oteviram {0}", filename);
                // An earlier db2.tmp is deleted so the unpacked output starts from an empty file.
                if (File.Exists(tempPath))
                {
                    File.Delete(tempPath);
                }
                SevenZip.LzmaAlone zip = new SevenZip.LzmaAlone();
                zip.ProgressUpdate += new SevenZip.LZProgressEvents.CompressProgressEvent(compress_ProgressUpdate);
                try
                {
                    zip.rozbal(filename, tempPath);
                }
                catch (Exception exc)
                {
                    throw new Exception("LZMA decompression error", exc);
                }

                Console.WriteLine("rozbaleni OK");
                byte[] buffer = new byte[10];
                FileStream fs = new FileStream(tempPath, FileMode.Open, FileAccess.Read);
                // This read leaves the stream at offset 10, so the copy below starts after the
                // header.
                int i = fs.Read(buffer, 0, 10);
                Encoding enc = Encoding.ASCII;
                String s = enc.GetString(buffer);
                const string version = "1.6.0.0   ";
                if (s != version)
                {
                    fs.Dispose();
                    if (File.Exists(tempPath))
                    {
                        File.Delete(tempPath);
                    }
                    throw new Exception("Incorrect version in DB file: " + s);
                }

                // GetTempFileName has already created the file, so opening it with Truncate works.
                string outputName = Path.GetTempFileName();
                FileStream outfs = new FileStream(outputName, FileMode.Truncate, FileAccess.Write);

                buffer = new byte[1024];
                // Size counts the whole file, header included, but reads stop at the end of the
                // file; for a 2058-byte file two reads of 1024 bytes are written and the last read
                // returns 0, giving 2048 bytes.
                Int64 Size = Convert.ToInt64(fs.Length);

                while (Size > 0)
                {
                    int Offset;
                    if ((Size - 1024) > 0)
                    {
                        Size -= 1024;
                        Offset = fs.Read(buffer, 0, 1024);
                    }
                    else
                    {
                        Offset = fs.Read(buffer, 0, (int)Size);
                        Size = 0;
                    }
                    outfs.Write(buffer, 0, Offset);
                }
                outfs.Flush();
                outfs.Dispose();
                fs.Dispose();
                if (File.Exists(tempPath))
                {
                    File.Delete(tempPath);
                }
                return outputName;
            }
        }

        /// <summary>
        /// Returns true when any character is a digit 1–9; '0' does not count, so "000" gives false
        /// and "a1" gives true.
        /// </summary>
        private bool IsNumber(string s)
        {
            bool tempbool = false;
            foreach (char tempch in s)
            {
                if (tempch >= '1' && tempch <= '9')
                {
                    tempbool = true;
                }
            }
            return tempbool;
        }

        /// <summary>
        /// Must be called before GetGlobalData for the created templates to copy it;
        /// CreateEquipment also uses it as the fallback.
        /// </summary>
        public void SetDefaultTemplate(PelneNo.Dao.EquipmentTemplate et)
        {
            this.defaultTemplate = et;
        }

        /// <summary>
        /// Built by createTemplates, keyed by the procedure id, which spoPostupID refers to.
        /// </summary>
        private Dictionary<byte, PelneNo.Dao.EquipmentTemplate> lTemplates;

        /// <summary>
        /// One procedures row: its id, its posSeqMask bit mask and its text.
        /// </summary>
        struct postupy
        {
            public byte id;
            public int postup;
            public string text;

            public postupy(byte _id, string _text, int _postup)
            {
                this.id = _id;
                this.text = _text;
                this.postup = _postup;
            }
        }

        /// <summary>
        /// Builds one template per procedure: a name, a copy of defaultTemplate, then measured
        /// values chosen by the bits of the mask.
        /// </summary>
        private void createTemplates()
        {
            lTemplates = new Dictionary<byte, PelneNo.Dao.EquipmentTemplate>();
            
            foreach (postupy postup in this.lPostupy)
            {
                string postupName;
                // An empty text gives a name made from the id, so id 7 gives "Import007".
                if (postup.text == "")
                    postupName = "Import" + postup.id.ToString("000");
                else
                    postupName = postup.text;

                string templateName = postupName.Trim();
                // A name equal, ignoring case, to an existing template gets the id appended, so a
                // second "Standard" with id 7 becomes "Standard007".
                foreach (PelneNo.Dao.EquipmentTemplate pom_et in this.lTemplates.Values)
                {
                    if (pom_et.TemplateName.Equals(templateName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        templateName = templateName + postup.id.ToString("000");
                        
                    }
                }

                PelneNo.Dao.EquipmentTemplate et = new PelneNo.Dao.EquipmentTemplate(templateName);
                PelneNo.Dao.EquipmentDao.Copy(this.defaultTemplate, et);

                // The values copied from defaultTemplate are cleared, so only the mask decides
                // which values the template measures.
                et.MeasuredValues.Clear();

                // Each bit adds one key; bit 0x0800 is not checked, and 0x20000 adds both P and S.
                if ((postup.postup & 0x0001) == 0x0001)
                {
                    et.AddValue(PelneNo.Dao.MeasurementDao.CreateValue("PR", null, -100000, -100000));
                }
                if ((postup.postup & 0x0004) == 0x0004)
                {
                    //Rpe200mA
                    et.AddValue(PelneNo.Dao.MeasurementDao.CreateValue("Rpe200mA", null, -100000, -100000));
                }
                if ((postup.postup & 0x0008) == 0x0008)
                {
                    et.AddValue(PelneNo.Dao.MeasurementDao.CreateValue("Rpe10A", null, -100000, -100000));
                }
                if ((postup.postup & 0x0010) == 0x0010)
                {
                    et.AddValue(PelneNo.Dao.MeasurementDao.CreateValue("U10A", null, -100000, -100000));
                }
                if ((postup.postup & 0x0020) == 0x0020)
                {
                    et.AddValue(PelneNo.Dao.MeasurementDao.CreateValue("Riso500V", null, -100000, -100000));
                }
                if ((postup.postup & 0x0040) == 0x0040)
                {
                    et.AddValue(PelneNo.Dao.MeasurementDao.CreateValue("Isub", null, -100000, -100000));
                }
                if ((postup.postup & 0x0080) == 0x0080)
                {
                    et.AddValue(PelneNo.Dao.MeasurementDao.CreateValue("Ipe", null, -100000, -100000));
                }
                if ((postup.postup & 0x0100) == 0x0100)
                {
                    et.AddValue(PelneNo.Dao.MeasurementDao.CreateValue("IpeInv", null, -100000, -100000));
                }
                if ((postup.postup & 0x0200) == 0x0200)
                {
                    et.AddValue(PelneNo.Dao.MeasurementDao.CreateValue("Idif", null, -100000, -100000));
                }
                if ((postup.postup & 0x0400) == 0x0400)
                {
                    et.AddValue(PelneNo.Dao.MeasurementDao.CreateValue("IdifInv", null, -100000, -100000));
                }
                if ((postup.postup & 0x1000) == 0x1000)
                {
                    et.AddValue(PelneNo.Dao.MeasurementDao.CreateValue("Id", null, -100000, -100000));
                }
                if ((postup.postup & 0x2000) == 0x2000)
                {
                    et.AddValue(PelneNo.Dao.MeasurementDao.CreateValue("IdDif", null, -100000, -100000));
                }
                if ((postup.postup & 0x4000) == 0x4000)
                {
                    et.AddValue(PelneNo.Dao.MeasurementDao.CreateValue("IpeExt", null, -100000, -100000));
                }
                if ((postup.postup & 0x8000) == 0x8000)
                {
                    et.AddValue(PelneNo.Dao.MeasurementDao.CreateValue("IdifExt", null, -100000, -100000));
                }
                if ((postup.postup & 0x10000) == 0x10000)
                {
                    et.AddValue(PelneNo.Dao.MeasurementDao.CreateValue("IExt", null, -100000, -100000));
                }
                if ((postup.postup & 0x20000) == 0x20000)
                {
                    et.AddValue(PelneNo.Dao.MeasurementDao.CreateValue("P", null, -100000, -100000));
                    et.AddValue(PelneNo.Dao.MeasurementDao.CreateValue("S", null, -100000, -100000));
                }
                if ((postup.postup & 0x0002) == 0x0002)
                {
                    et.AddValue(PelneNo.Dao.MeasurementDao.CreateValue("ZK", null, -100000, -100000));
                }

                // Add throws ArgumentException if two procedure rows share an id.
                lTemplates.Add(postup.id, et);
            }
        }

        /// <summary>
        /// Each getter returns a new list of the current values and needs GetGlobalData to have
        /// run; before that the dictionary is null and the List constructor throws.
        /// </summary>
        public IList GetTemplates()
        {
            IList l = new List<PelneNo.Dao.EquipmentTemplate>(lTemplates.Values);

            return l;
        }

        public IList GetSuppliers()
        {
            IList l = new List<PelneNo.Dao.Supplier>(lSuppliers.Values);

            return l;
        }

        public IList GetMeasuringInstruments()
        {
            IList l = new List<PelneNo.Dao.MeasuringInstrument>(lInstruments.Values);

            return l;
        }

        public IList GetEngineeringInspectors()
        {
            IList l = new List<PelneNo.Dao.EngineeringInspector>(lInspectors.Values);

            return l;
        }

        /// <summary>
        /// Text that already contains "\r\n" comes back unchanged; otherwise every "\n" becomes
        /// "\r\n", so "a\nb" gives "a\r\nb". A lone "\r" is left as is.
        /// </summary>
        private static string replaceCRtoCRLF(string text)
        {
            string ovText = "";
            if (text.Contains("\r\n")) return text;
            ovText = text.Replace("\n", "\r\n");
            return ovText;
        }

        /// <summary>
        /// Attached to the LZMA progress event in Decode; it does nothing, so unpacking raises no
        /// Progress events.
        /// </summary>
        public void compress_ProgressUpdate(object sender, SevenZip.LZProgressEvents e)
		{
			
		}
	}
}
