using System;
using System.Data;
using System.IO;
using System.Linq;
using BrabeTro;

namespace PelneNo.Tests.Import
{
    /// <summary>
    /// A BrabeTro 1.6 backup (.rbk) written by the BrabeTro data layer: the global rows (supplier,
    /// inspector "E1", instrument "1234", procedure 1 "Vrtačky", limits 1) and what a test adds.
    /// </summary>
    internal static class Backup16
    {
        public static readonly DateTime Date = new DateTime(2025, 4, 10);

        public static brabetroDS Globals()
        {
            brabetroDS ds = new brabetroDS();
            Row(ds.DODAVATEL, "dodID", 1, "dodFirma", "Revize s.r.o.");
            Row(ds.TECHNIK, "techID", 1, "techJmeno", "Jan", "techPrijmeni", "Novák", "techEvCislo", "E1");
            Row(ds.PRISTROJ, "prisID", 1, "prisTyp", "REVEXprofi", "prisSerNo", "1234");
            Row(ds.POSTUPY, "posID", 1, "posText", "Vrtačky", "posSeqMask", 0x0004 | 0x0020);
            Row(ds.HODNOTY, "hodID", 1, "hodRp", 0.3f, "hodRizol", 2f, "hodIL", 3.5f);
            return ds;
        }

        /// <summary>An appliance revised on Date every 12 months, with one passed measurement of that day.</summary>
        public static void Appliance(brabetroDS ds, int id, string idText, int place, string name, byte procedure)
        {
            Row(ds.SPOTREBIC, "spoID", id, "spoIDText", idText, "spoStromID", place, "spoNazev", name,
                "spoPostupID", procedure, "spoHodnotyID", 1, "spoInterval", 12, "spoRevizedne", Date, "spoRevizeOK", true);
            Row(ds.MERENI, "merID", id, "merSpotrebicID", id, "merDatmer", Date, "merDodavatelID", (byte)1, "merTechnikID", (byte)1,
                "merSerNo", (byte)1, "merRp", "0,12", "merRizol", "25", "merFlagUriso", "500", "merPC", "460", "merPZ", "500",
                "merHodnotyID", 1, "merDone1", true, "merOk1", true, "merOk4", true);
        }

        public static void Row(DataTable table, params object[] values)
        {
            DataRow row = table.NewRow();
            foreach (DataColumn column in table.Columns)
            {
                if (column.DataType == typeof(string)) row[column] = "";
                else if (column.DataType != typeof(DateTime)) row[column] = Convert.ChangeType(0, column.DataType);
            }
            for (int i = 0; i < values.Length; i += 2)
            {
                row[(string)values[i]] = values[i + 1];
            }
            table.Rows.Add(row);
        }

        /// <summary>Writes the data into a new database in dir and backs it up there, as that version.</summary>
        public static string Write(brabetroDS ds, string dir, string version)
        {
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "BrabeTro.sdf");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BrabeTro.sdf"), file);
            SqlCeRevizeDataSource source = new SqlCeRevizeDataSource(file, version, true);
            source.Update(ds.Tables);
            source.Backup(dir);
            return Directory.GetFiles(dir, "*.rbk").Single();
        }
    }
}
