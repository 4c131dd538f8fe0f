/*
 * Imports equipment rows from a delimited text file into the customer, place and equipment tree
 * kept in the database. ReadCSVfile parses each row into an EquipmentField, picking the target
 * property by the column header, and keeps rows that end up with an equipment Id. UpdateEquipments
 * must run afterwards on the same instance, because it walks that list. For each row it merges
 * data into equipment found by Id, or creates new equipment through addEquipment and
 * addToExistingTree. Those two reuse places whose names match level by level and build any missing
 * levels. The header list from the read also decides which stored properties UpdateEquipments
 * overwrites, and the customers collected during placement are saved once all rows have been
 * handled.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using LumenWorks.Framework.IO.Csv;
using NHibernate;
using PelneNo.Dao;
using PelneNo.Exceptions;

namespace PelneNo.Components
{
    /// <summary>
    /// The column names matched in ReadCSVfile are switch case labels, so they are compile-time
    /// constants.
    /// </summary>
    internal class RevexCsvImport : RevexCsvBase
    {
        /// <summary>
        /// Holds one parsed row: the customer name and up to four place names that locate the
        /// equipment, plus the equipment, its measurement, and the instrument, inspector and
        /// supplier built from the row. The string fields start empty, so a missing column reads as
        /// an empty place level in the Length tests of addEquipment and addToExistingTree.
        /// </summary>
        private class EquipmentField
        {

            public EquipmentField()
            {

            }

            public string customer = "";
            public string place1 = "";
            public string place2 = "";
            public string place3 = "";
            public string place4 = "";

            /// <summary>
            /// A fresh set of objects is made for each row; ReadCSVfile fills only the properties
            /// whose columns appear in the file.
            /// </summary>
            public PelneNo.Dao.Equipment eq = new PelneNo.Dao.Equipment();
            public PelneNo.Dao.Measurement m = new PelneNo.Dao.Measurement();
            public PelneNo.Dao.MeasuringInstrument dev = new PelneNo.Dao.MeasuringInstrument();
            public PelneNo.Dao.EngineeringInspector insp = new PelneNo.Dao.EngineeringInspector();
            public PelneNo.Dao.Supplier supp = new PelneNo.Dao.Supplier();
        }
        /// <summary>
        /// Receives log lines and, at the end of UpdateEquipments, the saved customer uids; both
        /// public methods call it directly, so it has to be assigned before either runs.
        /// </summary>
        protected ChildForm childForm;
        /// <summary>
        /// EquipmentField rows kept by ReadCSVfile, which clears the list at its start;
        /// UpdateEquipments consumes it.
        /// </summary>
        IList equipments = new ArrayList();
        Customer defaultCust;
        /// <summary>
        /// Parsing characters; the one-argument constructor replaces only the delimiter and keeps
        /// the quote, escape and comment defaults below.
        /// </summary>
        char delimiter = ';';
        char escChar = '\\';
        char comment = '#';
        char quoteChar = '"';
        /// <summary>
        /// Path of the file last read; addEquipment takes the part after the last backslash as a
        /// fallback place name.
        /// </summary>
        string filename = "";
        /// <summary>
        /// The columns of the file last read. UpdateEquipments copies onto stored equipment only
        /// the properties that these columns carry.
        /// </summary>
        string[] headers = new string[0];
        /// <summary>
        /// Existing customers that received a new root place in addToExistingTree, added once each;
        /// UpdateEquipments saves them in separate transactions at its end.
        /// </summary>
        IList customers = new ArrayList();

        /// <summary>
        /// Stores the parsing characters in fields. ReadCSVfile passes these fields to
        /// CsvReader.
        /// </summary>
        public RevexCsvImport(char delimiter, char quote, char esc, char comment)
        {
            this.delimiter = delimiter;
            this.quoteChar = quote;
            this.escChar = esc;
            this.comment = comment;
        }

        /// <summary>
        /// The quote, escape and comment characters keep their field defaults.
        /// </summary>
        public RevexCsvImport(char delimiter)
        {
            this.delimiter = delimiter;
        }

        [System.ComponentModel.Category("Appearance")]
        public ChildForm ChildForm
        {
            get { return childForm; }
            set { childForm = value; }
        }

        /// <summary>
        /// Returns the number of rows kept. It returns 0 when the file can't be opened or its
        /// header row can't be read, and the count so far when a row fails. Each call starts by
        /// clearing the rows of the previous read.
        /// </summary>
        public int ReadCSVfile(String fname)
        {
            this.equipments.Clear();
            filename = fname;
            FileStream fs;
            try
            {
                // If the open fails, the catch logs, shows a message and returns 0 before any
                // reader exists, so the finally below only ever runs with an open stream and a
                // reader.
                fs = new FileStream(fname, FileMode.Open);
            }
            catch (Exception e)
            {
                childForm.AppendLog("{1}: {0}", e.Message, RevizeResources.GetString("LogCSVImportFileOpenError"));
                XtraMessageBox.Show(RevizeResources.GetString("MessageCSVImportFileOpenError"), "REVEXProfi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }

            // The arguments are: code page 1250 text, a header row present, the configured
            // separator, quote, escape and comment characters, and whitespace trimming on.
            CsvReader reader = new CsvReader(new StreamReader(fs, Encoding.GetEncoding(1250)), true, delimiter, quoteChar, escChar, comment, true);

            try
            {
                uint ln = 0;
                // With multiline off, a quoted field can't continue onto the next physical line.
                reader.SupportsMultiline = false;
                int fieldCount = 0;
                try
                {
                    fieldCount = reader.FieldCount;    // CSVReader needs to be told to read headers because this can cause exception
                }
                catch (Exception readException)
                {
                    childForm.AppendLog("{1}: {0}", readException.Message, RevizeResources.GetString("LogCSVImportParseError"));
                    XtraMessageBox.Show(RevizeResources.GetString("MessageCSVImportParseError"), "REVEXProfi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 0;
                }
                // headers is kept in a field after the read so UpdateEquipments can ask inFile
                // which columns existed.
                headers = reader.GetFieldHeaders();
                ln++;
                // Declared outside the loops so the outer catch can report the column index at
                // which reading stopped.
                int i = 0;
                try
                {
                    while (reader.ReadNextRecord())
                    {
                        // Lets the window repaint and respond between rows of a long file.
                        Application.DoEvents();
                        EquipmentField ef = new EquipmentField();
                        // MinValue marks a row with no measurement date. Unless a merDate column
                        // sets it, the later date tests skip creating or merging a measurement for
                        // this row.
                        ef.m.Date = DateTime.MinValue;
                        int mstatus = 0;
                        for (i = 0; i < fieldCount; i++)
                        {
                            try
                            {
                                String item = reader[i];
                                // Each cell is dispatched by the header of its column; headers
                                // without a named case go to the default branch.
                                switch (headers[i])
                                {
                                    case custId:    // only customer name implemented yet
                                        // Text cells are cut to fixed maximum lengths before being
                                        // stored, here and in the cases below.
                                        if (item.Length > 50) item = item.Remove(50);
                                        ef.customer = item;
                                        break;
                                    case place1: if (item.Length > 50) item = item.Remove(50); ef.place1 = item; break;
                                    case place2: if (item.Length > 50) item = item.Remove(50); ef.place2 = item; break;
                                    case place3: if (item.Length > 50) item = item.Remove(50); ef.place3 = item; break;
                                    case place4: if (item.Length > 50) item = item.Remove(50); ef.place4 = item; break;
                                    case eqCord:
                                        // A cell that isn't a number leaves 0, because TryParse
                                        // sets its output to 0 on failure.
                                        float f = 0;
                                        float.TryParse(item, out f);
                                        ef.eq.CordLength = f;
                                        break;
                                    case eqRevInterv:
                                        byte by = 0;
                                        // Non-numeric text, or a number outside 0 to 255, gives 0.
                                        byte.TryParse(item, out by);
                                        ef.eq.RevisionInterval = by;
                                        break;
                                    case eqIntoEv:
                                        // DateTime.TryParse overwrites dt with DateTime.MinValue
                                        // on failure, so the initial value never survives the
                                        // call; any year under 1900 leads into the year-only
                                        // fallback.
                                        DateTime dt = SqlDateTime.MinValue.Value;
                                        DateTime.TryParse(item, out dt);
                                        if (dt.Year < 1900)
                                        {
                                            int deviceYear = 0;
                                            // Example: the cell 2005 that fails date parsing
                                            // leaves dt in year 1, so AddYears(2004) gives the
                                            // first day of 2005. A year of 1900 or less, or
                                            // non-numeric text, stores the SQL minimum date
                                            // instead.
                                            int.TryParse(item, out deviceYear);
                                            if (deviceYear > 1900)
                                            {
                                                dt = dt.AddYears(deviceYear - 1);
                                            }
                                            else
                                            {
                                                dt = SqlDateTime.MinValue.Value;
                                            }
                                        }
                                        ef.eq.TakenIntoEvidence = dt;
                                        break;
                                    case eqGroup: if (item.Length > 10) item = item.Remove(10); ef.eq.Group = item; break;
                                    case eqProtect: if (item.Length > 10) item = item.Remove(10); ef.eq.ProtectionClass = item; break;
                                    case eqCat: if (item.Length > 50) item = item.Remove(50); ef.eq.Category = item; break;
                                    case eqEqClass: if (item.Length > 30) item = item.Remove(30); ef.eq.EquipmentClass = item; break;
                                    case eqConection: if (item.Length > 30) item = item.Remove(30); ef.eq.ConnectionMethod = item; break;
                                    case eqNote:
                                        if (item.Length > 2000) item = item.Remove(2000);
                                        // string can contain only \n -> replace with \r\n for Word, Wordpad
                                        ef.eq.Note = item.Replace("\n", "\r\n");
                                        break;
                                    case merDate:
                                        DateTime dateTime = DateTime.MinValue;
                                        DateTime.TryParse(item, out dateTime);
                                        // CreatedDate gets the import time whenever the file has
                                        // this column, whatever the cell holds.
                                        ef.m.CreatedDate = DateTime.Now;
                                        // Year-only fallback: text such as 2015 that fails date
                                        // parsing becomes the first day of that year. Years up to
                                        // 1989, or non-numeric text, leave MinValue, so no
                                        // measurement is attached or merged for the row.
                                        if (dateTime == DateTime.MinValue)
                                        {
                                            int onlyYear = 0;
                                            int.TryParse(item, out onlyYear);
                                            if (onlyYear > 1989)    // first in the list of years
                                            {
                                                dateTime = dateTime.AddYears(onlyYear - 1);
                                            }
                                        }
                                        ef.m.Date = dateTime;
                                        break;

                                    case merFunctTestNote:
                                        if (item.Length > 2000) item = item.Remove(2000);
                                        // string can contain only \n -> replace with \r\n for Word, Wordpad
                                        ef.m.TestOperationNote = item.Replace("\n", "\r\n");
                                        break;
                                    // The three partial statuses wrap the code that GetStatus
                                    // derives from the cell text.
                                    case merFunctTestStatus: ef.m.TestOperationStatus = new MeasurementStatus(this.GetStatus(item)); break;
                                    case merInspectionNote:
                                        if (item.Length > 2000) item = item.Remove(2000);
                                        // string can contain only \n -> replace with \r\n for Word, Wordpad
                                        ef.m.InspectionNote = item.Replace("\n", "\r\n");
                                        break;
                                    case merInspectionStatus: ef.m.InspectionStatus = new MeasurementStatus(this.GetStatus(item)); break;
                                    case merMeasurementNote:
                                        if (item.Length > 2000) item = item.Remove(2000);
                                        // string can contain only \n -> replace with \r\n for Word, Wordpad
                                        ef.m.MeasurementNote = item.Replace("\n", "\r\n");
                                        break;
                                    case merMeasurementStatus: ef.m.MeasurementStatus = new MeasurementStatus(this.GetStatus(item)); break;
                                    case merGlobalNote:
                                        if (item.Length > 2000) item = item.Remove(2000);
                                        // string can contain only \n -> replace with \r\n for Word, Wordpad
                                        ef.m.Note = item.Replace("\n", "\r\n");
                                        break;
                                    // The overall result is kept as a flag: true only when
                                    // GetStatus returns 2, false for every other code.
                                    case merGlobalStatus: mstatus = this.GetStatus(item); ef.m.Status = (mstatus == 2) ? true : false; break;

                                    // Inspector, instrument and supplier cells are stored as
                                    // given; UpdateEquipments later compares them with stored
                                    // records found by license, serial number or ICO.
                                    case inspectorName: ef.insp.FirstName = item; break;
                                    case inspectorSecondName: ef.insp.SecondName = item; break;
                                    case inspectorLicNum: ef.insp.LicenseNumber = item; break;

                                    case deviceSerNum: ef.dev.SerialNumber = item; break;
                                    case deviceType: ef.dev.Type = item; break;
                                    case deviceCalNumber: ef.dev.CalibrationNumber = item; break;
                                    case deviceCalExp: ef.dev.CalibrationExpiration = item; break;

                                    case supplFirm: ef.supp.Firm = item; break;
                                    case supplIC: ef.supp.ICO = item; break;

                                    // Headers without a case of their own are tried in turn as a
                                    // user-value column, then as a measured-value key, then as the
                                    // name of an Equipment property.
                                    default:
                                        // checks if equipment has some userValues
                                        if (headers[i].Contains(eqUserVal) && headers[i].Substring(0, eqUserVal.Length).Equals(eqUserVal))
                                        {
                                            // A user-value header starts with the eqUserVal
                                            // prefix.
                                            if (item.Length > 255) item = item.Remove(255);
                                            int index = -1;
                                            // The single character after the prefix and one
                                            // separator is read as the slot index, so only slots 0
                                            // to 9 can be addressed. Example: a header of the form
                                            // prefix_3_Name puts the cell into the Name of slot 3.
                                            int.TryParse(headers[i].Substring(eqUserVal.Length + 1, 1), out index);
                                            if (index != -1)
                                            {
                                                // The header text after the digit and one more
                                                // separator decides whether the cell is the slot's
                                                // name or its value.
                                                if (headers[i].Substring(eqUserVal.Length + 3).Contains("Name"))
                                                {
                                                    ((UserValue)ef.eq.UserValues[index]).Name = item;
                                                }
                                                else if (headers[i].Substring(eqUserVal.Length + 3).Contains(userValVal))
                                                {
                                                    ((UserValue)ef.eq.UserValues[index]).Value = item;
                                                }
                                            }
                                        }
                                        // checks if equipment has some MERValues
                                        else if (item.Length > 0)
                                        {
                                            // Only non-empty cells reach this point; an empty cell
                                            // under an unknown header is ignored instead of
                                            // stopping the import.
                                            bool found = false;
                                            foreach (MeasuredValueType mvt in getMerValueTypes())
                                            {
                                                // The header without its first character is compared
                                                // with each measured-value type key, and the first
                                                // match stores the cell text as a value of the row's
                                                // measurement.
                                                string key = headers[i].Substring(1);
                                                if (mvt.Key == key)
                                                {
                                                    MeasuredValue mv = MeasurementDao.CreateValue(mvt.Key, null, -100000, -100000);
                                                    mv.ValueText = item;
                                                    ef.m.AddValue(mv);
                                                    found = true;
                                                    break;
                                                }
                                            }
                                            // finally, if key string is equal to some property of an equipment -> assing it
                                            if (!found)
                                            {
                                                try
                                                {
                                                    // Reflection sets the Equipment property named
                                                    // exactly like the header. The cell is a string, so
                                                    // this only succeeds for string properties. A
                                                    // missing or non-string property raises
                                                    // ArgumentOutOfRangeException, and the outer catch
                                                    // then stops the import.
                                                    typeof(Equipment).GetProperty(headers[i]).SetValue(ef.eq, item, null);
                                                }
                                                catch
                                                {
                                                    throw new ArgumentOutOfRangeException(String.Format("Unknown item [Name: {0}, Value: {1}]", headers[i], item));
                                                }
                                            }
                                        }
                                        break;
                                }

                            }
                            catch (MissingFieldCsvException missingFieldEx)
                            {
                                // A missing field is logged, and the row continues with its next
                                // column.
                                childForm.AppendLog("Missing field on line {0}, column {1}. Continuing with next field.", ln, i);
                                childForm.AppendLog("Error message from CSV importer: {0}", missingFieldEx.Message);
                            }
                            catch (Exception basex)
                            {
                                // Any other error leaves the row loop and reaches the outer catch,
                                // which ends reading.
                                throw basex;
                            }
                        }
                        // No named case sets eq.Id; within the switch, only the property
                        // assignment in the default branch can fill it from the file.
                        if (ef.eq.Id != null && ef.eq.Id.Length > 0)    // equipment must have id 
                        {
                            equipments.Add(ef);
                            ln++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Rows already kept stay in equipments and their count is returned, so
                    // UpdateEquipments can still import them.
                    childForm.AppendLog("Error while reading CSV on line {0}, column {1}. Import stopped.", ln, i);
                    childForm.AppendLog("Error message: {0}", ex.Message);
                    XtraMessageBox.Show(String.Format("{0}: {1} {2} {3}.", RevizeResources.GetString("MessageCSVImportStopInLineX"), ln, RevizeResources.GetString("MessageCSVImportColumn"), i), "REVEXProfi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return equipments.Count;
                }
            }
            finally
            {
                // This runs on every exit after the file opened, including the early return when
                // the header can't be read.
                fs.Close();
                reader.Dispose();
            }
            return equipments.Count;
        }

        /// <summary>
        /// Writes the rows from the last ReadCSVfile into the database. When selectedObject is a
        /// Place, rows without a customer go into that place; selectedObject is also passed to
        /// EquipmentDao.CanCreateEquipment. Customers collected while placing new equipment are
        /// saved after a session flush, and their uids are passed to childForm.UpdateCustomers.
        /// </summary>
        public void UpdateEquipments(object selectedObject)
        {
            ITransaction tx = null;
            if (equipments.Count < 1)
            {
                return;   // who cares, exit
            }
            bool CanCreateEq = true;
            Place p = null;
            if (selectedObject is Place)
            {
                if (CanCreateEq)    // reload, this operation is time consuming
                {
                    // The place is loaded again by uid, and this loaded instance, not the selected
                    // object, receives equipment in addEquipment.
                    p = Dao.BrabeTroDao<Place>.Load(((Place)selectedObject).uid);
                }
            }
            // adds all valid equipments to DB
            foreach (EquipmentField ef in this.equipments)
            {
                Application.DoEvents();
                if (ef.m != null)
                {
                    // inspector
                    EngineeringInspector insp = EngineeringInspectorDao.FindByLicense(ef.insp.LicenseNumber, false);
                    // A stored inspector with the same license is reused only when both names
                    // match too. Otherwise the file's inspector is marked private and attached,
                    // and the stored record is left unchanged.
                    if (insp != null)
                    {
                        if (ef.insp.FirstName.CompareTo(insp.FirstName) == 0 && ef.insp.SecondName.CompareTo(insp.SecondName) == 0)
                        {
                            ef.m.Inspector = insp;
                        }
                        else
                        {
                            ef.insp.IsPrivate = true;
                            ef.m.Inspector = ef.insp;
                        }
                    }
                    else
                    {
                        ef.insp.IsPrivate = true;
                        ef.m.Inspector = ef.insp;
                    }

                    // device
                    ef.m.Instruments.Clear();
                    // Clearing first leaves the row's instrument, stored or from the file, as the
                    // only one added here.
                    MeasuringInstrument dev = MeasuringInstrumentDao.FindBySerial(ef.dev.SerialNumber, false);
                    if (dev != null)
                    {
                        // A stored instrument is reused only if type, calibration number and
                        // calibration expiry all match; a mismatch attaches the file's instrument
                        // marked private. An unknown serial adds the file's instrument through
                        // AddInstrument without marking it private.
                        if (ef.dev.Type.CompareTo(dev.Type) == 0 && ef.dev.CalibrationNumber.CompareTo(dev.CalibrationNumber) == 0 && ef.dev.CalibrationExpiration.CompareTo(dev.CalibrationExpiration) == 0)
                        {
                            ef.m.Instruments.Add(dev);
                        }
                        else
                        {
                            ef.dev.IsPrivate = true;
                            ef.m.Instruments.Add(ef.dev);
                        }
                    }
                    else
                    {
                        ef.m.AddInstrument(ef.dev);
                    }

                    // supplier
                    Supplier supp = SupplierDao.FindByICO(ef.supp.ICO, false);
                    // Same rule by ICO and firm name: a mismatch attaches the file's supplier as
                    // private, and an unknown ICO attaches it unmarked.
                    if (supp != null)
                    {
                        if (ef.supp.Firm.CompareTo(supp.Firm) == 0)
                        {
                            ef.m.Supplier = supp;
                        }
                        else
                        {
                            ef.supp.IsPrivate = true;
                            ef.m.Supplier = ef.supp;
                        }
                    }
                    else
                    {
                        ef.m.Supplier = ef.supp;
                    }
                }

                // Equipment is matched by its Id text; unknown Ids lead to new equipment, and
                // known ones are updated in place.
                Equipment test = EquipmentDao.GetByIdText(ef.eq.Id);
                if (test == null)
                {
                    if (CanCreateEq)
                    {
                        try
                        {
                            // An ArgumentException keeps creation allowed for this row.
                            EquipmentDao.CanCreateEquipment(selectedObject);
                        }
                        catch (ArgumentException)
                        {
                            CanCreateEq = true;
                        }
                        catch (EquipmentCreationFailedException)
                        {
                            // Once this is false it stays false for the rest of the loop, so later
                            // unknown Ids are skipped without asking again, while known equipment
                            // is still updated.
                            CanCreateEq = false;
                        }
                        if (CanCreateEq)
                        {
                            // p is the reloaded selected place, or null when no place was
                            // selected.
                            addEquipment(ef, p);
                        }
                    }
                }
                else
                {
                    // always preffer data from file; a property that no column of the file
                    // carries keeps its stored value
                    if (inFile(eqCat)) test.Category = ef.eq.Category;
                    if (inFile(eqConection)) test.ConnectionMethod = ef.eq.ConnectionMethod;
                    if (inFile(eqCord)) test.CordLength = ef.eq.CordLength;
                    if (inFile("CreatedDate")) test.CreatedDate = ef.eq.CreatedDate;
                    if (inFile(eqEqClass)) test.EquipmentClass = ef.eq.EquipmentClass;
                    if (inFile(eqGroup)) test.Group = ef.eq.Group;
                    if (inFile(eqInvNum)) test.InvertoryNumber = ef.eq.InvertoryNumber;
                    // ModifiedDate is copied whether or not the file has such a column, unlike the
                    // neighbouring properties.
                    test.ModifiedDate = ef.eq.ModifiedDate;
                    if (inFile(eqName)) test.Name = ef.eq.Name;
                    if (inFile(eqNote)) test.Note = ef.eq.Note;
                    if (inFile(eqProtect)) test.ProtectionClass = ef.eq.ProtectionClass;
                    if (inFile(eqRevInterv)) test.RevisionInterval = ef.eq.RevisionInterval;
                    if (inFile(eqSerial)) test.SerialNumber = ef.eq.SerialNumber;
                    if (inFile(eqSortKey)) test.SortingKey = ef.eq.SortingKey;
                    if (inFile(eqIntoEv)) test.TakenIntoEvidence = ef.eq.TakenIntoEvidence;
                    // User values are replaced as a whole list when any header starts with the
                    // prefix, not slot by slot.
                    if (Array.Exists(headers, h => h.StartsWith(eqUserVal))) test.UserValues = ef.eq.UserValues;
                    if (inFile("Year")) test.Year = ef.eq.Year;

                    // test if we already have such measurement
                    bool found = false;
                    // newest turns false as soon as a stored measurement checked by the loop below
                    // is dated later than the row.
                    bool newest = true;
                    // Merging needs a date after the SQL minimum date, so rows whose date stayed
                    // at MinValue leave the measurements untouched.
                    if (ef.m.Date > SqlDateTime.MinValue.Value)
                    {
                        foreach (Measurement m in test.Measurements)
                        {
                            if (m.Date > ef.m.Date)
                            {
                                newest = false;
                            }
                            // Measurements match by calendar day only, so a time of day in the
                            // file doesn't prevent a merge. Values with an equal key overwrite the
                            // stored text, others are added, and the loop stops at the first
                            // same-day match.
                            if (m.Date.Date.CompareTo(ef.m.Date.Date) == 0)
                            {
                                foreach (MeasuredValue mv in ef.m.Values.Values)
                                {
                                    bool found2 = false;
                                    foreach (MeasuredValue mv2 in m.Values.Values)
                                    {
                                        if (mv.Key == mv2.Key)
                                        {
                                            // measurement - mod existing value
                                            mv2.ValueText = mv.ValueText;
                                            found2 = true;
                                            break;
                                        }
                                    }
                                    if (!found2)
                                    {
                                        m.AddValue(mv);
                                    }
                                }
                                // Runs once per merged measurement, after all of the row's values
                                // have been applied.
                                m.OnStatusChange();
                                found = true;
                                break;
                            }
                        }
                        // With no same-day measurement, the row's measurement is added as a new
                        // one.
                        if (!found && ef.m.Date > DateTime.MinValue)  // add new measurement
                        {
                            test.AddMeasurement(ef.m);
                        }
                        // When no checked measurement is dated later, the equipment's current
                        // values are replaced by the row's, and a row without values keeps the
                        // current ones. Example: stored measurements on two earlier days and a row
                        // dated after both give no same-day match, so a new measurement is added
                        // and the current values become the row's.
                        if (newest)
                        {
                            if (ef.m.Values.Count > 0)
                            {
                                test.MeasuredValues.Clear();
                                foreach (Object o in ef.m.Values.Values)
                                {
                                    MeasuredValue mv = o as MeasuredValue;
                                    if (mv != null)
                                    {
                                        test.AddValue(mv);
                                    }
                                }
                            }
                        }
                    }
                    Application.DoEvents();
                    try
                    {
                        // Each update is tried on its own; a failure is shown and the loop goes on
                        // with the next row.
                        BrabeTroDao<Equipment>.Update(test);
                    }
                    catch (Exception e)
                    {
                        XtraMessageBox.Show(String.Format("{2}: '{0}' - {1}", test, e.Message, RevizeResources.GetString("MessageCouldntUpdateEquipment")));
                    }
                }
            }
            if (defaultCust != null)
            {
                customers.Add(defaultCust);   // add last modified default customer
            }
            // The flush runs before the customer transactions, so equipment added to existing
            // places and updated equipment reach the database first.
            NHibernateHelper.Session.Flush();
            ArrayList uids = new ArrayList();
            foreach (Customer c in customers)
            {
                try
                {
                    // Each customer gets its own transaction. A failed save is rolled back and
                    // reported, and its uid is left out of the list sent to the child form.
                    tx = Dao.NHibernateHelper.Session.BeginTransaction();
                    Dao.BrabeTroDao<Customer>.SaveOrUpdate(c);
                    tx.Commit();
                    uids.Add(c.uid);
                }
                catch (Exception e)
                {
                    tx.Rollback();
                    XtraMessageBox.Show(String.Format("{2}: {0} - {1}", c, e.Message, RevizeResources.GetString("MessageCannotSaveCustomer")));
                }
            }
            this.childForm.UpdateCustomers(uids);
        }

        /// <summary>
        /// Exact, case-sensitive match against the headers of the last file read.
        /// </summary>
        private bool inFile(string column)
        {
            return Array.IndexOf(headers, column) >= 0;
        }

        /// <summary>
        /// Attaches the row's dated measurement and its values to new equipment, then chooses the
        /// place it goes to.
        /// </summary>
        private void addEquipment(EquipmentField ef, Place p)
        {
            // first assing measurement and values for that measurement
            if (ef.m.Date > DateTime.MinValue)
            {
                ef.eq.AddMeasurement(ef.m);
            }
            // The values are copied to the equipment's current values even when the measurement
            // had no date and wasn't attached.
            if (ef.m.Values.Count > 0)
            {
                foreach (Object o in ef.m.Values.Values)
                {
                    MeasuredValue mv = o as MeasuredValue;
                    if (mv != null)
                    {
                        ef.eq.AddValue(mv);
                    }
                }
            }
            // its time to decide where we insert our equipment
            // if there is no cust,p1,p2,p3,p4 and there is some selected object (in equipment tree) that is place
            // add equipment directly to this place
            if (ef.customer.Length == 0 && p != null)
            {
                Application.DoEvents();
                try
                {
                    // Equipment added to the selected place isn't saved here; the session flush in
                    // UpdateEquipments follows after the loop.
                    p.AddEquipment(ef.eq);
                }
                catch (Exception e)
                {
                    XtraMessageBox.Show(String.Format("Couldn't save equipment {0}:\n{1}", ef.eq, e.Message));
                }
                return;
            }
            else if (ef.customer.Length == 0 && p == null)
            {
                // no selection nor customer name -> no place -> create one
                ef.customer = "ImportCSV";
                // Example: a path ending in \data\rev.csv gives place1 rev.csv. A path ending in a
                // backslash gives an empty name, so ImportCSV is used instead.
                string filename = this.filename.Substring(this.filename.LastIndexOf('\\') + 1);
                ef.place1 = (filename.Length > 0) ? filename : "ImportCSV";
            }
            else if (ef.customer.Length > 0 && ef.place1.Length == 0)
            {
                // A named customer without a first-level place is also redirected to the ImportCSV
                // customer. place2 to place4 from the file still apply below the new place1.
                ef.customer = "ImportCSV";
                string filename = this.filename.Substring(this.filename.LastIndexOf('\\') + 1);
                ef.place1 = (filename.Length > 0) ? filename : "ImportCSV";
            }
            try
            {
                // At this point both customer and place1 are non-empty.
                this.addToExistingTree(ef);
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(String.Format("Couldn't save equipment {0}:\n{1}", ef.eq, e.Message));
            }
        }

        /// <summary>
        /// Matches places level by level by exact name, taking the first place with that name at
        /// each level. At the first level that doesn't match, a new chain of places is built from
        /// that level down to the deepest non-empty one, holding the equipment. That chain is then
        /// hung under the last matched place or the customer. An empty level ends the path, so with
        /// place2 empty and place3 set the equipment goes into place1.
        /// </summary>
        private void addToExistingTree(EquipmentField ef)
        {
            // is there any clue in place structure, if not whole structure have to be created
            Customer cust = CustomerDao.GetByIdText(ef.customer);
            if (cust != null)
            {
                // go throught places tree if it exists
                foreach (Place p1 in cust.RootPlaces)
                {
                    if (p1.Name.Equals(ef.place1))
                    {
                        if (ef.place2.Length > 0)
                        {
                            foreach (Place p2 in p1.Childs)
                            {
                                if (p2.Name.Equals(ef.place2))
                                {
                                    if (ef.place3.Length > 0)
                                    {
                                        foreach (Place p3 in p2.Childs)
                                        {
                                            if (p3.Name.Equals(ef.place3))
                                            {
                                                if (ef.place4.Length > 0)
                                                {
                                                    foreach (Place p4 in p3.Childs)
                                                    {
                                                        if (p4.Name.Equals(ef.place4))
                                                        {
                                                            // The deepest named level exists, so the equipment
                                                            // joins it and no place is created.
                                                            addToPlaceAndSave(p4, ef.eq);
                                                            return;
                                                        }
                                                    }
                                                    Place newP4 = new Place(ef.place4);
                                                    newP4.AddEquipment(ef.eq);
                                                    PlaceDao.ChangeParent(newP4, p3, false);
                                                }
                                                else
                                                {
                                                    addToPlaceAndSave(p3, ef.eq);
                                                }
                                                return;
                                            }
                                        }
                                        Place newP3 = new Place(ef.place3);
                                        if (ef.place4.Length > 0)
                                        {
                                            Place newP4 = new Place(ef.place4);
                                            newP4.AddEquipment(ef.eq);
                                            newP3.AddChild(newP4);
                                        }
                                        else
                                        {
                                            newP3.AddEquipment(ef.eq);
                                        }
                                        PlaceDao.ChangeParent(newP3, p2, false);
                                    }
                                    else
                                    {
                                        addToPlaceAndSave(p2, ef.eq);
                                    }
                                    return;
                                }
                            }
                            // Example: a row locating the equipment in Hall and then Room 2, where
                            // Hall exists without Room 2, builds a new Room 2 holding the
                            // equipment and parents it under Hall.
                            Place newP2 = new Place(ef.place2);
                            if (ef.place3.Length > 0)
                            {
                                Place newP3 = new Place(ef.place3);
                                if (ef.place4.Length > 0)
                                {
                                    Place newP4 = new Place(ef.place4);
                                    newP4.AddEquipment(ef.eq);
                                    newP3.AddChild(newP4);
                                }
                                else
                                {
                                    newP3.AddEquipment(ef.eq);
                                }
                                newP2.AddChild(newP3);
                            }
                            else
                            {
                                newP2.AddEquipment(ef.eq);
                            }
                            PlaceDao.ChangeParent(newP2, p1, false);
                        }
                        else
                        {
                            addToPlaceAndSave(p1, ef.eq);
                        }
                        return;
                    }
                }

                // No root place matched, so a new root chain is parented under the existing
                // customer, and the customer is queued once for the save in UpdateEquipments.
                Place newP1 = new Place(ef.place1);
                if (ef.place2.Length > 0)
                {
                    Place newP2 = new Place(ef.place2);
                    if (ef.place3.Length > 0)
                    {
                        Place newP3 = new Place(ef.place3);
                        if (ef.place4.Length > 0)
                        {
                            Place newP4 = new Place(ef.place4);
                            newP4.AddEquipment(ef.eq);
                            newP3.AddChild(newP4);
                        }
                        else
                        {
                            newP3.AddEquipment(ef.eq);
                        }
                        newP2.AddChild(newP3);
                    }
                    else
                    {
                        newP2.AddEquipment(ef.eq);
                    }
                    newP1.AddChild(newP2);
                }
                else
                {
                    newP1.AddEquipment(ef.eq);
                }
                PlaceDao.ChangeParent(newP1, cust, false);

                if (!customers.Contains(cust))
                {
                    customers.Add(cust);
                }
            }
            else
            {
                // create customer as there wasn't any
                cust = new Customer(ef.customer);

                // create whole structure
                Place newP1 = new Place(ef.place1);
                // The chain is built the same way as for an existing customer, but it hangs from a
                // new customer.
                if (ef.place2.Length > 0)
                {
                    Place newP2 = new Place(ef.place2);
                    if (ef.place3.Length > 0)
                    {
                        Place newP3 = new Place(ef.place3);
                        if (ef.place4.Length > 0)
                        {
                            Place newP4 = new Place(ef.place4);
                            newP4.AddEquipment(ef.eq);
                            newP3.AddChild(newP4);
                        }
                        else
                        {
                            newP3.AddEquipment(ef.eq);
                        }
                        newP2.AddChild(newP3);
                    }
                    else
                    {
                        newP2.AddEquipment(ef.eq);
                    }
                    newP1.AddChild(newP2);
                }
                else
                {
                    newP1.AddEquipment(ef.eq);
                }
                cust.AddPlace(newP1);
                Application.DoEvents();
                try
                {
                    // A new customer is saved right away with its whole chain, outside the
                    // customer list that UpdateEquipments saves later.
                    Dao.BrabeTroDao<Customer>.Save(cust);
                }
                catch (Exception e)
                {
                    XtraMessageBox.Show(String.Format("{0}: {1} - {2}", RevizeResources.GetString("MessageCannotSaveCustomer"), cust, e.Message));
                }
            }
        }

        /// <summary>
        /// Adds equipment to an existing place and reports a failure without stopping the import;
        /// no save call is made here, and the session flush in UpdateEquipments comes after all
        /// rows are placed.
        /// </summary>
        private void addToPlaceAndSave(Place p, Equipment eq)
        {
            Application.DoEvents();
            try
            {
                p.AddEquipment(eq);
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(String.Format("Couldn't save equipment {0}:\n{1}", eq, e.Message));
            }
        }
    }
}
