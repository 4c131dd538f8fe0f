using System;
using System.Data;
using System.IO;
using BrabeTro;

namespace PelneNo.Tests.BrabeTroData
{
    /// <summary>
    /// A copy of the shipped empty BrabeTro.sdf in a folder of its own, with a few rows.
    /// </summary>
    public sealed class BrabeTroDb : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "brabetro-" + Guid.NewGuid().ToString("N"));
        public readonly string File;

        public BrabeTroDb()
        {
            Directory.CreateDirectory(Dir);
            File = Path.Combine(Dir, "BrabeTro.sdf");
            System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BrabeTro.sdf"), File);
        }

        public SqlCeRevizeDataSource Open() { return new SqlCeRevizeDataSource(File, "1.6.0.0", true); }

        /// <summary>Customer with one folder holding an appliance with one measurement.</summary>
        public static void AddCustomer(brabetroDS ds, int zakID, string text, int treeID, int spoID, int merID, int prisID)
        {
            ds.ZAKAZNIK.Rows.Add(zakID, text, "Firma " + text);
            ds.STROM.Rows.Add(treeID, 0, zakID, 0, 0, "Dílna " + text);
            ds.HODNOTY.Rows.Add(spoID, 0.5f, 0.2f, 5f, 2f, 3.5f, 0.75f);
            ds.SPOTREBIC.Rows.Add(spoID, "S" + spoID, treeID, "Vrtačka", "", "", "", "", "", "", "", "", "",
                (byte)1, 12, new DateTime(2026, 1, 5), new DateTime(2027, 1, 5), true, (byte)255, "", spoID, true, merID, false);
            DataRow mer = ds.MERENI.NewRow();
            mer["merID"] = merID;
            mer["merSpotrebicID"] = spoID;
            mer["merDatmer"] = new DateTime(2026, 1, 5);
            mer["merSerNo"] = (byte)prisID;
            mer["merTechnikID"] = (byte)1;
            mer["merDodavatelID"] = (byte)1;
            mer["merRp"] = "0.12";
            mer["merHodnotyID"] = 0;
            ds.MERENI.Rows.Add(mer);
            if (ds.PRISTROJ.Rows.Find(prisID) == null)
                ds.PRISTROJ.Rows.Add(prisID, "REVEXprofi", "1234", "K1", "2027");
            if (ds.TECHNIK.Rows.Find(1) == null)
                ds.TECHNIK.Rows.Add(1, "Jan", "Novák", "E1");
            if (ds.DODAVATEL.Rows.Find(1) == null)
                ds.DODAVATEL.Rows.Add(1, "Revize s.r.o.");
        }

        public void Dispose()
        {
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
