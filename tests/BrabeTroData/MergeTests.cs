using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BrabeTro;
using Xunit;

namespace PelneNo.Tests.BrabeTroData
{
    public class MergeTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        [Fact]
        public void RevizeFileIsMergedIntoTheDatabase()
        {
            using (var db = new BrabeTroDb())
            {
                var local = new brabetroDS();
                BrabeTroDb.AddCustomer(local, 1, "Z1", 1, 1, 1, 1);
                db.Open().Update(local.Tables);

                var other = new brabetroDS();
                BrabeTroDb.AddCustomer(other, 2, "Z2", 2, 2, 2, 1);
                other.STROM.AddSTROMRow(2, 2, 0, 0, "Rozvaděč", "").treeID = 3;
                string file = Path.Combine(db.Dir, "z2.revize");
                var export = new XmlRevizeDataSource(other.Tables, "1.6.0.0");
                export.SelectData(new[] { 2 }, other.Tables);
                export.SaveToFile(file);

                // The merge window as its Load sets it up, on the test's own database.
                Type formType = Assembly.Load("RevizProfiMerge").GetType("BrabeTro.BrabeTroForm");
                using (var form = (Form)Activator.CreateInstance(formType))
                {
                    var ds = (brabetroDS)formType.GetField("brabetroDS", Any).GetValue(form);
                    var source = db.Open();
                    var xml = new XmlRevizeDataSource(ds.Tables, "1.6.0.0");
                    formType.GetField("BrabeTroData").SetValue(form, source);
                    formType.GetField("XMLBrabeTroData").SetValue(form, xml);
                    formType.GetField("backupPath", Any).SetValue(form, db.Dir);
                    source.Fill(ds.Tables);

                    var read = (brabetroDS)ds.Clone();
                    xml.OpenFromFile(file);
                    xml.Fill(read.Tables);
                    formType.GetMethod("mergeDataFromDS", Any).Invoke(form, new object[] { read });

                    string log = ((RichTextBox)formType.GetField("outputBox", Any).GetValue(form)).Text;
                    Assert.StartsWith("START", log);
                    Assert.EndsWith("END\n", log);
                }

                Assert.Single(Directory.GetFiles(db.Dir, "*.rbk"));
                var merged = new brabetroDS();
                db.Open().Fill(merged.Tables);
                Assert.Equal(2, merged.ZAKAZNIK.Count);
                Assert.Equal(2, merged.MERENI.Count);
                Assert.Equal(new[] { 1, 4 }, new[] { merged.STROM.FindBytreeID(2).treeLeft, merged.STROM.FindBytreeID(2).treeRight });
                Assert.Equal(new[] { 2, 3 }, new[] { merged.STROM.FindBytreeID(3).treeLeft, merged.STROM.FindBytreeID(3).treeRight });
                Assert.Equal(new[] { 1, 2 }, new[] { merged.STROM.FindBytreeID(1).treeLeft, merged.STROM.FindBytreeID(1).treeRight });
            }
        }
    }
}
