/*
 * Wraps a SQL Server Compact database file for reading, writing, duplicate repair, and backup to
 * and restore from a versioned archive. The constructor opens the connection and fills the
 * inherited table list, which the collection-wide Fill, Update and Truncate methods then walk.
 * Backup prefixes a copy of the database file with a 10-character version header before handing it
 * to LzmaAlone. Restore reverses this, checking that header against the same version string first.
 * The write flag only gates Update and Truncate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BrabeTro;
using System.Data.SqlServerCe;
using System.Data;
using SevenZip;
using System.IO;

namespace BrabeTro
{
    public class SqlCeRevizeDataSource : RevizeDataSource, IRevizeDataRead, IRevizeDataUpdate
    {
        #region variaables
        private SqlCeConnection conn;
        private string _temp;
        #endregion;
        /// <summary>
        /// Always exactly 10 characters, so its ASCII bytes form the fixed 10-byte header that
        /// Backup writes and Restore reads back.
        /// </summary>
        private string verze;
        private bool canWrite;
        System.Text.Encoding enc = System.Text.Encoding.ASCII;

        #region constructor
        public SqlCeRevizeDataSource(string src,string ver,bool write)
        {
            dbFile = src;
            conn = new SqlCeConnection("Data Source = " + dbFile);
            canWrite = write;
            // Pads or cuts the version to 10 characters, e.g. "1.2" becomes "1.2" followed by
            // seven spaces.
            if(ver.Length < 10)
               verze = ver.PadRight(10, ' ');
            else
                verze = ver.Substring(0, 10);
            // Opens the connection as a side effect, so a new instance holds an open connection.
            getTables();
        }
        #endregion

        #region Tabulky
        /// <summary>
        /// Nacte seznam tabulek z databaze
        /// </summary>
        private void getTables()
        {
	        SqlCeCommand command = new SqlCeCommand("SELECT * FROM INFORMATION_SCHEMA.TABLES", conn);

	        this.Open();
	        this.tableList.Clear();
	        SqlCeDataReader sqlDdrReader = command.ExecuteReader();
	        while (sqlDdrReader.Read())
	        {
		        this.tableList.Add(sqlDdrReader["TABLE_NAME"].ToString());
	        }
	        sqlDdrReader.Close();
        }

        /// <summary>
        /// oprava ptotrebnych dat
        /// </summary>
        public void RepairData()
        {
            // Nacteni tabulky PRISTROJ
            System.Collections.ArrayList pridelano = new System.Collections.ArrayList();

            // Maps "prisTyp:prisSerNo" to the first prisID seen with that key; because rows come
            // in prisID order, the lowest ID is the one kept.
            Dictionary<string, int> seznam = new Dictionary<string, int>();
            SqlCeCommand command = new SqlCeCommand("SELECT * FROM [PRISTROJ] ORDER BY prisID", conn);

            this.Open();
            SqlCeDataReader sqlDdrReader = command.ExecuteReader();
            while (sqlDdrReader.Read())
            {
                string key=sqlDdrReader["prisTyp"].ToString() + ":" + sqlDdrReader["prisSerNo"];
                // For a later row with the same key, MERENI rows pointing at this row's prisID are
                // moved to the kept ID. For example, rows 3 and 7 both A:100 leave MERENI on 3 and
                // queue 7 for deletion.
                if (seznam.ContainsKey(key))
                { 
                    SqlCeCommand update=new SqlCeCommand("UPDATE [MERENI] SET merSerNo = @newSerNo WHERE merSerNo = @oldSerNo", conn);
                    update.Parameters.AddWithValue("@newSerNo", seznam[key]);
                    update.Parameters.AddWithValue("@oldSerNo", sqlDdrReader["prisID"]);
                    update.ExecuteNonQuery();
                    pridelano.Add(sqlDdrReader["prisID"].ToString());
                }
                else
                    seznam.Add(key,Convert.ToInt32(sqlDdrReader["prisID"]));
            }
            // Deletions wait until the reader is closed and reuse the same command with fresh
            // parameters.
            sqlDdrReader.Close();
            // Smazat pridelane
            foreach(string key in pridelano)
            {
                command.CommandText = "DELETE FROM [PRISTROJ] WHERE prisID = @prisID";
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@prisID", Convert.ToInt32(key));
                command.ExecuteNonQuery();
            }
        }
        #endregion

        #region Funkce
        /// <summary>
        /// Otevře spojení se SQL serverem
        /// </summary>
        public void Open()
        {
            try
            {
                // Repeated calls are harmless; a failed open surfaces as a general Exception
                // wrapping the SqlCeException.
                if (conn.State != ConnectionState.Open)
                    conn.Open();
            }
            catch (SqlCeException err)
            {
                throw new Exception("Couldn't connect to SqlCe server",err);
            }
        }

        /// <summary>
        /// Fills every table named in the database. The DataTableCollection indexer gives null for
        /// a name it lacks, and that null then fails in Fill(DataTable).
        /// </summary>
        public int Fill(DataTableCollection dsTables)
        {
            int result = 0;
            foreach (string name in tableList)
            {
                result += Fill(dsTables, name);
            }
            return result;
        }

        /// <summary>
        /// Nacte obsah tabulky table z databaze
        /// </summary>
        /// <param name="table">konkretni tabulka</param>
        /// <returns>pocet nactenych radku</returns>
        public int Fill(System.Data.DataTable table)
        {
            SqlCeDataAdapter DBAdapter = new SqlCeDataAdapter("select * from " + table.TableName, conn);
            Open();
            DBAdapter.Fill(table);
            // Counts all rows now in the table, including any it held before this fill, not only
            // those just loaded.
            return table.Rows.Count;
        }


        public int Fill(DataTableCollection dsTables, string tableName)
        {
            return Fill(dsTables[tableName]);
        }

        public int Update(DataTableCollection dsTables)
        {
            int res = 0;
            foreach (string name in tableList)
            {
                res += Update(dsTables, name);
            }
            return res;
        }

        public int Update(DataTableCollection dsTables, string tableName)
        {
            return Update(dsTables[tableName]);
        }

        public int Update(DataTable table)
        {
            // A read-only source writes nothing and reports 0 changed rows.
            if (!canWrite)
                return 0;
            SqlCeDataAdapter DBAdapter = new SqlCeDataAdapter("select * from " + table.TableName, conn);
            SqlCeCommandBuilder DBCmdBuilder = new SqlCeCommandBuilder();

            DBCmdBuilder.DataAdapter = DBAdapter;

            // The builder derives these commands from the SELECT's schema; update and delete
            // commands need a primary key on the table.
            DBAdapter.UpdateCommand = DBCmdBuilder.GetUpdateCommand();
            DBAdapter.InsertCommand = DBCmdBuilder.GetInsertCommand();
            DBAdapter.DeleteCommand = DBCmdBuilder.GetDeleteCommand();

            // Returns the number of rows the adapter changed.
            return DBAdapter.Update(table);
        }
        /// <summary>
        /// vymaze data z tabulek prostnictvim prikazu delete
        /// </summary>
        public void Truncate()
        {
            // A read-only source deletes nothing either.
            if (!canWrite)
                return;
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Connection = conn;
            Open();
            // Deletes rows table by table in the order INFORMATION_SCHEMA returned them.
            foreach (string s in tableList)
            {
                cmd.CommandText = "delete from " + s;
                cmd.ExecuteNonQuery();
            }
        }

        public void Backup(string path)
        {
            string tmp=Path.GetTempFileName();
            // The archive name is the target folder plus a yyyyMMdd_HHmmss timestamp and the .rbk
            // extension.
            string file=path + "\\" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".rbk";
            // The connection is closed so the database file can be read, and Backup does not
            // reopen it.
            if (conn.State == ConnectionState.Open)
                conn.Close();
            if (file != dbFile)
            {
                FileStream f = new FileStream(dbFile, FileMode.Open, FileAccess.Read);
                // Path.GetTempFileName has already created the empty file, so FileMode.Open
                // succeeds.
                FileStream ftmp = new FileStream(tmp, FileMode.Open, FileAccess.Write);
                if(ftmp==null)
                    throw new IOException("Nelze vytvorit docasny soubor");
                // Writes the 10-byte version header ahead of the database bytes.
                ftmp.Write(enc.GetBytes(verze), 0, enc.GetByteCount(verze));
                byte[] buff = new byte[1024];
                Int64 l = Convert.ToInt64(f.Length);
                int pos;
                // Copies the database in blocks of up to 1024 bytes, counting down the remaining
                // length in l.
                while (l > 0)
                {
                    if (l - 1024 > 0)
                    {
                        l -= 1024;
                        pos = f.Read(buff, 0, 1024);
                    }
                    else
                    {
                        pos = f.Read(buff, 0, (int)l);
                        l = 0;
                    }
                    ftmp.Write(buff, 0, pos);
                }
                ftmp.Flush();
                ftmp.Dispose();
                f.Dispose();
                try
                {
                    // The header-plus-database temp file is the source and the timestamped archive
                    // path is the destination; any failure is rethrown wrapped in a new Exception.
                    new LzmaAlone().zabal(tmp, file);
                }
                catch (Exception err)
                {
                    throw new Exception("Chyba komprimace", err);
                }
                finally
                {
                    // The temp file is removed whether or not packing succeeded, and errors from
                    // deleting it are ignored.
                    if (File.Exists(tmp))
                        try
                        {
                            File.Delete(tmp);
                        }
                        catch
                        { }
                }
            }
        }

        public void Restore(string file)
        {
            _temp = Path.GetTempPath();
            // Uses a fixed temp name, so any leftover from an earlier run is deleted first.
            string tmp = _temp + "db2.tmp";
            if (File.Exists(tmp))
                File.Delete(tmp);
            if (conn.State == ConnectionState.Open)
                conn.Close();
            if (file != dbFile)
            {
                try
                {
                    new LzmaAlone().rozbal(file, tmp);
                }
                catch (Exception err)
                {
                    throw new Exception("Chyba dekomprimace", err);
                }
                byte[] b = new byte[10];
                FileStream ftmp = new FileStream(tmp, FileMode.Open, FileAccess.Read);
                // Reads the 10-byte header and leaves the stream positioned just after it.
                ftmp.Read(b, 0, 10);
                string ver = enc.GetString(b);
                // On a mismatch, the temp file is removed and the database file is left untouched.
                // The trimmed stored version travels in the exception.
                if (ver != verze)
                {
                    ftmp.Dispose();
                    if (File.Exists(tmp))
                        File.Delete(tmp);
                    throw new InvalidDBVersionException("Neodpovídá verze databáze", ver.Trim(' '));
                }
                // Only reached after the version check, and it overwrites the live database file.
                FileStream f = new FileStream(dbFile, FileMode.Create, FileAccess.Write);
                byte[] buff = new byte[1024];
                // l holds the full file length, including the header, while reading starts after
                // it. The final Read therefore returns only the bytes that remain, and the header
                // is not written to the database.
                Int64 l = Convert.ToInt64(ftmp.Length);
                int pos;
                while (l > 0)
                {
                    if (l - 1024 > 0)
                    {
                        l -= 1024;
                        pos = ftmp.Read(buff, 0, 1024);
                    }
                    else
                    {
                        pos = ftmp.Read(buff, 0, (int)l);
                        l = 0;
                    }
                    f.Write(buff, 0, pos);
                }
                f.Flush();
                f.Dispose();
                ftmp.Dispose();
                if (File.Exists(tmp))
                    File.Delete(tmp);
            }
        }
        #endregion
    }
}
