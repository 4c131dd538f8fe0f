/*
 * Reads a binary export, checks its ten-byte signature and creation stamp, and turns the remaining
 * bytes into customers, nested places, equipment with measurements, engineering inspectors and one
 * measuring instrument. LoadFile or LoadData fills buffer, and DecodeData then scans it twice. The
 * first pass collects inspectors and the instrument; the second builds the customer tree, so that
 * equipment records can refer to inspectors already read. Nested decoders share one cursor passed
 * by ref, and most fields follow a pattern of code byte, text bytes, zero byte. Callers read
 * results afterwards through the Get methods, and GetCustomers also adds any equipment that could
 * not be placed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using PelneNo.Dao;
using PelneNo.Exceptions;



namespace PelneNo.Components
{
	/// <summary>
	/// Summary description for RevexBinaryImport.
	/// </summary>    
	
	public class RevexBinaryImport
	{
        // ---------------------------------------
        // externi parametry
        private ChildForm activeForm;
        // ---------------------------------------
        private IList defaultValueTypes;
        // popisuje data
        private DateTime fileCreation;
        /// <summary>
        /// Holds the record bytes that DecodeData scans. After LoadFile it starts right after the
        /// 14-byte header. buffLen is the count of valid bytes in it, which can be less than
        /// buffer.Length, and the loops stop at buffLen - 1.
        /// </summary>
        private byte[] buffer;
        private int buffLen;

        /// <summary>
        /// Equipment that a Place refused with EquipmentCreationFailedException. It is cleared at
        /// the start of each DecodeData pass and turned into an extra customer by GetCustomers.
        /// </summary>
        private ArrayList unplacedEquipments = new ArrayList();

        /// <summary>
        /// Inspectors keyed by their zero-based position in the file's inspector block, so the
        /// single byte stored under equipment code 0x5c can look them up directly. It is null until
        /// DecodeData or decodeTechMeasDev creates it.
        /// </summary>
        private Dictionary<byte, EngineeringInspector> inspectors;
        /// <summary>
        /// The instrument attached to every saved measurement. decodeMeasDev replaces it at a
        /// closing 0xF9 when save is set.
        /// </summary>
        private MeasuringInstrument mInst = new MeasuringInstrument();
        private EquipmentTemplate defaultTemplate;

        #region BRABETRO 2.4 CustomerImport
        /// <summary>
        /// Lower-cased customer IDs already accepted; equipment_list does the same for equipment
        /// IDs. DecodeData never clears either list, so IDs stay taken for the life of this
        /// instance, including across repeated decodes.
        /// </summary>
        private List<string> customer_list = new List<string>();
        private List<string> equipment_list = new List<string>();
        #endregion

        /// <summary>
        /// Customers accepted during the saving pass, in file order. GetCustomers returns this same
        /// list object.
        /// </summary>
        private IList customers = new ArrayList();

        /// <summary>
        /// Measurements that had a valid date when their equipment record closed in the saving
        /// pass.
        /// </summary>
        private List<Measurement> measurements = new List<Measurement>();
        private IList measuredValueTypes = new List<MeasuredValueType>();

        /// <summary>
        /// Scratch buffer shared by all instances. Index 0 holds the count of bytes collected so
        /// far, and indexes 1 to 29 hold the bytes. Multi-byte equipment fields (cord length,
        /// revision date, measurement records) collect here, and each resets the count to 0 when
        /// its field is complete.
        /// </summary>
        private static byte[] tbyte = new byte[30];

        // uvolneni jednej struktury a spojeni do druheho typu
	    [StructLayout(LayoutKind.Explicit)]
	    public struct Union
	    {
		    /// <summary>
		    /// All members start at offset 0 or overlap it, so b0 to b3 overlay fl and i. Writing
		    /// the four bytes and then reading fl or i reinterprets the same memory. On a
		    /// little-endian platform b0 is the least significant byte, so bytes stored in file
		    /// order give a little-endian value.
		    /// </summary>
		    [FieldOffset(0)] public float fl;    // float
		    [FieldOffset(0)] public uint i;      // integer
		    [FieldOffset(0)] public byte b0;     // byte 0
		    [FieldOffset(1)] public byte b1;     // byte 1
		    [FieldOffset(2)] public byte b2;     // byte 2
		    [FieldOffset(3)] public byte b3;     // byte 3
	    }

        /// <summary>
        /// States for the byte-by-byte state machine in decodeTechMeasDev; only dnone, dtree, dtech
        /// and dmeasd are used there.
        /// </summary>
        private enum dec_type : int
        {
            dnone = 0,
            dtree = 1,
            dcust = 2,
            dlev1 = 3,
            dlev2 = 4,
            dlev3 = 5,
            dlev4 = 6,
            ddev = 7,
            dmer = 8,
            dtech = 9,
            dmeasd = 10,
        }
        //------------------------------------------
	    public RevexBinaryImport(ChildForm _form)
        {
            // Loads the measured value types that getMeasValType searches. They must be present
            // before DecodeData meets a standard measurement record, which is why the constructor
            // loads them.
            this.activeForm = _form;
            loadDefaultValues();
        }

        public IList GetNonStandardMeasValTypes()
        {
            // Returns the field's own list object, not a copy.
            return measuredValueTypes;
        }

        /// <summary>
        /// Static criterion for SearchList, which is passed to List.Exists as a Predicate without a
        /// closure. Every caller sets it just before calling Exists, and because it is static all
        /// instances share it.
        /// </summary>
        private static string search_text = "";

        /// <summary>
        /// Case-insensitive equality against search_text. Example: with search_text "AB1", a stored
        /// entry "ab1" matches, so the ID counts as taken.
        /// </summary>
        private static bool SearchList(string s)
        {
            if (s.ToLower() == search_text.ToLower()){
                return true;
            }
            return false;
        }

        private void loadDefaultValues()
        {
            // getMeasValType searches this list linearly for every standard measurement record.
            defaultValueTypes = RepositoryHelper.Repository.MeasuredValues.MeasuredValueTypes;
        }

        /// <summary>
        /// Returns the first type whose MeasuredVariable code equals the record's type byte,
        /// skipping types that have no MeasuredVariable. A null result makes makeMeasValStandard
        /// drop the record.
        /// </summary>
        private MeasuredValueType getMeasValType(byte type)
        {
            foreach (MeasuredValueType mvt in defaultValueTypes)
                if (mvt.MeasuredVariable != null)
                    if (mvt.MeasuredVariable.Code.Equals(type))
                        return mvt;

            return null;
        }

        /// <summary>
        /// Returns false without touching buffer when the file is shorter than 20 bytes or does not
        /// start with the expected ASCII signature. On success it sets fileCreation and stores
        /// everything after the 14-byte header in buffer.
        /// </summary>
        public bool LoadFile(string fname)
        {
            // nacteni revexu binarniho

            byte[] b = new byte[10];

            FileStream f = new FileStream(fname, FileMode.Open, FileAccess.Read);

            long size = f.Length;

            // Files of fewer than 20 bytes are rejected before anything is read.
            if (size < 20)
            {
                f.Dispose();
                return false;
            }

            f.Read(b, 0, 10);

            Encoding enc = Encoding.ASCII;

            string s = enc.GetString(b);

            // Exact, case-sensitive comparison of the first ten bytes.
            if (s != "REVEXprofi")
            {
                f.Dispose();
                return false;
            }

            b = new byte[4];
            f.Read(b, 0, 4);
            // The four stamp bytes go into the Union, so i reads them as an unsigned count of
            // seconds since the Unix epoch. Example: the bytes 00 00 00 01 in file order give i =
            // 16777216 on a little-endian platform.
            Union rek = new Union();
            rek.b3 = b[3];
            rek.b2 = b[2];
            rek.b1 = b[1];
            rek.b0 = b[0];
            DateTime c = new DateTime(1970, 1, 1);
            fileCreation = c.AddSeconds(rek.i);
            Console.WriteLine("Datum: {0}  '{1}'",fileCreation.ToString(), rek.i);
            // The file size minus the 10-byte signature and the 4-byte stamp. buffLen takes the
            // count that Read actually returned.
            buffer = new byte[size-14];
            buffLen = f.Read(buffer, 0, (int)(size - 14));

            return true;
        }

        /// <summary>
        /// Alternative to LoadFile for bytes already in memory. There is no signature check, and
        /// fileCreation stays unset. dataLength bounds the scan, so data may be longer than its
        /// valid part.
        /// </summary>
        public void LoadData(byte[] data, int dataLength)
        {
            this.buffer = data;
            this.buffLen = dataLength;
        }

        /// <summary>
        /// Must run after LoadFile or LoadData and before the Get methods. The first pass stores
        /// inspectors (0x07 block) and the instrument (0x09 block) while customers are only parsed,
        /// which keeps the cursor in step. The second pass stores customers and equipment, and
        /// their measurements then find inspectors and mInst already filled.
        /// </summary>
        public void DecodeData()
        {
            int bpos=0;
            unplacedEquipments.Clear();
            customers.Clear();
            // inspectors is created only here, before the first pass, so the second pass reuses
            // what the first pass stored.
            inspectors = new Dictionary<byte, EngineeringInspector>();

            // prvni kolo
            while (bpos < buffLen - 1)
            {
                // Any byte that is not a block marker is skipped one at a time. After a decoder
                // returns, bpos sits on the byte that ended its block, and the increment below
                // steps past it.
                switch (buffer[bpos]){
                    case 0x08: break;
                    case 0x01: readCustomers(ref bpos,false); break;
                    // save is true in the first pass only. Adding the same index key again in the
                    // second pass would throw, because Dictionary.Add rejects duplicate keys.
                    case 0x07: decodeTech(ref bpos,true); break;
                    case 0x09: decodeMeasDev(ref bpos,true); break;
                    default:break;
                }
                bpos++;
            }

            //-------------------------------
			// druhe kolo - nacteni dat
			
            bpos = 0;
            customers.Clear();
            unplacedEquipments.Clear();
            while (bpos<buffLen-1){
                switch (buffer[bpos]){
                    case 0x08: break;
                    // Second pass: customers, places and equipment are stored. The inspector and
                    // instrument blocks are parsed only to move the cursor past them, and
                    // decodeMeasDev with save false leaves mInst as the first pass set it.
                    case 0x01: readCustomers(ref bpos,true); break;
                    case 0x07: decodeTech(ref bpos,false); break;
                    case 0x09: decodeMeasDev(ref bpos,false); break;
                    default:break;
                }
                bpos++;
            }
        }

        /// <summary>
        /// Reads customer records, each starting with 0x02, until 0xF1 or the end of the buffer;
        /// other bytes between records are skipped. With save set, customers with a non-empty ID
        /// are added to customers, with duplicates renamed. Customers with an empty ID are parsed
        /// and dropped.
        /// </summary>
        private void readCustomers(ref int buffPos, bool save)
        {
            // cteni zakazniku
            while (buffPos < buffLen - 1 && buffer[buffPos] != 0xF1)
            {
                // decodeCustomer returns on the customer's closing byte, which this loop then sees
                // as a non-0x02 byte and steps past.
                if (buffer[buffPos] == 0x02)
                {
                    // Keeps the Windows Forms message loop running during long imports, which also
                    // lets UI events run in the middle of decoding.
                    Application.DoEvents();
                    Customer c = decodeCustomer(ref buffPos, save);
                    if ((save) && (c.Id.Length > 0))
                    {
                        #region BRABETRO 2.4 CustomerImport
                        // The duplicate check is case-insensitive: customer_list holds lower-cased
                        // IDs, and SearchList lower-cases both sides.
                        search_text = c.Id;

                        if (customer_list.Exists(SearchList) == false )
                        {
                            customer_list.Add(c.Id.ToLower());
                            customers.Add(c);
                        }
                        else
                        {
                            String tmp ;
                            int n;
                            tmp = c.Id;
                            n = 1;

                            // A duplicate gets a three-digit suffix that counts up until it is
                            // free. Example: "K1" and "K1--001" are both taken, so the customer
                            // becomes "K1--002", and its note then records the ID read from the
                            // file.
                            c.Id = String.Format("{0}--{1}", tmp, n.ToString("000"));
                            search_text = c.Id;

                            while (customer_list.Exists(SearchList))
                            {
                                n++;
                                c.Id = String.Format("{0}--{1}", tmp, n.ToString("000"));
                                search_text = c.Id;
                            }

                            c.Note = String.Format("Duplicitní ID záznamu.\r\nPůvodní ID:  {0} \r\n{1}", tmp, c.Note);
                            customer_list.Add(c.Id.ToLower());
                            customers.Add(c);
                        }
                        #endregion
                    }
                } else buffPos++;
            }
        }

        /// <summary>
        /// Starts with buffPos on the 0x02 marker and returns with it on the closing 0xF2. Text
        /// fields arrive as a code byte, then characters, then a zero byte, and begin is true when
        /// the next byte is a code. Nested 0x03 places and 0x04 equipment are decoded recursively;
        /// with save false they are parsed and discarded.
        /// </summary>
        private Customer decodeCustomer(ref int buffPos, Boolean save)
        {
            Application.DoEvents();
            Boolean con = true, begin = true;
            Customer customer = new Customer();
            customer.Address = Address.Czech("","","");
            customer.Contact = new Contact();
            // Catch-all place for equipment that appears directly under the customer. It becomes a
            // root place only if it received equipment.
            Place myplace = new Place("UNKNOWN-EQUIPMENTS");
            Byte lastCode = 0;

            // The old position is compared before the increment, so the marker at the start is
            // skipped and the highest index read is buffLen - 1.
            while ((con) && (buffPos++ < buffLen - 1)){
                if (buffer[buffPos] == 0x03){
                    Place pl = decodePlace(ref buffPos,save);
                    // A place whose name matches an existing root place is merged rather than
                    // added. The new place is renamed with a suffix, and the search continues,
                    // when the existing place has equipment and the new one has child places, or
                    // when the existing place has none and the new one has equipment. Otherwise
                    // the new place's equipment or children move into the existing place. Example:
                    // root "Hall" with equipment and a new "Hall" with sub-places end as "Hall"
                    // and "Hall-PLACES".
                    Boolean noCus = true;
                    if (save){
                        foreach (Place plcus in customer.RootPlaces){
                            // CompareTo is a culture-sensitive, case-sensitive comparison, so
                            // "hall" and "Hall" are not merged.
                            if (plcus.Name.CompareTo(pl.Name) == 0){
                                if (plcus.Equipments.Count>0){
                                    if (pl.Childs.Count > 0){
                                        // After the rename the loop goes on, so the new name is
                                        // still compared with the later root places. If none
                                        // matches, noCus stays true and the place is added on its
                                        // own.
                                        pl.Name += "-PLACES";
                                        continue;
                                    } else{
                                        // Equipment the existing place refuses is kept in
                                        // unplacedEquipments; any other exception propagates.
                                        foreach (Equipment eq in pl.Equipments)
                                                try{ plcus.AddEquipment(eq);}
                                                catch (EquipmentCreationFailedException){unplacedEquipments.Add(eq);}
                                                catch(Exception exc){throw exc;}
                                    }
                                } else{
                                    if (pl.Equipments.Count > 0){
                                        pl.Name += "-EQUIPMENTS";
                                        continue;
                                    } else{
                                        // Only the children move; the new place's own name, note
                                        // and user values are dropped with it.
                                        foreach(Place plc in pl.Childs){ plcus.AddChild(plc); }
                                    }
                                }
                                noCus = false;
                                break;
                            }
                        }
                        if (noCus) customer.AddPlace(pl);
                    }
                } else if (buffer[buffPos] == 0x04){
                    Equipment eq = decodeEquipment(ref buffPos,save);
                    if (save){
                        // Kontrola duplicitni ID instalace.

                        #region BRABETRO 2,4 CustomerImport
                        //
                        // Test na neprazdne Id
                        //

                        if (eq.Id == null) throw new Exception("Equipment ID is NULL, data are corrupted. Aborting...") ;
                        // Equipment IDs share one case-insensitive pool across all customers and
                        // places, so the same ID under two customers also gets a suffix.
                        search_text = eq.Id.ToLower();

                        if (equipment_list.Exists(SearchList) == false )
                        {
                            equipment_list.Add(eq.Id.ToLower());
                            // Equipment directly under the customer goes into myplace, and a
                            // refusal sends it to unplacedEquipments.
                            SafeAddEquipments(ref myplace, eq);
                        }
                        else
                        {

                            String tmp ;
                            int n;
                            tmp = eq.Id;
                            n = 1;

                            eq.Id = String.Format("{0}--{1}", tmp, n.ToString("000"));
                            search_text = eq.Id.ToLower();

                            while (equipment_list.Exists(SearchList))
                            {
                                n++;
                                eq.Id = String.Format("{0}--{1}", tmp, n.ToString("000"));
                                search_text = eq.Id.ToLower();
                            }

                            eq.Note = String.Format("Duplicitní ID záznamu.\nPůvodní ID:  {0}\n{1}", tmp, eq.Note);
                            equipment_list.Add(eq.Id.ToLower());
                            SafeAddEquipments(ref myplace, eq);
                        }
                        #endregion
                    }

                } else if ((buffer[buffPos] == 0xF2) && (begin)){
                    // 0xF2 ends the customer only at a field start; inside a text field the same
                    // byte is taken as a character.
                    con = false;
                    if (myplace.Equipments.Count>0) customer.AddPlace(myplace);

                } else if (buffer[buffPos] == 0x00){
                    // A zero byte ends the current text field, so the next byte is read as a field
                    // code.
                    begin=true;
                } else if(begin) { 
                    lastCode=buffer[buffPos];
                    begin = false;
                } else { 
                    // Each character byte is decoded and appended to the field chosen by lastCode.
                    addToCustomer(ref customer,lastCode,buffer[buffPos]);
                }
            }

            // overeni delky atributu
            if (customer.Id.Length > 50) customer.Id = customer.Id.Substring(0, 49);
            // After parsing, null text fields become empty strings and over-long ones are cut.
            // Names, contact fields, street and city keep at most 50 characters, ICO and DIC 10,
            // the postcode 7, and the note stays under 4000.
            if (customer.Firm == null) customer.Firm = "";
            else if (customer.Firm.Length > 50) customer.Firm = customer.Firm.Remove(50);
            if (customer.FirstName == null) customer.FirstName = "";
            else if (customer.FirstName.Length > 50) customer.FirstName = customer.FirstName.Remove(50);
            if (customer.SecondName == null) customer.SecondName = "";
            else if (customer.SecondName.Length > 50) customer.SecondName = customer.SecondName.Remove(50);
            if (customer.ICO == null) customer.ICO = "";
            else if (customer.ICO.Length > 10) customer.ICO = customer.ICO.Remove(10);
            if (customer.DIC == null) customer.DIC = "";
            else if (customer.DIC.Length > 10) customer.DIC = customer.DIC.Remove(10);
            if (customer.Note == null) customer.Note = "";
            else if (customer.Note.Length > 4000) customer.Note = customer.Note.Substring(0, 3999);
            if (customer.Address.Street.Length > 50) customer.Address.Street = customer.Address.Street.Remove(50);
            if (customer.Address.City.Length > 50) customer.Address.City = customer.Address.City.Remove(50);
            if (customer.Address.Postcode.Length > 7) customer.Address.Postcode = customer.Address.Postcode.Remove(7);
            if (customer.Contact.Telephone == null) customer.Contact.Telephone = "";
            else if (customer.Contact.Telephone.Length > 50) customer.Contact.Telephone = customer.Contact.Telephone.Remove(50);
            if (customer.Contact.Fax == null) customer.Contact.Fax = "";
            else if (customer.Contact.Fax.Length > 50) customer.Contact.Fax = customer.Contact.Fax.Remove(50);
            if (customer.Contact.Email == null) customer.Contact.Email = "";
            else if (customer.Contact.Email.Length > 50) customer.Contact.Email = customer.Contact.Email.Remove(50);

            return customer;
        }

        /// <summary>
        /// Same scheme as decodeCustomer one level down. It starts on 0x03, returns on the 0xF3
        /// that closes the place, and recurses for nested places and equipment. Sibling places with
        /// equal names are merged by the same rules as root places, and equipment goes directly
        /// into this place.
        /// </summary>
        private Place decodePlace(ref int buffPos,Boolean save){
            Application.DoEvents();
            Place p = new Place();
            Boolean con = true, begin = true;
            Byte lastCode = 0;

            while ((con) && (buffPos++ < buffLen - 1)){
                if (buffer[buffPos] == 0x03){
                    Place pl = decodePlace(ref buffPos,save);
                    if (save){
                        Boolean noCus = true;
                        foreach (Place plcus in p.Childs){
                            if (plcus.Name.CompareTo(pl.Name) == 0){
                                if (plcus.Equipments.Count>0){
                                    if (pl.Childs.Count > 0){
                                        pl.Name += "-PLACES";
                                        continue;
                                    } else {
                                        foreach (Equipment e in pl.Equipments){
                                            try { plcus.AddEquipment(e);}
                                            catch (EquipmentCreationFailedException){ unplacedEquipments.Add(e);}
                                            catch(Exception exc){ throw exc; }
                                        }
                                    }
                                } else {
                                    if (pl.Equipments.Count > 0){
                                        pl.Name += "-EQUIPMENTS";
                                        continue;
                                    } else {
                                        foreach(Place plc in pl.Childs){ plcus.AddChild(plc);}
                                    }
                                }
                                noCus = false;
                                break;
                            }
                        }
                        // Reached with noCus true only when no sibling matched, including after a
                        // rename.
                        if (noCus) p.AddChild(pl);
                    }
                } else if (buffer[buffPos] == 0x04){
                    Equipment eq = decodeEquipment(ref buffPos,save);
                    if (save){
                        #region BRABETRO 2,4 CustomerImport
                        // decodeEquipment substitutes EMPTY-ID for a missing ID, so several
                        // records without an ID collide here. The second becomes EMPTY-ID--001 and
                        // the third EMPTY-ID--002.
                        search_text = eq.Id.ToLower();

                        if (equipment_list.Exists(SearchList) == false )
                        {
                            equipment_list.Add(eq.Id.ToLower());
                            SafeAddEquipments(ref p, eq);
                        }
                        else
                        {

                            String tmp ;
                            int n;
                            tmp = eq.Id;
                            n = 1;

                            eq.Id = String.Format("{0}--{1}", tmp, n.ToString("000"));
                            search_text = eq.Id.ToLower();

                            while (equipment_list.Exists(SearchList))
                            {
                                n++;
                                eq.Id = String.Format("{0}--{1}", tmp, n.ToString("000"));
                                search_text = eq.Id.ToLower();
                            }

                            eq.Note = String.Format("Duplicitní ID záznamu.\nPůvodní ID:  {0}\n{1}", tmp, eq.Note);
                            equipment_list.Add(eq.Id.ToLower());
                            SafeAddEquipments(ref p, eq);
                        }
                        #endregion
                    }
                } else if ((buffer[buffPos] == 0xF3) && (begin)){
                    // 0xF3 ends the place only at a field start.
                    con = false;
                } else if(buffer[buffPos] == 0x00){
                    begin=true;
                } else if(begin){ 
                    lastCode=buffer[buffPos];
                    begin = false;
                } else { 
                    addToPlace(ref p,lastCode,buffer[buffPos]);
                }
            }

            return p;
        }

        /// <summary>
        /// Increments the count in tbyte[0] and stores the byte at that index, but the count stops
        /// at 29, the last index; further bytes keep overwriting tbyte[29]. Example: a count of 3
        /// and byte 0x41 give a count of 4 with tbyte[4] = 0x41.
        /// </summary>
        private static void appendTbyte(byte znak){
            if (tbyte[0] < tbyte.Length - 1) tbyte[0]++;
            tbyte[(int)tbyte[0]] = znak;
        }

        /// <summary>
        /// Wraps AddEquipment so that an EquipmentCreationFailedException parks the equipment in
        /// unplacedEquipments, where GetCustomers later places it. Any other exception propagates.
        /// </summary>
        private void SafeAddEquipments(ref Place pl, Equipment eq){
            try{ pl.AddEquipment(eq); }
            catch (EquipmentCreationFailedException){ unplacedEquipments.Add(eq); } 
            catch (Exception exc){ throw exc; }
        }

        /// <summary>
        /// Starts on the 0x04 marker and returns on the 0xF4 that closes the equipment. The first
        /// byte after a field ends is a code. addToEquipment consumes each following byte and
        /// returns true when the field is complete, which makes the next byte a code again. With
        /// equipment false, the record is parsed but no measurement or value is attached.
        /// </summary>
        private Equipment decodeEquipment(ref int buffPos,Boolean equipment) {
            Application.DoEvents();
            Equipment e = new Equipment();
            Measurement ms = new Measurement();
            Boolean con = true, begin = true;
            Byte lastCode = 0;

            // MinValue marks a measurement without a valid revision date, and such a measurement
            // is not attached to the equipment.
            ms.Date = DateTime.MinValue;

            while ((con) && (buffPos++ < buffLen - 1)){
                // 0xF4 closes the equipment only at a field start, since inside a field it can be
                // a data byte.
                if ((buffer[buffPos] == 0xF4) && (begin)) {
                    if (equipment){
                        // When the record had no cosPhi value but has both P and S, cosPhi is
                        // derived as P / S, or 0 when S is not positive. Example: P = 1.5 and S =
                        // 2 give 0.75.
                        MeasuredValue value = ms.GetValue("cosPhi");
                        if (value == null) {
                            MeasuredValue valueP = ms.GetValue("P");
                            MeasuredValue valueS = ms.GetValue("S");
                            if (( valueP != null)&&( valueS != null)){
                                float cosPhi = valueS.Value > 0f ? valueP.Value / valueS.Value : 0f;
                                value = MeasurementDao.CreateValue("cosPhi", cosPhi);
                                ms.AddValue(value);
                            }
                        }
                        // The saved measurement gets the instrument from the 0x09 block, as long
                        // as mInst has a Type.
                        if (mInst != null && mInst.Type != null)  ms.AddInstrument(mInst);
                        ms.UpdateStatus();

                        // Only dated measurements are attached and collected for GetMeasurements.
                        // Their values are still copied onto the equipment below either way.
                        if (ms.Date != DateTime.MinValue) {
                            e.AddMeasurement(ms);
                            measurements.Add(ms);
                        }
                        // Only dictionary entries that are MeasuredValue instances are copied onto
                        // the equipment.
                        IDictionaryEnumerator enumerator = ms.Values.GetEnumerator();
                        while (enumerator.MoveNext()){
                            if (enumerator.Value is MeasuredValue){
                                e.AddValue((MeasuredValue)enumerator.Value);
                            }
                        }
                    }
                    con = false;
                } else if(begin){ 
                    lastCode=buffer[buffPos];
                    begin = false;
                } else if (addToEquipment(ref e, ref ms, lastCode, buffer[buffPos],buffPos)){
                    begin = true;
                }
            }
            // An absent or empty ID becomes EMPTY-ID and surrounding spaces are trimmed, so
            // callers get a non-null Id for their duplicate checks.
            if (e.Id == null) e.Id = "EMPTY-ID";
            if (e.Id.Length == 0) e.Id = "EMPTY-ID";
            e.Id = e.Id.Trim();
            return e;
        }

        /// <summary>
        /// Single-pass state machine over the whole buffer. It reads inspector blocks (opened by 8,
        /// closed by 0xF8) and an instrument block (opened by 9, closed by 0xF9) straight into
        /// inspectors and mInst, and skips customer trees from 1 to 0xF1. It also clears customers
        /// and replaces inspectors, and it throws when the instrument has no serial number.
        /// </summary>
        private void decodeTechMeasDev()
        {
            Byte idx1 = 0 ;
            Boolean ok_let = true ; 
            dec_type stype = dec_type.dnone ;
            Byte last1 = 0, last2 = 0;
            inspectors = new Dictionary<byte, EngineeringInspector>();
            customers.Clear();
            EngineeringInspector ei = null;

            Encoding enc = Encoding.GetEncoding(1250);  // Encoding informace z REVI

            for (int i = 0; i < buffLen; i++)
            {
                last1 = buffer[i];
                // Code page 1250 is a single-byte encoding, so each byte maps to one character.
                String tmp = enc.GetString(new Byte[] { last1 });

                switch (stype)
                {
                    case dec_type.dnone:
                        switch (last1)
                        {
                            case 1:
                                stype = dec_type.dtree;
                                break;
                            case 8 :
                                stype = dec_type.dtech;
                                ok_let = true;
                                ei = new EngineeringInspector();
                                break;
                            case 9:
                                stype = dec_type.dmeasd;
                                mInst.SerialNumber = "";
                                mInst.Type = "";
                                mInst.CalibrationExpiration = "";
                                mInst.CalibrationNumber = "";
                                ok_let = true;
                                break;
                            default:
                                stype = dec_type.dnone;
                                break;
                        }
                        break;

                    case dec_type.dtree:
                        // Everything inside a customer tree is ignored, so bytes 8 and 9 there
                        // cannot open a block.
                        if (last1 == 0xf1) stype = dec_type.dnone;
                        break;

                    case dec_type.dtech:
                        switch (last1) {
                            case 0x00:
                                ok_let = true;
                                break;
                            case 0xf8:
                                stype = dec_type.dnone;
                                if (ei != null)
                                {
                                    if (ei.FirstName == null) ei.FirstName = "";
                                    if (ei.FirstName.Length > 50) ei.FirstName = ei.FirstName.Remove(50);
                                    if (ei.SecondName == null) ei.SecondName = "";
                                    if (ei.SecondName.Length > 50) ei.SecondName = ei.SecondName.Remove(50);
                                    // Inspectors without a license number are not stored, but idx1
                                    // still advances below, so keys keep matching positions in the
                                    // file.
                                    if (ei.LicenseNumber != null && (ei.LicenseNumber.Length > 0))
                                    {
                                        if (ei.LicenseNumber.Length > 20) ei.LicenseNumber = ei.LicenseNumber.Remove(20);
                                        inspectors.Add(idx1, ei);
                                    }

                                    ++idx1;
                                    ei = null;
                                }
                                break;
                            default:
                                // The first byte after a zero or after the block marker is the
                                // field code; later bytes are characters for that field.
                                if (ok_let)
                                {
                                    last2 = last1;
                                    ok_let = false;
                                    break;
                                }
                                // Codes other than 0x70 to 0x72 are read but ignored.
                                switch (last2)
                                {
                                    case 0x70: ei.FirstName += tmp; break;
                                    case 0x71: ei.SecondName += tmp; break;
                                    case 0x72: ei.LicenseNumber += tmp; break;
                                }
                                break;
                        }
                        break;
                    case dec_type.dmeasd:
                        switch (last1)
                        {
                            case 0x00: ok_let = true ; break;
                            case 0xf9: 
                                stype = dec_type.dnone ;
                                // Instrument fields are cut to 20 characters, and an empty type
                                // becomes " --- ". A missing serial number aborts with an
                                // exception.
                                if (mInst.SerialNumber.Length > 20)	mInst.SerialNumber = mInst.SerialNumber.Remove(20);
                                if (mInst.Type.Length > 20)			mInst.Type = mInst.Type.Remove(20);
                                if (mInst.CalibrationNumber.Length > 20)	mInst.CalibrationNumber = mInst.CalibrationNumber.Remove(20);
                                if (mInst.CalibrationExpiration.Length > 20)	mInst.CalibrationExpiration = mInst.CalibrationExpiration.Remove(20);
                                if (mInst.Type.Length == 0)							mInst.Type = " --- ";
                                if (mInst.SerialNumber.Length == 0)	{
                                    throw new Exception("Device Serial number not found! Aborting...") ;
                                }
                                break;
                            default:
                                if (ok_let) {
                                    last2 = last1;
                                    ok_let = false;
                                    break;
                                }
                                switch (last2) {
                                    case 0x74: mInst.Type += tmp;					     break;
                                    case 0x75: mInst.SerialNumber += tmp;				 break;
                                    case 0x76: mInst.CalibrationNumber += tmp; break;
                                    case 0x77: mInst.CalibrationExpiration += tmp; break;
                                }
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Called on the 0x07 marker. It reads inspector records, each opened by 0x08 and closed by
        /// 0xF8, and stops after a closing 0xF8 that is followed by 0xF7. idx1 counts every closed
        /// record from 0, including those not stored, so keys match the one-byte references in
        /// equipment field 0x5c. Example: of three records, one without a license followed by two
        /// with one, the two are stored under keys 1 and 2.
        /// </summary>
        private void decodeTech(ref int buffPos, Boolean save) {
			Byte idx1 = 0 ;
			Boolean ok_let = true; // first letter
			Boolean cont = true;
			Byte last = 0;
			// If an earlier pass already created the dictionary it is kept, so the second pass
			// only moves past the block.
			if (inspectors == null) inspectors = new Dictionary<byte, EngineeringInspector>();
            EngineeringInspector ei = null;
            Encoding enc = Encoding.GetEncoding(1250);
			while ((cont) && (buffPos++ < buffLen - 1)) {

				//----------------------------------------------
				if (buffer[buffPos] == 0x08){
					ok_let = true;
                    ei = new EngineeringInspector();
				}else if ((buffer[buffPos] == 0xF8) && (ok_let)){
                    if (ei != null)
                    {
                        if (ei.FirstName == null) ei.FirstName = "";
                        if (ei.FirstName.Length > 50) ei.FirstName = ei.FirstName.Remove(50);
                        if (ei.SecondName == null) ei.SecondName = "";
                        if (ei.SecondName.Length > 50) ei.SecondName = ei.SecondName.Remove(50);
                        // Only the saving pass stores, and only inspectors that have a license
                        // number; the license is cut to 20 characters.
                        if ((save) && ((ei.LicenseNumber != null) && (ei.LicenseNumber.Length > 0)))
                        {
                            if (ei.LicenseNumber.Length > 20) ei.LicenseNumber = ei.LicenseNumber.Remove(20);
                            inspectors.Add(idx1, ei);
                        }

                        ++idx1;
                        ei = null;
                        // The end check looks at the byte after 0xF8. If it is not 0xF7, the loop
                        // goes on with the next record.
                        if (buffer[buffPos + 1] == 0xf7) cont = false;
                    }
				}else if(buffer[buffPos] == 0x00){
					ok_let=true;
				}else if(ok_let) { 
					last=buffer[buffPos];
					ok_let = false;
				} else {
                    // Each character is decoded with code page 1250 and appended to the field
                    // named by the last code byte.
                    String tmp = enc.GetString(new Byte[] { buffer[buffPos] });
					switch (last)  {
                        case 0x70: //FirstName
							ei.FirstName += tmp;
							break;
                        case 0x71: //SecondName
                            ei.SecondName += tmp;
							break;
                        case 0x72: //LicenseNumber
                            ei.LicenseNumber += tmp;
							break;
					}
                }
				//----------------------------------------------
			}
		}

        /// <summary>
        /// Reads the instrument block opened by 0x09 into a fresh MeasuringInstrument. At a closing
        /// 0xF9 the fields are cut to 20 characters; with save set, the result becomes mInst, with
        /// "---" for an empty serial number. Nothing in the loop clears cont, so reading goes on to
        /// the end of the buffer, and DecodeData dispatches no marker after this block.
        /// </summary>
        private void decodeMeasDev(ref int buffPos,Boolean save) {
            Boolean ok_let = true, cont = true;
            Byte last = 0;
            MeasuringInstrument mi = new MeasuringInstrument();
            mi.SerialNumber = "";
            mi.Type = "";
            mi.CalibrationExpiration = "";
            mi.CalibrationNumber = "";
            ok_let = true;
            Encoding enc = Encoding.GetEncoding(1250);
            while ((cont) && (buffPos++ < buffLen - 1))
            {

                if (buffer[buffPos] == 0x09)
                    ok_let = true;
                else if ((buffer[buffPos] == 0xF9) && (ok_let))
                {

                    if (mi.SerialNumber.Length > 20)	mi.SerialNumber = mi.SerialNumber.Remove(20);
                    if (mi.Type.Length > 20)			mi.Type = mi.Type.Remove(20);
                    if (mi.CalibrationNumber.Length > 20)	mi.CalibrationNumber = mi.CalibrationNumber.Remove(20);
                    if (mi.CalibrationExpiration.Length > 20)	mi.CalibrationExpiration = mi.CalibrationExpiration.Remove(20);
                    if (mi.Type.Length == 0)							mi.Type = " --- ";
                    if (save){
                        if (mi.SerialNumber.Length == 0) mi.SerialNumber = "---";
                        mInst = mi;
                    }
                
                } else if (buffer[buffPos] == 0x00){
                    ok_let = true;
                } else if (ok_let) { 
                    last=buffer[buffPos]; 
                    ok_let = false; 
                } else {
                    String tmp = enc.GetString(new Byte[] { buffer[buffPos] });
                    switch (last) {
                        case 0x74 : //Type
                            mi.Type += tmp;
                            break ;
                        case 0x75 : //Serial number
                            mi.SerialNumber += tmp;
                            break;
                        case 0x76:
                            mi.CalibrationNumber += tmp;
                            break;
                        case 0x77:
                            mi.CalibrationExpiration += tmp;
                            break;
                    }
                }
            }
        }

   
        /// <summary>
        /// Appends one decoded character to the customer field selected by the code byte. Codes
        /// 0x30 to 0x3c map to fixed fields. From 0x3d on, pairs of codes address user value slots
        /// 0 to 8, with the name at 0x3d + 2n and the value at 0x3e + 2n. Example: 0x41 appends to
        /// the name of slot 2. Unknown codes are ignored.
        /// </summary>
        private void addToCustomer(ref Customer cs, Byte type, Byte znak)
        {
            Encoding enc = Encoding.GetEncoding(1250);
            String tmp;
            tmp = enc.GetString(new Byte[] { znak });

            switch (type) {
                case 0x30: //ID
                    cs.Id+=tmp;
                    break;
                case 0x31 : //Nazev1
                    cs.Firm+=tmp;
                    break;
                case 0x32: //Nazev2
                    cs.FirstName+=tmp;
                    break;
                case 0x33: //Nazev3
                    cs.SecondName+=tmp;
                    break;
                case 0x34: //ICO
                    cs.ICO+=tmp;
                    break;
                case 0x35: //DIC
                    cs.DIC+=tmp;
                    break;
                case 0x36: //PSC
                    cs.Address.Street+=tmp;
                    break;
                case 0x37: //Obec
                    cs.Address.City+=tmp;
                    break;
                case 0x38: //Ulice
                    cs.Address.Postcode+=tmp;
                    break;
                case 0x39: //number
                    cs.Contact.Telephone+=tmp;
                    break;
                case 0x3a: //number
                    cs.Contact.Fax+=tmp;
                    break;
                case 0x3b: //email
                    cs.Contact.Email+=tmp;
                    break;
                case 0x3c: //note
                    cs.Note+=tmp;
                    break;
                case 0x3d: //uzivatelsky popis 0
                    // The slot is created on first use, so the field starts from an empty name and
                    // value.
                    if (cs.UserValues[0] == null) cs.UserValues[0] = new UserValue("","");
                        tmp = ((UserValue)cs.UserValues[0]).Name;
                        tmp+=enc.GetString(new Byte[] { znak });
                        ((UserValue)cs.UserValues[0]).Name=tmp;
                        break;
                case 0x3e: //uzivatelske udaje 0
                    if (cs.UserValues[0] == null) cs.UserValues[0] = new UserValue("","");
                    tmp = ((UserValue)cs.UserValues[0]).Value;
                    tmp+=enc.GetString(new Byte[] { znak });
                    ((UserValue)cs.UserValues[0]).Value=tmp;
                        break;
                case 0x3f: //uzivatelsky popis 1

                    if (cs.UserValues[1] == null) cs.UserValues[1] = new UserValue("","");
                        tmp = ((UserValue)cs.UserValues[1]).Name;
                        tmp+=enc.GetString(new Byte[] { znak });
                        ((UserValue)cs.UserValues[1]).Name=tmp;
                        break;
                case 0x40: //uzivatelske udaje 1
                    if (cs.UserValues[1] == null) cs.UserValues[1] = new UserValue("","");
                    tmp = ((UserValue)cs.UserValues[1]).Value;
                    tmp+=enc.GetString(new Byte[] { znak });
                    ((UserValue)cs.UserValues[1]).Value=tmp;
                        break;
                case 0x41: //uzivatelsky popis 2

                    if (cs.UserValues[2] == null) cs.UserValues[2] = new UserValue("","");
                        tmp = ((UserValue)cs.UserValues[2]).Name;
                        tmp+=enc.GetString(new Byte[] { znak });
                        ((UserValue)cs.UserValues[2]).Name=tmp;
                        break;
                case 0x42: //uzivatelske udaje 2
                    if (cs.UserValues[2] == null) cs.UserValues[2] = new UserValue("","");
                    tmp = ((UserValue)cs.UserValues[2]).Value;
                    tmp+=enc.GetString(new Byte[] { znak });
                    ((UserValue)cs.UserValues[2]).Value=tmp;
                        break;
                case 0x43: //uzivatelsky popis 3

                    if (cs.UserValues[3] == null) cs.UserValues[3] = new UserValue("","");
                        tmp = ((UserValue)cs.UserValues[3]).Name;
                        tmp+=enc.GetString(new Byte[] { znak });
                        ((UserValue)cs.UserValues[3]).Name=tmp;
                        break;
                case 0x44: //uzivatelske udaje 3
                    if (cs.UserValues[3] == null) cs.UserValues[3] = new UserValue("","");
                    tmp = ((UserValue)cs.UserValues[3]).Value;
                    tmp+=enc.GetString(new Byte[] { znak });
                    ((UserValue)cs.UserValues[3]).Value=tmp;
                        break;
                case 0x45: //uzivatelsky popis 4

                    if (cs.UserValues[4] == null) cs.UserValues[4] = new UserValue("","");
                        tmp = ((UserValue)cs.UserValues[4]).Name;
                        tmp+=enc.GetString(new Byte[] { znak });
                        ((UserValue)cs.UserValues[4]).Name=tmp;
                        break;
                case 0x46: //uzivatelske udaje 4
                    if (cs.UserValues[4] == null) cs.UserValues[4] = new UserValue("","");
                    tmp = ((UserValue)cs.UserValues[4]).Value;
                    tmp+=enc.GetString(new Byte[] { znak });
                    ((UserValue)cs.UserValues[4]).Value=tmp;
                        break;
                case 0x47: //uzivatelsky popis 5

                    if (cs.UserValues[5] == null) cs.UserValues[5] = new UserValue("","");
                        tmp = ((UserValue)cs.UserValues[5]).Name;
                        tmp+=enc.GetString(new Byte[] { znak });
                        ((UserValue)cs.UserValues[5]).Name=tmp;
                        break;
                case 0x48: //uzivatelske udaje 5
                    if (cs.UserValues[5] == null) cs.UserValues[5] = new UserValue("","");
                    tmp = ((UserValue)cs.UserValues[5]).Value;
                    tmp+=enc.GetString(new Byte[] { znak });
                    ((UserValue)cs.UserValues[5]).Value=tmp;
                        break;
                case 0x49: //uzivatelsky popis 6

                    if (cs.UserValues[6] == null) cs.UserValues[6] = new UserValue("","");
                        tmp = ((UserValue)cs.UserValues[6]).Name;
                        tmp+=enc.GetString(new Byte[] { znak });
                        ((UserValue)cs.UserValues[6]).Name=tmp;
                        break;
                case 0x4a: //uzivatelske udaje 6
                    if (cs.UserValues[6] == null) cs.UserValues[6] = new UserValue("","");
                    tmp = ((UserValue)cs.UserValues[6]).Value;
                    tmp+=enc.GetString(new Byte[] { znak });
                    ((UserValue)cs.UserValues[6]).Value=tmp;
                        break;
                case 0x4b: //uzivatelsky popis 7

                    if (cs.UserValues[7] == null) cs.UserValues[7] = new UserValue("","");
                        tmp = ((UserValue)cs.UserValues[7]).Name;
                        tmp+=enc.GetString(new Byte[] { znak });
                        ((UserValue)cs.UserValues[7]).Name=tmp;
                        break;
                case 0x4c: //uzivatelske udaje 7
                    if (cs.UserValues[7] == null) cs.UserValues[7] = new UserValue("","");
                    tmp = ((UserValue)cs.UserValues[7]).Value;
                    tmp+=enc.GetString(new Byte[] { znak });
                    ((UserValue)cs.UserValues[7]).Value=tmp;
                        break;
                case 0x4d: //uzivatelsky popis 8

                    if (cs.UserValues[8] == null) cs.UserValues[8] = new UserValue("","");
                        tmp = ((UserValue)cs.UserValues[8]).Name;
                        tmp+=enc.GetString(new Byte[] { znak });
                        ((UserValue)cs.UserValues[8]).Name=tmp;
                        break;
                case 0x4e: //uzivatelske udaje 8
                    if (cs.UserValues[8] == null) cs.UserValues[8] = new UserValue("","");
                    tmp = ((UserValue)cs.UserValues[8]).Value;
                    tmp+=enc.GetString(new Byte[] { znak });
                    ((UserValue)cs.UserValues[8]).Value=tmp;
                    break;
            }

		}

        /// <summary>
        /// Same scheme for places: 0x20 is the name and 0x21 the note. User value slots 0 to 4
        /// follow, with the name at 0x22 + 2n and the value at 0x23 + 2n, each created on first
        /// use. Example: 0x29 appends to the value of slot 3.
        /// </summary>
        private void addToPlace(ref Place pl, Byte type, Byte znak) {
            Encoding enc = Encoding.GetEncoding(1250);
            String tmp;
            tmp = enc.GetString(new Byte[] { znak });

            switch(type) {
				case 0x20 : //Nazev
					pl.Name += tmp;
                    break;
				case 0x21 : //poznamka
					pl.Note += tmp;
					break;
				case 0x22 : //uzivatelsky popis 0

                    if (pl.UserValues[0] == null) pl.UserValues[0] = new UserValue("","");
                        tmp = ((UserValue)pl.UserValues[0]).Name+ enc.GetString(new Byte[] { znak });
					    ((UserValue)pl.UserValues[0]).Name=tmp;
						break;
				case 0x23 : //uzivatelske udaje 0
                    if (pl.UserValues[0] == null) pl.UserValues[0] = new UserValue("","");
                    tmp = ((UserValue)pl.UserValues[0]).Value+ enc.GetString(new Byte[] { znak });
                    ((UserValue)pl.UserValues[0]).Value=tmp;
						break;
				case 0x24 : //uzivatelsky popis 1
                        if (pl.UserValues[1] == null) pl.UserValues[1] = new UserValue("","");
					        tmp = ((UserValue)pl.UserValues[1]).Name + enc.GetString(new Byte[] { znak });
					        ((UserValue)pl.UserValues[1]).Name=tmp;
						break;
				case 0x25 : //uzivatelske udaje 1
                    if (pl.UserValues[1] == null) pl.UserValues[1] = new UserValue("","");
                    tmp = ((UserValue)pl.UserValues[1]).Value +enc.GetString(new Byte[] { znak });
                    ((UserValue)pl.UserValues[1]).Value=tmp;
						break;
				case 0x26 : //uzivatelsky popis 2
                        if (pl.UserValues[2] == null) pl.UserValues[2] = new UserValue("","");
					        tmp = ((UserValue)pl.UserValues[2]).Name + enc.GetString(new Byte[] { znak });
					        ((UserValue)pl.UserValues[2]).Name=tmp;
						break;
				case 0x27 : //uzivatelske udaje 2
                    if (pl.UserValues[2] == null) pl.UserValues[2] = new UserValue("","");
                    tmp = ((UserValue)pl.UserValues[2]).Value + enc.GetString(new Byte[] { znak });
                    ((UserValue)pl.UserValues[2]).Value=tmp;
						break;
				case 0x28 : //uzivatelsky popis 3
                        if (pl.UserValues[3] == null) pl.UserValues[3] = new UserValue("","");
					        tmp = ((UserValue)pl.UserValues[3]).Name + enc.GetString(new Byte[] { znak });
					        ((UserValue)pl.UserValues[3]).Name=tmp;
						break;
				case 0x29 : //uzivatelske udaje 3
                    if (pl.UserValues[3] == null) pl.UserValues[3] = new UserValue("","");
                    tmp = ((UserValue)pl.UserValues[3]).Value + enc.GetString(new Byte[] { znak });
                    ((UserValue)pl.UserValues[3]).Value=tmp;
						break;
				case 0x2a : //uzivatelsky popis 4
                        if (pl.UserValues[4] == null) pl.UserValues[4] = new UserValue("","");
					        tmp = ((UserValue)pl.UserValues[4]).Name + enc.GetString(new Byte[] { znak });
					        ((UserValue)pl.UserValues[4]).Name=tmp;
						break;
				case 0x2b : //uzivatelske udaje 4
                    if (pl.UserValues[4] == null) pl.UserValues[4] = new UserValue("","");
                    tmp = ((UserValue)pl.UserValues[4]).Value + enc.GetString(new Byte[] { znak });
                    ((UserValue)pl.UserValues[4]).Value=tmp;
						break;
				default :
					break;
            }
        }



        /// <summary>
        /// Handles one data byte of the field whose code is type. It returns true when that field
        /// is complete, which tells decodeEquipment that the next byte is a field code. Text fields
        /// end on a zero byte, codes 0x5a, 0x5c and 0x5d are one byte long, and the date and
        /// measurement fields collect their bytes in tbyte. buffPos lets the measurement case look
        /// one byte ahead.
        /// </summary>
        private Boolean addToEquipment(ref Equipment eq, ref Measurement ms, Byte type, Byte znak,int buffPos) {

            Encoding enc = Encoding.GetEncoding(1250);
            String tmp;
            tmp = enc.GetString(new Byte[] { znak } );

            Boolean ret = false;
            float flnum;
            int year, day, month, hour, minute, second;
            string datestr;
            MeasuredValue value;
            switch (type){
                case 0x50: //ID
                    // The zero terminator ends a text field without being appended.
                    if (znak == 0 ) return true;
                    eq.Id+=tmp;
                    break;
                case 0x51 : //nazev
                    if (znak == 0 ) return true;
                    eq.Name+=tmp;
                    break;
                case 0x52 : //vyrobni
                    if (znak == 0 ) return true;
                    eq.SerialNumber+=tmp;
                    break;
                case 0x53 : //inventarni
                    if (znak == 0 ) return true;
                    eq.InvertoryNumber+=tmp;
                    break;
                case 0x54 : //kategorie
                    if (znak == 0 ) return true;
                    eq.Category+=tmp;
                    break;
                case 0x55 : //trida
                    if (znak == 0 ) return true;
                    eq.EquipmentClass+=tmp;
                    break;
                case 0x56 : //stupen vnejsiho vlivu
                    if (znak == 0 ) return true;
                    eq.ProtectionClass+=tmp;
                    break;
                case 0x57 : //skupina
                    if (znak == 0 ) return true;
                    eq.Group+=tmp;
                    break;
                case 0x58 : //delka napojovaciho kabelu
                    // The cord length arrives as text. Its characters, including the terminating
                    // zero, collect in tbyte and are parsed as a float when the zero arrives,
                    // leaving 0 if parsing fails.
                    appendTbyte(znak);
                    if (znak == 0 ) {
                        
                        flnum=0;
                        float.TryParse(enc.GetString(tbyte,1,(int)tbyte[0]),out flnum);
                        eq.CordLength = flnum;
                        // Resetting the count frees tbyte for the next multi-byte field.
                        tbyte[0]=0;
                        return true;
                    }
                    break;
                case 0x59 : //zpusob pripojeni
                    if (znak == 0 ) return true;
                    eq.ConnectionMethod+=tmp;
                    break;
                case 0x5a : //lhuta revize
                    // The revision interval is the raw byte value, 0 to 255.
                    eq.RevisionInterval = znak;
                    ret=true;
                    break;
                case 0x5b : //datum posledni revize
                    // Four bytes collect in tbyte[1..4] and are read as one little-endian 32-bit
                    // word. Bits 0-5 hold seconds, 6-11 minutes, 12-16 hours, 17-21 the day, 22-25
                    // the month and 26-31 the years after 2000. Example: the bytes 87 4A 5B 62
                    // give second 7, minute 42, hour 20, day 13, month 9 and year offset 24.
                    appendTbyte(znak);
                    if (tbyte[0]>=4) { 
                        year = (tbyte[4] >> 2) + 2000;
                        month = ((tbyte[4] & 3) << 2) + (tbyte[3] >> 6);
                        day = (tbyte[3] & 0x3e) >> 1;
                        hour = ((tbyte[3] & 1) << 4) + ((tbyte[2] & 0xf0) >> 4);
                        minute = ((tbyte[2] & 0xf) << 2) + (tbyte[1] >> 6);
                        second = (tbyte[1] & 0x3f);
                        // Out-of-range parts are replaced, month and day by 1 and time parts by 0.
                        // If DateTime.Parse still fails, for example on day 31 in a 30-day month
                        // or in a culture that reads the order differently, the date becomes
                        // MinValue and the measurement is not attached.
                        if ((month > 12) || (month == 0)) month = 1;
                        if ((day > 31) || (day == 0)) day = 1;
                        if (hour > 23) hour = 0;
                        if (minute > 59) minute = 0;
                        if (second > 59) second = 0;

                        datestr = string.Format("{0}.{1}.{2} {3}:{4}:{5}",day,month,year,hour,minute,second);
                        tbyte[0] = 0;

                        try { ms.Date = DateTime.Parse(datestr); }
                        catch { ms.Date = DateTime.MinValue; }
                        ret = true;
                    }
                    break;
                case 0x5c : //inspektor
                // The byte is the inspector's index in the inspector block. A missing key makes
                // the dictionary indexer throw, which leaves the measurement without an inspector.
                if (inspectors.Count == 0)
                    ms.Inspector=null;
                else
                {
                    try { ms.Inspector = inspectors[znak]; }
                    catch (Exception) { ms.Inspector = null; }
                }
                    ret = true;
                    break;
                case 0x5d : //priznaky 
                    // Bit 0x80 sets UseAsWizard and bit 0x02 sets the measurement status; other
                    // bits are ignored. Example: 0x82 sets both.
                    eq.UseAsWizard=((znak&0x80) == 0x80)?true:false;
                    ms.Status=((znak&0x02) == 0x02)?true:false;
                    ret=true;
                    break;
                case 0x5e : //poznamka
                    if (znak == 0 ) return true;
                    eq.Note+=tmp;
                    break;
                case 0x60: //uzivatelsky popis 0
                    if (znak == 0 ) return true;
                    // User value slots 0 to 7 use names at 0x60 + 2n and values at 0x61 + 2n.
                    // Unlike addToCustomer, nothing creates the slots here, so each eq.UserValues
                    // slot must already hold a UserValue.
                    tmp = ((UserValue)eq.UserValues[0]).Name + tmp;
                    ((UserValue)eq.UserValues[0]).Name=tmp;
                    break;
                case 0x61: //uzivatelske udaje 0
                    if (znak == 0 ) return true;
                    tmp = ((UserValue)eq.UserValues[0]).Value + tmp;
                    ((UserValue)eq.UserValues[0]).Value=tmp;
                    break;
                case 0x62: //uzivatelsky popis 1
                    if (znak == 0 ) return true;
                    tmp = ((UserValue)eq.UserValues[1]).Name + tmp;
                    ((UserValue)eq.UserValues[1]).Name=tmp;
                    break;
                case 0x63: //uzivatelske udaje 1
                    if (znak == 0 ) return true;
                    tmp = ((UserValue)eq.UserValues[1]).Value + tmp;
                    ((UserValue)eq.UserValues[1]).Value=tmp;
                    break;
                case 0x64: //uzivatelsky popis 2
                    if (znak == 0 ) return true;
                    tmp = ((UserValue)eq.UserValues[2]).Name + tmp;
                    ((UserValue)eq.UserValues[2]).Name=tmp;
                    break;
                case 0x65: //uzivatelske udaje 2
                    if (znak == 0 ) return true;
                    tmp = ((UserValue)eq.UserValues[2]).Value + tmp;
                    ((UserValue)eq.UserValues[2]).Value=tmp;
                    break;
                case 0x66: //uzivatelsky popis 3
                    if (znak == 0 ) return true;
                    tmp = ((UserValue)eq.UserValues[3]).Name + tmp;
                    ((UserValue)eq.UserValues[3]).Name=tmp;
                    break;
                case 0x67: //uzivatelske udaje 3
                    if (znak == 0 ) return true;
                    tmp = ((UserValue)eq.UserValues[3]).Value + tmp;
                    ((UserValue)eq.UserValues[3]).Value=tmp;
                    break;
                case 0x68: //uzivatelsky popis 4
                    if (znak == 0 ) return true;
                    tmp = ((UserValue)eq.UserValues[4]).Name + tmp;
                    ((UserValue)eq.UserValues[4]).Name=tmp;
                    break;
                case 0x69: //uzivatelske udaje 4
                    if (znak == 0 ) return true;
                    tmp = ((UserValue)eq.UserValues[4]).Value + tmp;
                    ((UserValue)eq.UserValues[4]).Value=tmp;
                    break;
                case 0x6a: //uzivatelsky popis 5
                    if (znak == 0 ) return true;
                    tmp = ((UserValue)eq.UserValues[5]).Name + tmp;
                    ((UserValue)eq.UserValues[5]).Name=tmp;
                    break;
                case 0x6b: //uzivatelske udaje 5
                    if (znak == 0 ) return true;
                    tmp = ((UserValue)eq.UserValues[5]).Value + tmp;
                    ((UserValue)eq.UserValues[5]).Value=tmp;
                    break;
                case 0x6c: //uzivatelsky popis 6
                    if (znak == 0 ) return true;
                    tmp = ((UserValue)eq.UserValues[6]).Name + tmp;
                    ((UserValue)eq.UserValues[6]).Name=tmp;
                    break;
                case 0x6d: //uzivatelske udaje 6
                    if (znak == 0 ) return true;
                    tmp = ((UserValue)eq.UserValues[6]).Value + tmp;
                    ((UserValue)eq.UserValues[6]).Value=tmp;
                    break;
                case 0x6e: //uzivatelsky popis 7
                    if (znak == 0 ) return true;
                    tmp = ((UserValue)eq.UserValues[7]).Name + tmp;
                    ((UserValue)eq.UserValues[7]).Name=tmp;
                    break;
                case 0x6f: //uzivatelske udaje 7
                    if (znak == 0 ) return true;
                    tmp = ((UserValue)eq.UserValues[7]).Value + tmp;
                    ((UserValue)eq.UserValues[7]).Value=tmp;
                    break;


			    case 0x5f : //mereni
                    // A measurement record starts with a type byte of at least 0x81 while tbyte is
                    // empty. The type goes to tbyte[1] and indexes 2 to 10 are zero-filled, so
                    // data bytes start at index 11. Records starting with a lower byte are text
                    // records whose name collects from index 1.
                    if ((tbyte[0] == 0) && (znak >= 0x81))  { // nove mereni
					    tbyte[0]++;    // Inkrementace citace
					    tbyte[(int)tbyte[0]]=znak;  
                        while(tbyte[0]<10){
						    tbyte[0]++;
						    tbyte[(int)tbyte[0]]=0;
					    }
                    } else {
                        // Status records (type 0xb0 or 0xb1) have a short form: one data byte
                        // followed directly by an equipment field code in 0x51..0x6f or by 0xF4.
                        // decodePRZK decodes that byte at once; otherwise the record continues in
                        // the full form below.
                        if ((tbyte[1] == 0xb0) || (tbyte[1] == 0xb1))
                        {
						    if (((buffer[buffPos + 1] >= 0x51) && (buffer[buffPos + 1] <= 0x6f)) || (buffer[buffPos + 1] == 0xF4))
						    {
							    if (tbyte[0] == 10)
                                {
							        decodePRZK(ref ms,tbyte[1],znak);
							        tbyte[0] = 0;
							        return true;
    								
							    }
						    }
                        }
					    
                        appendTbyte(znak);    // Inkrementace citace
                        // A zero byte pads the current segment to its fixed end. A name stopping
                        // inside 1..9 is padded to 10, a zero at index 16 becomes a space byte,
                        // and zeros inside 17..19 pad to 19. Example: a three-character text name
                        // plus its zero fills to count 10, so the value bytes again start at 11.
                        if (znak == 0) {
						    if ((tbyte[0] >= 1) && (tbyte[0] <= 9)) { // zbyle velicina
							    while(tbyte[0]<10){
								    tbyte[0]++;
								    tbyte[(int)tbyte[0]]=0;
							    }
						    } else if (tbyte[0] == 16) { // presne mereni vzduchotechnika
								    tbyte[(int)tbyte[0]]=0x20;	    
						    } else if ((tbyte[0] > 16) && (tbyte[0] <= 19)) { // zbyle velicina v rozmezi
							    while(tbyte[0]<19){
								    tbyte[0]++;
								    tbyte[(int)tbyte[0]]=0;
							    }
						    }
                        }
                        

					    // dekodovani zapsani mereni do seznamu
					    if (tbyte[0] >= 27) {		// zapsani hodnot do seznamu 
						    value = null;
						    if ((tbyte[1] == 0xb0) || (tbyte[1] == 0xb1))
                            {
                                // Full-form status records take their status from the flag byte at
                                // index 15.
                                decodePRZK_old(ref ms,tbyte[1],tbyte[15]);
                            }
                            else if (tbyte[1] > 0x80)
                            {
                                // Other records whose type byte is 0x81 or more map to a known
                                // measured value type; all remaining records go through
                                // makeMeasValText.
                                value = makeMeasValStandard(tbyte,tbyte[1]);
                            }
                            else
                            {
                                value = makeMeasValText(tbyte);
                            }

                            // A null value (an unknown type, or any text record) adds nothing. The
                            // count is reset either way, so the next record starts clean.
                            if (value != null) ms.AddValue(value);
						    tbyte[0]=0;
                            ret = true;
					    }
				    }
				    break;
            }
		    return ret;
	    }

        /// <summary>
        /// Short-form status: the byte itself is the status code handed to MeasurementStatus, with
        /// 0xb0 setting InspectionStatus and 0xb1 TestOperationStatus.
        /// </summary>
        private void decodePRZK(ref Measurement ms, byte type, byte znak)
        {
            switch (type)
            {
                case 0xb0:
                    ms.InspectionStatus=new MeasurementStatus((int)znak);
                    break;
                case 0xb1:
                    ms.TestOperationStatus=new MeasurementStatus((int)znak);
                    break;

            }
        }

        /// <summary>
        /// Full-form status: decodeMeasStatus reduces the flag byte to 0, 1 or 2 before it becomes
        /// a MeasurementStatus.
        /// </summary>
        private void decodePRZK_old(ref Measurement ms, byte type, byte znak)
        {
            switch (type) 
            {
                case 0xb0 :
                    ms.InspectionStatus=new MeasurementStatus(decodeMeasStatus(znak));
                    break;
                case 0xb1 :
                    ms.TestOperationStatus=new MeasurementStatus(decodeMeasStatus(znak));
                    break;

            }
        }

        /// <summary>
        /// Bit 0x10 gives 1 and takes precedence; otherwise bit 0x20 gives 2; otherwise the result
        /// is 0. Example: 0x30 gives 1, 0x20 gives 2 and 0x0F gives 0.
        /// </summary>
        private int decodeMeasStatus(byte b) {
            int stat = 0 ;
            if ( (b & 0x10) == 0x10 )                // D5 = 1
                stat = 1 ;     // NOT OK
            else if ( (b & 0x20) == 0x20)            // D5 = 0, D4 =1
                stat = 2 ;  // NOT OK

            return stat ;
        }

        // nalezene hodnoty do databaze
        private MeasuredValue makeMeasValStandard(byte[] b, byte type) {


            // Builds a value from a complete 27-byte record. Bytes 11-14 are the float value,
            // 20-23 the lower limit and 24-27 the upper limit, each read through a Union. A record
            // whose type byte has no matching measured value type returns null.
            MeasuredValueType valueType = getMeasValType(type);
            if (valueType == null) return null;

            Union _out;
            _out.fl = 0;


            _out.b0 = b[11];
            _out.b1 = b[12];
            _out.b2 = b[13];
            _out.b3 = b[14];

            byte pz = b[15];

            Encoding enc = Encoding.GetEncoding(1250);

            enc.GetString(new Byte[] {b[16],b[17],b[18],b[19]});

	        Union _min;
            _min.fl = 0;
            _min.b0 = b[20];			     //nadefinovani prekrytych pametovych mist stejnou promennou pro dolni a horni hranice
            _min.b1 = b[21];
            _min.b2 = b[22];
            _min.b3 = b[23];

	        Union _max;
            _max.fl = 0;
            _max.b0 = b[24];
            _max.b1 = b[25];
            _max.b2 = b[26];
            _max.b3 = b[27];

            String pred = "";
            // The flag byte can replace the value with a fixed bound and a prefix. The checks are
            // not exclusive and later ones win. Example: pz = 0x0D matches 0x09 (1.999), then 0x08
            // (2), then 0x05 in the chain, so the value ends as 10 with prefix " > ". pz = 0x06
            // gives 2 for type 0x82 and 20 otherwise.
            if ((pz&0x09) == 0x09) {
                _out.fl = 1.999f;
                pred = " > ";
            }
            if ((pz&0x08) == 0x08) {
                _out.fl = 2f;
                pred = " > ";
            }
            if ((pz&0x07) == 0x07) {
                _out.fl = 100f;
                pred = " < ";
            }else if ((pz&0x06) == 0x06) {
                _out.fl = type==0x82?2f:20f;
                pred = " > ";
            }else if ((pz&0x05) == 0x05) {
                _out.fl = 10f;
                pred = " > ";
            }else if ((pz&0x04) == 0x04) {
                _out.fl = 100f;
                pred = " > ";
            }

            
            MeasuredValue value = MeasurementDao.CreateValue(valueType.Key, _out.fl);
            // Measured is false only when the decoded float is exactly -100000.
            value.Measured = _out.fl != -100000f;

            value.Prefix = pred;
            value.LowerLimit = _min.fl;
            value.UpperLimit = _max.fl;
            
            return value;

        }

        /// <summary>
        /// Reads the same record layout as makeMeasValStandard into locals, then returns null, so
        /// text records add no value to the measurement.
        /// </summary>
        private MeasuredValue makeMeasValText(byte[] b)
        {
            
            Encoding enc = Encoding.GetEncoding(1250);
            enc.GetString(new Byte[] { b[1], b[2], b[3], b[4], b[5], b[6], b[7], b[8], b[9] });

            Union _out;
            _out.fl = 0;


            _out.b0 = b[11];
            _out.b1 = b[12];
            _out.b2 = b[13];
            _out.b3 = b[14];

            Byte pz = b[15];


            enc.GetString(new Byte[] { b[16], b[17], b[18], b[19] });

            Union _max;
            _max.b0 = b[20];			     //nadefinovani prekrytych pametovych mist stejnou promennou pro dolni a horni hranice
            _max.b1 = b[21];
            _max.b2 = b[22];
            _max.b3 = b[23];

            Union _min;
            _min.b0 = b[24];
            _min.b1 = b[25];
            _min.b2 = b[26];
            _min.b3 = b[27];


            if ((pz & 0x04) == 4) _out.fl = 100f;
            else if ((pz & 0x05) == 5) _out.fl = 10f;
            else if ((pz & 0x06) == 6) _out.fl = 20f;
            else if ((pz & 0x07) == 7) _out.fl = 100f;


            MeasuredValue value = null;
            return value;
        }

        // Added for BrabeTro 2.4 UploadBinda
        public List<MeasuringInstrument> GetMeasuringInstruments()
        {
            // Returns a new one-element list holding mInst: the last instrument stored by
            // decodeMeasDev, or the empty one created with this object if none was stored.
            return new List<MeasuringInstrument>{ mInst };
        }

        /// <summary>
        /// inspectors is null until DecodeData has run, so call this afterwards. The result holds
        /// only the stored inspectors, which excludes those without a license number.
        /// </summary>
        public List<EngineeringInspector> GetEngineeringInspectors()
        {
            List<EngineeringInspector> enginers = new List<EngineeringInspector>();
            foreach(KeyValuePair<byte, EngineeringInspector> kvp in inspectors){
                enginers.Add(kvp.Value);
            }
            return enginers;
        }

        /// <summary>
        /// Returns the customers list itself. Equipment that could not be placed goes into a new
        /// place inside a new customer named UnplacedEquipments, added at the end. Each call adds
        /// that customer again, and the duplicate check gives later copies the --001, --002
        /// suffixes.
        /// </summary>
        public IList GetCustomers()
        {
            #region BRABETRO 2,4 CustomerImport
            if (unplacedEquipments.Count > 0)
            {
                Place pl = new Place("UnplacedEquipments");
                foreach (Equipment eq in unplacedEquipments)
                {
                    // This call is not wrapped like SafeAddEquipments, so a refusal here
                    // propagates to the caller.
                    pl.AddEquipment(eq);
                }

                Customer c = new Customer("UnplacedEquipments");
                c.AddPlace(pl);

                search_text = c.Id;

                if (customer_list.Exists(SearchList) == false)
                {
                    customer_list.Add(c.Id.ToLower());
                    customers.Add(c);
                }
		        else{
			        string tmp;
			        int n;
                    tmp = c.Id;
                    n = 1;
                    c.Id = String.Format("{0}--{1}", tmp, n.ToString("000"));
                    search_text = c.Id;
                    while (customer_list.Exists(SearchList)){
                        n++;
                        c.Id = String.Format("{0}--{1}", tmp, n.ToString("000"));
                        search_text = c.Id;
                    }
                    customer_list.Add(c.Id.ToLower());
                    customers.Add(c);
		        }

            }
            #endregion

            return customers;
        }



        public void SetDefaultTemplate(EquipmentTemplate dt)
        {
            this.defaultTemplate = dt;
        }
        
        public List<Measurement> GetMeasurements()
        {
            // Returns the list object itself. DecodeData never clears it, so repeated decodes on
            // one instance keep appending to it.
            return measurements;
        }
	}
}
