using System;
using System.Collections;
using System.IO;
using System.Linq;
using BrabeTro;
using NHibernate;
using PelneNo.Dao;
using PelneNo.Import;
using PelneNo.Tests.Dao;
using Xunit;

namespace PelneNo.Tests.Import
{
    [Collection("NHibernateHelper")]
    public class ImportTests
    {
        private static readonly string[] keys = { "PR", "ZK", "Rpe200mA", "Rpe10A", "U10A", "Riso500V", "Riso250V", "Riso100V", "Isub", "Ipe",
            "IpeInv", "IpeExt", "Idif", "IdifInv", "IdifExt", "Id", "IdDif", "IExt", "P", "S", "SExt", "cosPhi" };

        /// <summary>
        /// A BrabeTro 1.6 backup: customers "Z1" (Hala / Linka) and "z1" (Dílna), appliance "S1" in
        /// each, and count more appliances in Dílna. The appliances of Dílna name a procedure that
        /// does not exist.
        /// </summary>
        private static string Backup(string dir, string version, int count)
        {
            brabetroDS ds = Backup16.Globals();
            Backup16.Row(ds.ZAKAZNIK, "zakID", 1, "zakIDText", "Z1", "zakFirma", "Firma A");
            Backup16.Row(ds.ZAKAZNIK, "zakID", 2, "zakIDText", "z1", "zakFirma", "Firma B");
            Backup16.Row(ds.STROM, "treeID", 1, "treeZakaznikID", 1, "treeText", "Hala");
            Backup16.Row(ds.STROM, "treeID", 2, "treeParID", 1, "treeZakaznikID", 1, "treeText", "Linka");
            Backup16.Row(ds.STROM, "treeID", 3, "treeZakaznikID", 2, "treeText", "Dílna");
            for (int i = 1; i <= 2 + count; i++)
                Backup16.Appliance(ds, i, i <= 2 ? "S1" : "S" + i, i == 1 ? 2 : 3, "Vrtačka", (byte)(i == 1 ? 1 : 9));
            return Backup16.Write(ds, dir, version);
        }

        /// <summary>The calls of ChildForm.ImportFromBrabeTro, in its order, into the current database.</summary>
        private static IList Import(DaoDb db, string backup, bool demo, ArrayList events)
        {
            MeasuredVariable variable = new MeasuredVariable("X", 9);
            foreach (string key in keys)
            {
                if (RepositoryHelper.Repository.MeasuredValues.GetValueTypeByKey(key) == null)
                    RepositoryHelper.Repository.MeasuredValues.Add(new MeasuredValueType(key, key, "", variable));
            }
            db.Template.AddValue(MeasurementDao.CreateValue("cosPhi"));

            BrabeTro_v16_Import import = new BrabeTro_v16_Import();
            if (demo)
                import.InitDemoMode();
            import.Progress += (s, e) => events.Add("progress");
            import.ProcessedName += (s, e) => events.Add(e.Name);
            import.ProcessLog += (s, e) => events.Add(e.LogText);
            import.SetDefaultTemplate(db.Template);
            import.SetUserValueNames("Proud", "Napětí", "Příkon", "Rok výroby");
            import.ProcessBackupFile(backup);
            import.GetGlobalData();
            IList customers = import.GetCustomers();

            foreach (EquipmentTemplate template in import.GetTemplates()) BrabeTroDao<EquipmentTemplate>.Save(template);
            foreach (Supplier supplier in import.GetSuppliers()) BrabeTroDao<Supplier>.Save(supplier);
            foreach (MeasuringInstrument instrument in import.GetMeasuringInstruments()) BrabeTroDao<MeasuringInstrument>.Save(instrument);
            foreach (EngineeringInspector inspector in import.GetEngineeringInspectors()) BrabeTroDao<EngineeringInspector>.Save(inspector);
            foreach (Customer customer in customers)
            {
                ITransaction transaction = NHibernateHelper.Session.BeginTransaction();
                BrabeTroDao<Customer>.Save(customer);
                transaction.Commit();
            }
            db.Reopen();
            return customers;
        }

        [Fact]
        public void BackupIsImportedIntoTheDatabase()
        {
            using (var db = new DaoDb())
            {
                ArrayList events = new ArrayList();
                Import(db, Backup(db.Dir, "1.6.0.0", 0), false, events);

                Customer first = CustomerDao.GetByIdText("Z1");
                Customer second = CustomerDao.GetByIdText("z1__001");
                Assert.Equal("Firma A", first.Firm);
                Assert.StartsWith("Duplicitní ID záznamu.", second.Note);
                Place line = (Place)((Place)first.RootPlaces[0]).Childs[0];
                Assert.Equal("Hala / Linka", line.PathText);
                Equipment drill = (Equipment)line.Equipments[0];
                Assert.Equal("S1", drill.Id);
                Assert.Equal("Vrtačka, ", drill.Name);
                Assert.Equal("Vrtačky", drill.Template.TemplateName);
                Assert.Equal(0.3f, drill.MeasuredValues.Values.Cast<MeasuredValue>().Single(v => v.Key == "Rpe200mA").UpperLimit);
                Measurement meas = (Measurement)drill.Measurements[0];
                Assert.Equal(Backup16.Date, meas.Date);
                Assert.Equal(0.12f, meas.GetValue("Rpe200mA").Value);
                Assert.Equal(0.3f, meas.GetValue("Rpe200mA").UpperLimit);
                Assert.Equal(25f, meas.GetValue("Riso500V").Value);
                Assert.Equal("Revize s.r.o.", meas.Supplier.Firm);
                Assert.Equal("E1", meas.Inspector.LicenseNumber);
                Assert.True(meas.Status);

                Equipment other = (Equipment)((Place)second.RootPlaces[0]).Equipments[0];
                Assert.Equal("S1__001", other.Id);
                MeasuredValue cos = Assert.Single(((Measurement)other.Measurements[0]).Values.Values.Cast<MeasuredValue>(), v => v.Key == "cosPhi");
                Assert.Equal(0.92f, cos.Value, 3);

                Assert.Single(SupplierDao.FindAllPublic());
                Assert.Single(MeasuringInstrumentDao.FindAllPublic());
                Assert.NotNull(EquipmentTemplateDao.FindByName("Vrtačky"));
                Assert.Contains("progress", events.Cast<object>());
                Assert.Contains("z1__001", events.Cast<object>());
                Assert.Contains(events.Cast<object>(), e => e.ToString().Contains("'ICO' field has not been filled"));
            }
        }

        [Fact]
        public void DemoImportStopsAfterTenAppliances()
        {
            using (var db = new DaoDb())
            {
                Import(db, Backup(db.Dir, "1.6.0.0", 10), true, new ArrayList());

                Assert.Equal(10, EquipmentDao.GetAllEquipments().Count);
            }
        }

        [Fact]
        public void BackupOfAnotherVersionIsRefused()
        {
            using (var db = new DaoDb())
            {
                string backup = Backup(db.Dir, "1.5.0.0", 0);

                Exception error = Assert.ThrowsAny<Exception>(() => new BrabeTro_v16_Import().ProcessBackupFile(backup));
                Assert.Contains("Incorrect version", error.Message);
            }
        }
    }
}
