/*
 * Keeps a chosen subset of revision tables in a private DataSet and moves it to and from one file
 * on disk. Saving writes each table as XML with its schema, appends all of them into one transport
 * file with a "[|size|name|]" frame before each, compresses that with SevenZip.LzmaAlone, then
 * puts a header of Znacka and an HMACSHA1 of the compressed body in front. Opening reverses each
 * step: it checks the header and hash, strips them, decompresses, splits the frames back into XML
 * files and reads them into the DataSet. SelectData fills the DataSet from live tables by
 * following customer IDs through the related tables, and Fill copies rows back out. The
 * constructor must run first, because it builds the table list, the DataSet and Znacka that every
 * later step uses.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Collections;
using System.Text;
using System.Data;

namespace BrabeTro
{
	/// <summary>
	/// Zdroj dat v XML
	/// </summary>
	public class XmlRevizeDataSource : RevizeDataSource, IRevizeDataRead
    {
        /// <summary>
        /// System temp folder, set again at the start of each open or save; RozdelFile writes the
        /// split files here and openFromZip reads them from here.
        /// </summary>
        private string _temp;
        private DataSet _ds;
        /// <summary>
        /// Header string "BrabeTro." plus the schema hash as text plus the 10-character verze;
        /// RestoreFile reads exactly this many bytes and compares them with it.
        /// </summary>
        private String Znacka;
        /// <summary>
        /// Text listing table names, column names and column types; it feeds the hash in Znacka, so
        /// changing a table or a column type changes Znacka and files saved before the change fail
        /// the version check.
        /// </summary>
        private String schema;
        private String verze;
        /// <summary>
        /// Key for every HMACSHA1 in this class; saving and opening must use the same key, or the
        /// header and body hash will not match.
        /// </summary>
        private byte[] sha1Key = { 0x00, 0x00, 0x00, 0x00 };
        
        public event System.EventHandler Progress;
        
        /// <summary>
        /// Znacka and the hashes are turned into strings and back through this encoding; it writes
        /// one byte per character, so Znacka.Length is also its length in bytes.
        /// </summary>
        private Encoding enc = Encoding.ASCII;
        /// <summary>
        /// Vytvored nove XML databaze
        /// </summary>
		public XmlRevizeDataSource (DataTableCollection tables, string _verze)
		{
            // The DataSet must exist before getTables, which adds a table to it for each name.
            _ds = new DataSet();
            getTables(tables);
            // verze is forced to exactly 10 characters: "1.2" gets seven spaces added, and a
            // 12-character value keeps only its first 10.
            if (_verze.Length<10)
            {
                verze = _verze.PadRight(10);
            }
            else
            {
                verze = _verze.Substring(0,10);
            }
            HMACSHA1 sha1 = new HMACSHA1(sha1Key);
            // HMACSHA1 gives 20 bytes, so with one character per byte Znacka is 9 + 20 + 10 = 39
            // characters long.
            byte[] hash = sha1.ComputeHash(enc.GetBytes(schema));
            Znacka = "BrabeTro." + enc.GetString(hash) + verze;
            sha1.Clear();
        }

        /// <summary>
        /// Raises Progress with this object as sender, and only when a handler is attached; it runs
        /// once after each finished step of open, save or select.
        /// </summary>
        protected virtual void OnProgress(EventArgs e)
        {
            if (Progress != null)
            {
                Progress(this, e);
            }
        }

        /// <summary>
        /// Nacte strukturu tabulek
        /// </summary>
        private void getTables(DataTableCollection tables)
        {
            // Resets schema and tableList; it is called only from the constructor, on a new
            // DataSet.
            schema = "";
            tableList.Clear();
            foreach (DataTable tbl in tables)
            {
                // The table named BUFER is left out of the schema, the table list and the DataSet.
                if (tbl.TableName != "BUFER")
                {
                    schema += tbl.TableName + "[";
                    foreach (DataColumn col in tbl.Columns)
                    {
                        // For example, a table A with one Int32 column id adds
                        // "A[id(System.Int32)]\n".
                        schema += col.ColumnName + "(" + col.DataType.ToString() + ")";
                    }
                    schema += "]\n";

                    tableList.Add(tbl.TableName);
                    // Adds an empty table that has only a name; its columns come later from Merge
                    // or from the schema that ReadXml reads.
                    _ds.Tables.Add(tbl.TableName);
                }
            }
        }
        /// <summary>
        /// Nacte data ze souboru
        /// </summary>
        public void OpenFromFile(String file)
        {
            // dbFile is set before opening, so it holds this path even if the open then throws.
            dbFile = file;
            openFromZip(dbFile);
        }

        private void openFromZip(string zipFile)
        {
            if (!File.Exists(zipFile))
            {
                throw new FileNotFoundException("Soubor neexesistuje!");
            }
            // The temp file names are fixed, so only one open or save at a time should use the
            // same temp folder.
            _temp = Path.GetTempPath();
            String temp = _temp + "$revize.s1";
            String temp2 = _temp + "$revize.s2";
            try
            {
                // Checks the header and hash and writes the compressed body, without the header,
                // to temp.
                RestoreFile(zipFile, temp);
                try
                {
                    // A failure here is wrapped with the message "Soubor nelze rozbalit" and keeps
                    // the original exception as its inner exception.
                    new SevenZip.LzmaAlone().rozbal(temp, temp2);
                }
                catch (Exception exc) { throw new Exception("Soubor nelze rozbalit", exc); }
                // Writes each framed part to its own file in _temp, named by the name in its
                // frame.
                RozdelFile(temp2);
            }
            catch (Exception exc) 
            {
                throw exc; 
            }
            finally
            {
                // The finally block deletes both intermediate files whether the steps above
                // succeed or throw.
                FileDelete(temp);
                FileDelete(temp2);
            }
            // Looks for each listed table under its lower-case name plus ".xml", the same name
            // that createFile put in the frame; if that file is missing, ReadXml throws.
            foreach (String tbl in tableList)
            {
                // Rows are cleared first, so opening replaces the data instead of adding to it.
                _ds.Tables[tbl].Rows.Clear();
                _ds.Tables[tbl].ReadXml(_temp + tbl.ToLower() + ".xml");
                FileDelete(_temp + tbl.ToLower() + ".xml");
                OnProgress(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Overi znacku a otisk souboru a obnovi data
        /// </summary>
        private void RestoreFile(String fln1, String fln2)
        {
            HMACSHA1 sha1 = new HMACSHA1(sha1Key);

            if (!File.Exists(fln1)) throw new FileNotFoundException();

            // The output file is created, and truncated, before any check; if a check fails,
            // openFromZip's finally deletes it.
            FileStream finp = new FileStream(fln1, FileMode.Open, FileAccess.Read);
            FileStream fout = new FileStream(fln2, FileMode.Create, FileAccess.Write);
            try
            {
                byte[] znacka = new byte[Znacka.Length];
                finp.Read(znacka, 0, Znacka.Length);
                String nactenaZnacka = enc.GetString(znacka);
                if (nactenaZnacka != Znacka)
                {
                    // The exception carries the marker read from the file, with the padding spaces
                    // trimmed.
                    throw new InvalidDBVersionException("Neodpovídá verze databáze", nactenaZnacka.Trim(' '));
                }

                // HashSize is given in bits (160), so the buffer holds 20 bytes.
                byte[] hash = new byte[sha1.HashSize / 8];
                finp.Read(hash, 0, hash.Length);
                // ComputeHash reads the stream to its end, so the start of the body is saved here
                // to go back to for the copy.
                long pozice = finp.Position;
                byte[] otisk = sha1.ComputeHash(finp);
                if (enc.GetString(otisk) != enc.GetString(hash))
                {
                    throw new Exception("Soubor nelze dekódovat");
                }

                int count;
                byte[] buffer = new byte[1024];
                // Goes back to the start of the body and copies everything after the header and
                // hash; the last pass writes zero bytes and ends the loop.
                finp.Position = pozice;
                do
                {
                    count = finp.Read(buffer, 0, 1024);
                    fout.Write(buffer, 0, count);
                } while (count > 0);
                fout.Flush();
            }
            finally
            {
                fout.Close();
                finp.Close();
                sha1.Clear();
            }
        }

        /// <summary>
        /// rozdeli transportni soubor na XML
        /// </summary>
        private Boolean RozdelFile(String fln)
        {
            // The input is a series of "[|" + decimal size + "|" + name + "|]" followed by exactly
            // size raw bytes; for example "[|5|a.xml|]hello" writes the 5 bytes "hello" to _temp +
            // "a.xml". Returns false on a frame it cannot use, true when it reaches the end.
            FileStream fstream = new FileStream(fln, FileMode.Open, FileAccess.Read);
            while (fstream.Position < fstream.Length)
            {
                // Skips any bytes up to and including the next '['.
                while ((fstream.ReadByte() != '[') && fstream.Position < fstream.Length)
                ;

                var velikost = "";
                var nazev = "";
                byte b = 0;
                // If the next byte is not '|', b stays 0 and the check below returns false.
                if (fstream.ReadByte() == '|')
                {
                    // Collects the size text up to the closing '|'; the name is then read the same
                    // way.
                    while ((b != '|') && fstream.Position < fstream.Length)
                    {
                        b = (byte)fstream.ReadByte();
                        if (b != '|') { velikost += (char)b; }
                    }
                    b = 0;
                    while ((b != '|') && fstream.Position < fstream.Length)
                    {
                        b = (byte)fstream.ReadByte();
                        if (b != '|') { nazev +=  (char)b; }
                    }

                }

                // b ends as '|' only when the name field was closed by '|' before the end of the
                // stream.
                if (b == '|')
                {
                    // A header not followed by ']' is passed over without copying, and the outer
                    // loop looks for the next '['.
                    if (fstream.ReadByte() == ']')
                    {
                        // One rejected name stops the whole split; files already written stay in
                        // _temp.
                        if (!JeNazevSouboru(nazev))
                        {
                            fstream.Dispose();
                            return false;
                        }
                        FileStream fnova = new FileStream(_temp + nazev,FileMode.Create, FileAccess.Write);
                        byte[] buffer = new byte[1024];
                        // Convert.ToInt64 throws FormatException if the size text is not a number;
                        // in openFromZip that exception passes to the caller.
                        long size = Convert.ToInt64(velikost);
                        while (size > 0)
                        {
                            int n;
                            // Full 1024-byte chunks are read while more than 1024 bytes remain,
                            // then the rest: a size of 2500 reads 1024, 1024 and 452.
                            if (size - 1024 > 0)
                            {
                                size -= 1024;
                                n = fstream.Read(buffer, 0, 1024);
                            }
                            else
                            {
                                n = fstream.Read(buffer, 0, (int)size);
                                size = 0;
                            }
                            fnova.Write(buffer, 0, n);
                        }
                        fnova.Flush();
                        fnova.Dispose();
                        OnProgress(EventArgs.Empty);
                    }
                }
                else
                {
                    fstream.Dispose();
                    return false;
                }
            }
            fstream.Dispose();
            return true;
        }

        /// <summary>
        /// Overi, ze nazev je pouze jmeno souboru bez cesty
        /// </summary>
        private static bool JeNazevSouboru(String nazev)
        {
            // Rejects null, empty and dots-only names such as "..".
            if (String.IsNullOrEmpty(nazev) || nazev.Trim('.').Length == 0) return false;
            // The invalid file-name characters include the directory separators.
            if (nazev.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) return false;
            // GetFileName returns the same string only when the name has no directory part.
            return nazev == Path.GetFileName(nazev);
        }
        /// <summary>
        /// Ulozi data do souboru
        /// </summary>
        public void SaveToFile(String fileName)
		{
            saveToZip(fileName);
		}

        /// <summary>
        /// Ulozi data do zip souboru
        /// </summary>
        private void saveToZip(string zipFile)
        {
            // s1 holds the transport file, s2 the compressed data, s3 the compressed data with the
            // header added.
            _temp = Path.GetTempPath();
            String temp = _temp + "$revize.s1";
            String temp2 ;
            temp2 = _temp + "$revize.s2";
            String temp3;
            temp3 = _temp + "$revize.s3";
            if (createFiles(temp))
            {
                new SevenZip.LzmaAlone().zabal(temp, temp2);
                ChangeFile(temp2, temp3);
                // The existing target is deleted first because File.Move does not overwrite a
                // file.
                if (File.Exists(zipFile)) { File.Delete(zipFile); }
                File.Move(temp3, zipFile);
                FileDelete(temp2);
            }
            // The transport file is deleted even when nothing was compressed.
            FileDelete(temp);
        }

        /// <summary>
        /// Vymaz dany soubor
        /// </summary>
        private void FileDelete(String file)
        {
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// vytvori transportni soubor pro jednotlive tabulky
        /// </summary>
        private bool createFiles(string fname)
        { 
            // first lets createFile delete an old transport file before the first table is
            // appended.
            bool first = true;
            bool ok = true;
            String fln="";
            foreach (String tbl in tableList)
            {
                fln = _temp + tbl.ToLower() + ".xml";
                // The schema is written with the data, so ReadXml can rebuild the columns when the
                // file is opened.
                _ds.Tables[tbl].WriteXml(fln,XmlWriteMode.WriteSchema);
                ok &= createFile(fln, fname,first);
                first = false;
                OnProgress(EventArgs.Empty);
            }
            return ok;
        }
        /// <summary>
        /// vytvori transportni soubor
        /// </summary>
        private bool createFile(String f1name, String f2name, Boolean first)
        {
            // Only the first call clears f2name; every later call appends to it.
            if (first && File.Exists(f2name)) File.Delete(f2name);
            FileInfo finfo = new FileInfo(f1name);

            FileStream finp = new FileStream(f1name, FileMode.Open, FileAccess.Read);

            // The frame holds the byte length and the lower-case file name: a 2500-byte
            // zakaznik.xml gives "[|2500|zakaznik.xml|]".
            string txt = "[|" + finp.Length.ToString() + "|" +finfo.Name.ToLower() + "|]";
            FileStream fedit = new FileStream(f2name, FileMode.Append, FileAccess.Write);
            fedit.Write(enc.GetBytes(txt), 0, enc.GetByteCount(txt));

            byte[] buffer = new byte[1024];
            long size = Convert.ToInt64(finp.Length);
            while (size > 0)
            {
                int n ;
                if (size - 1024 > 0)
                {
                    size -= 1024;
                    n = finp.Read(buffer, 0, 1024);
                }
                else
                {
                    n = finp.Read(buffer, 0, (int)size);
                    size = 0;
                }
                fedit.Write(buffer, 0, n);
            }
            fedit.Flush();
            fedit.Dispose();
            finp.Dispose();
            // The table's XML file is deleted once its bytes are in the transport file.
            FileDelete(f1name);
            return true;
        }

        /// <summary>
        /// Vlozi otisk souboru
        /// </summary>
        private bool ChangeFile(String fln1, String fln2)
        {
            HMACSHA1 sha1 = new HMACSHA1(sha1Key);
            
            if (!File.Exists(fln1)) return false ;

            FileStream finp = new FileStream(fln1, FileMode.Open, FileAccess.Read);
            FileStream fout = new FileStream(fln2, FileMode.Create, FileAccess.Write);

            // The hash covers the whole compressed file; the stream is then moved back to its
            // start for the copy.
            byte[] hash = sha1.ComputeHash(finp);
            finp.Position = 0;
            // The output is Znacka, then the 20 hash bytes, then the body, the same order in which
            // RestoreFile reads them.
            fout.Write(enc.GetBytes(Znacka), 0, enc.GetByteCount(Znacka));
            fout.Write(hash, 0, hash.Length);
            int count;
            byte[] buffer = new byte[1024];
            do
            {
                count = finp.Read(buffer, 0, 1024);
                fout.Write(buffer, 0, count);
            } while (count > 0);
            sha1.Clear();
            finp.Close();
            fout.Close();
            return true;
        }


        /// <summary>
        /// Provede vyber dat dle parametru
        /// </summary>
		public void SelectData(int[] zakArr, DataTableCollection tables)
		{
            #region [ Vymaz existujici data ]
            // Every listed table is emptied first, so a selection replaces the earlier one.
            foreach (String tbl in tableList)
			{
                _ds.Tables[tbl].Rows.Clear();
            }
			#endregion
			
			#region [ Zaloz promenne ]
			string s1, t1, d;
			ArrayList p1Arr = new ArrayList();
			ArrayList t1Arr = new ArrayList();
			ArrayList d1Arr = new ArrayList();
			#endregion

            //prevod pole int[] na pole string[]
            String[] zakStr = Array.ConvertAll<int, String>(zakArr, item => item.ToString());
			
			#region [ ZAKAZNIK ]
            DataView view = new DataView(tables["ZAKAZNIK"]);
			// With an empty zakArr no filter is set, so all customers and all STROM rows are
			// copied.
			if (zakArr.Length > 0)
			{
                // For example {3, 7} gives "zakID IN (3, 7)".
                view.RowFilter = "zakID IN (" + String.Join(", ", zakStr) + ")";
			}
            // Merge with preserveChanges false, then AcceptChanges, leaves the copied rows in the
            // Unchanged state.
            _ds.Tables["ZAKAZNIK"].Merge(view.ToTable(), false);
		    _ds.Tables["ZAKAZNIK"].AcceptChanges();
            view.Dispose();
            OnProgress(EventArgs.Empty);

			#endregion

			#region [ STROM ]
            view = new DataView(tables["STROM"]);
			if (zakArr.Length > 0)
			{
                view.RowFilter = "treeZakaznikID IN (" + String.Join(", ", zakStr) + ")";
			}
            _ds.Tables["STROM"].Merge(view.ToTable(),false);
			_ds.Tables["STROM"].AcceptChanges();
            view.Dispose();
            OnProgress(EventArgs.Empty);

			#endregion

			#region [ SPOTREBIC ]
            view = new DataView(tables["SPOTREBIC"]);
			// SPOTREBIC rows are picked by the STROM rows just copied, one filter for each tree.
			foreach(DataRow row in _ds.Tables["STROM"].Rows)
			{
                view.RowFilter = string.Format("spoStromID = {0}", row["treeID"]);
                _ds.Tables["SPOTREBIC"].Merge(view.ToTable(),false);
			}
			_ds.Tables["SPOTREBIC"].AcceptChanges();
            view.Dispose();
            OnProgress(EventArgs.Empty);

			#endregion
            // POSTUPY is copied whole through the source's DefaultView, with no customer filter.
            _ds.Tables["POSTUPY"].Merge(tables["POSTUPY"].DefaultView.ToTable());
            _ds.Tables["POSTUPY"].AcceptChanges();
			#region [ MERENI ]
            DataView vm = new DataView(tables["MERENI"]);
            DataView vh = new DataView(tables["HODNOTY"]);
			// For each appliance, copies its MERENI rows and the HODNOTY row named by
			// spoHodnotyID.
			foreach(DataRow row in _ds.Tables["SPOTREBIC"].Rows)
			{
                vm.RowFilter = string.Format("merSpotrebicID = {0}", row["spoID"]);
                _ds.Tables["MERENI"].Merge(vm.ToTable(),false);
                
                vh.RowFilter = string.Format("hodID = {0}", row["spoHodnotyID"]);
                _ds.Tables["HODNOTY"].Merge(vh.ToTable(),false);
            }
		    vm.Dispose();
            OnProgress(EventArgs.Empty);
			#endregion

			#region [ Pristroj, Dodavatel, Technik ]
			// Gathers distinct, non-empty serial, technician and supplier IDs from the copied
			// measurements, and copies the HODNOTY row for each measurement.
			foreach(DataRow row in _ds.Tables["MERENI"].Rows)
			{
				s1 = row["merSerno"].ToString();
				t1 = row["merTechnikID"].ToString();
				d = row["merDodavatelID"].ToString();
				if (s1 != "" && !p1Arr.Contains(s1))
				{
				    p1Arr.Add(s1);
				}
				if (t1 != "" && !t1Arr.Contains(t1))
				{
				    t1Arr.Add(t1);
				}
				if (d != "" && !d1Arr.Contains(d))
				{
				    d1Arr.Add(d);
				}

                vh.RowFilter = string.Format("hodID = {0}", row["merHodnotyID"]);
                _ds.Tables["HODNOTY"].Merge(vh.ToTable(), false);
            }
            vh.Dispose();
            OnProgress(EventArgs.Empty);


			// Each lookup runs only when it has IDs, so the filter never ends up as an empty "IN
			// ()".
			if (p1Arr.Count > 0)
			{
                view = new DataView(tables["PRISTROJ"]);
                view.RowFilter = "prisID IN (" + String.Join(", ", (String[])p1Arr.ToArray(typeof(String))) + ")";
                _ds.Tables["PRISTROJ"].Merge(view.ToTable(),false);
                view.Dispose();
			}
            OnProgress(EventArgs.Empty);

			if (t1Arr.Count > 0)
			{
                view = new DataView(tables["TECHNIK"]);
                view.RowFilter = "techID IN (" + String.Join(", ", (String[])t1Arr.ToArray(typeof(String))) + ")";
                _ds.Tables["TECHNIK"].Merge(view.ToTable(), false);
                view.Dispose();
			}
            OnProgress(EventArgs.Empty);

            if (d1Arr.Count > 0)
			{
                
                view = new DataView(tables["DODAVATEL"]);
                view.RowFilter = "dodID IN (" + String.Join(", ", (String[])d1Arr.ToArray(typeof(String))) + ")";
                _ds.Tables["DODAVATEL"].Merge(view.ToTable(), false);
                view.Dispose();
            }
            OnProgress(EventArgs.Empty);
			p1Arr=null;
			t1Arr=null ;
			d1Arr = null ;
			#endregion
        }
        /// <summary>
        /// Filnuje tabulky
        /// </summary>
        public int Fill(DataTableCollection dsTables)
        {
            // Returns the total number of rows copied across all listed tables.
            int count =0;
            foreach (String tableName in tableList)
            {
                count += Fill(dsTables,tableName);
            }
            return count;
        }
        /// <summary>
        /// Fillne tabulku v datasetu
        /// </summary>
        public int Fill(DataTable table)
        {
            // Target rows are replaced; ItemArray copies values by position, so the target's
            // columns must be in the same order as the stored table's.
            table.Rows.Clear();
            DataRow row2;
            foreach (DataRow row1 in _ds.Tables[table.TableName].Rows)
            {
                row2 = table.NewRow();
                row2.ItemArray = row1.ItemArray;
                table.Rows.Add(row2);
            }
            // AcceptChanges leaves the copied rows Unchanged, and the return value is the target's
            // row count.
            table.AcceptChanges();
            return table.Rows.Count;
        }
        /// <summary>
        /// Fillni tabulku v datasetu
        /// </summary>
        public int Fill(DataTableCollection dsTables, String tableName)
        {
            // Looks up the target table by name and copies into it from the stored table with the
            // same name.
            return Fill(dsTables[tableName]);
        }
    }
}
