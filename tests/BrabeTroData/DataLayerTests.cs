using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Threading.Tasks;
using BrabeTro;
using Xunit;

namespace PelneNo.Tests.BrabeTroData
{
    public class DataLayerTests
    {
        [Fact]
        public void SqlCeSourceStoresBacksUpRestoresAndTruncates()
        {
            using (var db = new BrabeTroDb())
            {
                var ds = new brabetroDS();
                var source = db.Open();
                Assert.Equal(0, source.Fill(ds.Tables));
                BrabeTroDb.AddCustomer(ds, 1, "Z1", 1, 1, 1, 1);
                Assert.Equal(8, source.Update(ds.Tables));

                source.Backup(db.Dir);
                string backup = Directory.GetFiles(db.Dir, "*.rbk")[0];
                source.Truncate();
                var empty = new brabetroDS();
                Assert.Equal(0, db.Open().Fill(empty.Tables));

                source.Restore(backup);
                var back = new brabetroDS();
                db.Open().Fill(back.Tables);
                Assert.Equal("Z1", back.ZAKAZNIK.FindByzakID(1).zakIDText);
                Assert.Equal(0.75f, (float)back.HODNOTY.FindByhodID(1)["hodIT"]);
                Assert.Equal(new DateTime(2027, 1, 5), back.SPOTREBIC.FindByspoID(1)["spoRevizenext"]);

                Assert.Throws<InvalidDBVersionException>(() => new SqlCeRevizeDataSource(db.File, "1.5.0.0", true).Restore(backup));
            }
        }

        [Fact]
        public void RepairDataMergesDuplicateInstruments()
        {
            using (var db = new BrabeTroDb())
            {
                var ds = new brabetroDS();
                BrabeTroDb.AddCustomer(ds, 1, "Z1", 1, 1, 1, 1);
                BrabeTroDb.AddCustomer(ds, 2, "Z2", 2, 2, 2, 2);
                ds.PRISTROJ.Rows.Add(3, "REVEXprofi", "999", "K3", "2027");
                db.Open().Update(ds.Tables);

                db.Open().RepairData();

                var back = new brabetroDS();
                db.Open().Fill(back.Tables);
                Assert.Equal(new[] { 1, 3 }, Array.ConvertAll(back.PRISTROJ.Select("", "prisID"), r => (int)r["prisID"]));
                Assert.Equal((byte)1, back.MERENI.FindBymerID(2)["merSerNo"]);
            }
        }

        [Fact]
        public void RevizeFileHoldsChosenCustomersAndChecksVersion()
        {
            using (var db = new BrabeTroDb())
            {
                var ds = new brabetroDS();
                BrabeTroDb.AddCustomer(ds, 1, "Z1", 1, 1, 1, 1);
                BrabeTroDb.AddCustomer(ds, 2, "Z2", 2, 2, 2, 1);
                string file = Path.Combine(db.Dir, "export.revize");
                var xml = new XmlRevizeDataSource(ds.Tables, "1.6.0.0");
                xml.SelectData(new[] { 2 }, ds.Tables);
                xml.SaveToFile(file);

                var read = new brabetroDS();
                var reader = new XmlRevizeDataSource(read.Tables, "1.6.0.0");
                reader.OpenFromFile(file);
                reader.Fill(read.Tables);
                Assert.Equal("Z2", ((brabetroDS.ZAKAZNIKRow)read.ZAKAZNIK.Rows[0]).zakIDText);
                Assert.Equal(1, read.ZAKAZNIK.Count);
                Assert.Equal(2, read.MERENI.FindBymerID(2).merSpotrebicID);
                Assert.Equal(1, read.PRISTROJ.Count);

                var other = new XmlRevizeDataSource(new brabetroDS().Tables, "1.7.0.0");
                Assert.Throws<InvalidDBVersionException>(() => other.OpenFromFile(file));
            }
        }

        [Fact]
        public void TruncatedRevizeContentEndsInAnError()
        {
            using (var db = new BrabeTroDb())
            {
                var ds = new brabetroDS();
                BrabeTroDb.AddCustomer(ds, 1, "Z1", 1, 1, 1, 1);
                string file = Path.Combine(db.Dir, "export.revize");
                var xml = new XmlRevizeDataSource(ds.Tables, "1.6.0.0");
                xml.SelectData(new int[0], ds.Tables);
                xml.SaveToFile(file);

                // Unpack the packed content, cut it in the middle of a header and pack it again
                // with a valid fingerprint, so only the content itself is truncated.
                byte[] all = File.ReadAllBytes(file);
                int head = all.Length;
                using (var sha = new HMACSHA1(new byte[4]))
                    head = "BrabeTro.".Length + sha.HashSize / 8 + 10 + sha.HashSize / 8;
                string packed = Path.Combine(db.Dir, "packed"), plain = Path.Combine(db.Dir, "plain");
                File.WriteAllBytes(packed, Sub(all, head, all.Length - head));
                new SevenZip.LzmaAlone().rozbal(packed, plain);
                byte[] content = File.ReadAllBytes(plain);
                File.WriteAllBytes(plain, Sub(content, 0, Array.LastIndexOf(content, (byte)'[') + 3));
                new SevenZip.LzmaAlone().zabal(plain, packed);
                byte[] body = File.ReadAllBytes(packed);
                using (var sha = new HMACSHA1(new byte[4]))
                using (var f = File.Create(file))
                {
                    f.Write(all, 0, head - sha.HashSize / 8);
                    f.Write(sha.ComputeHash(body), 0, sha.HashSize / 8);
                    f.Write(body, 0, body.Length);
                }

                var reader = new XmlRevizeDataSource(new brabetroDS().Tables, "1.6.0.0");
                Task open = Task.Run(() => reader.OpenFromFile(file));
                Exception error = Record.Exception(() => open.Wait(TimeSpan.FromSeconds(20)));
                Assert.True(open.IsCompleted, "reading a truncated file hangs");
                Assert.NotNull(error);
            }
        }

        private static byte[] Sub(byte[] data, int start, int length)
        {
            byte[] part = new byte[length];
            Array.Copy(data, start, part, 0, length);
            return part;
        }
    }
}
