using System;
using System.Collections;
using System.IO;
using System.Xml;
using PelneNo.Dao;
using PelneNo.Dao.ReportObjects;
using Xunit;

namespace PelneNo.Tests.Dao
{
    [Collection("NHibernateHelper")]
    public class DaoTests
    {
        [Fact]
        public void DatabaseFileIsCreatedAndOpenedAgain()
        {
            using (var db = new DaoDb())
            {
                Place place;
                Equipment equipment;
                Customer customer = db.Customer(out place, out equipment);
                customer.UserValues[0] = new UserValue("Telefon 2", "123");
                Measurement meas = MeasurementDao.Create(equipment);
                meas.GetValue("Rpe200mA").ValueText = "0,12";
                equipment.AddMeasurement(meas);
                NHibernateHelper.Session.Flush();

                db.Reopen();

                Customer read = CustomerDao.GetByIdText("Z001");
                Assert.Equal("123", ((UserValue)read.UserValues[0]).Value);
                Assert.Equal(9, read.UserValues.Count);
                Place readPlace = (Place)read.RootPlaces[0];
                Assert.Equal("Dílna", readPlace.Name);
                Equipment readEq = (Equipment)readPlace.Equipments[0];
                Assert.Equal("E001", readEq.Id);
                Assert.Equal("Spotřebič", readEq.Template.TemplateName);
                Assert.Equal(2, readEq.MeasuredValues.Count);
                MeasuredValue value = ((Measurement)readEq.Measurements[0]).GetValue("Rpe200mA");
                Assert.Equal(0.12f, value.Value);
                Assert.Equal(0.3f, value.UpperLimit);
                Assert.True(value.Measured);
            }
        }

        [Fact]
        public void CustomersAreNumberedClonedCopiedAndDeleted()
        {
            using (var db = new DaoDb())
            {
                Place place;
                Equipment equipment;
                Customer customer = db.Customer(out place, out equipment);
                Assert.Equal("Z001", customer.Id);
                Assert.Equal("Z002", CustomerDao.GetNewId("Z001"));

                Customer clone = CustomerDao.Clone(customer, true);
                Assert.Equal("Z001", clone.Id);
                Assert.Equal("Dílna", ((Place)clone.RootPlaces[0]).Name);

                Customer copy = CustomerDao.CreateCopy(customer, true);
                CustomerDao.Save(copy);
                PlaceDao.RecalculateTreeIndexes(copy);
                NHibernateHelper.Session.Flush();
                Assert.Equal("Z003", copy.Id);
                Equipment copied = (Equipment)((Place)copy.RootPlaces[0]).Equipments[0];
                Assert.NotEqual(equipment.Id, copied.Id);
                Assert.Equal(2, EquipmentDao.GetAllEquipments().Count);

                CustomerDao.Delete(customer);
                NHibernateHelper.Session.Flush();
                Assert.Single(CustomerDao.FindAll());
                Assert.Null(CustomerDao.GetByIdText("Z001"));
                Assert.Single(EquipmentDao.GetAllEquipments());
            }
        }

        [Fact]
        public void EquipmentMovesWithHistoryAndIsCounted()
        {
            using (var db = new DaoDb())
            {
                Place place;
                Equipment equipment;
                Customer customer = db.Customer(out place, out equipment);
                Place store = new Place("Sklad", customer);
                customer.AddPlace(store);
                NHibernateHelper.Session.Save(store);
                PlaceDao.RecalculateTreeIndexes(customer);

                EquipmentDao.ChangeLocation(equipment, store);
                EquipmentDao.ChangeLocation(equipment, store);
                NHibernateHelper.Session.Flush();

                Assert.Same(store, equipment.Location);
                Assert.Single(store.Equipments);
                Assert.Empty(place.Equipments);
                Assert.Single(equipment.LocationHistory);
                Assert.Equal("Z001:Dílna", equipment.LastLocation.Path);
                Assert.Equal(2, equipment.MeasuredValues.Count);

                equipment.Status = true;
                NHibernateHelper.Session.Flush();
                Assert.Equal(1, EquipmentDao.GetEquipmentsStatsForCustomer(customer));
                Assert.Equal(1, EquipmentDao.GetEquipmentsStatsForPlace(store));
                Assert.Equal(0, EquipmentDao.GetEquipmentsStatsForPlace(place));
                Assert.Single(EquipmentDao.GetEquipmentsByPlaceChilds(store, true));
            }
        }

        [Fact]
        public void MeasurementTakesValuesFromEquipmentAndSetsStatus()
        {
            using (var db = new DaoDb())
            {
                Place place;
                Equipment equipment;
                db.Customer(out place, out equipment);
                DateTime date = new DateTime(2025, 3, 1);

                Measurement meas = MeasurementDao.Create(equipment);
                meas.Date = date;
                meas.GetValue("Rpe200mA").ValueText = "0,5";
                meas.GetValue("Riso500V").ValueText = "> 20";
                meas.UpdateStatus();
                equipment.AddMeasurement(meas);
                NHibernateHelper.Session.Flush();

                Assert.False(meas.Status);
                Assert.Equal(1, meas.MeasurementStatus.Status);
                Assert.Equal(date, equipment.Revision);
                Assert.False(equipment.Status);
                Assert.Same(meas, MeasurementDao.GetByEquipmentAndDate(equipment, date));
                Assert.Single(MeasurementDao.GetAllMeasurements());
                Assert.Equal(">", meas.GetValue("Riso500V").Prefix);

                // A copy keeps both limits of a range.
                MeasuredValue rpe = meas.GetValue("Rpe200mA");
                rpe.UpperLimit = 0.3f;
                rpe.LowerLimit = 0.1f;
                MeasuredValue copy = MeasurementDao.Clone(rpe);
                Assert.Equal(new float?[] { 0.1f, 0.3f }, new[] { copy.LowerLimit, copy.UpperLimit });
            }
        }

        [Fact]
        public void TemplatesAreFoundByNameAndGoThroughXml()
        {
            using (var db = new DaoDb())
            {
                Assert.Same(db.Template, EquipmentTemplateDao.FindByName("Spotřebič"));
                Assert.Null(EquipmentTemplateDao.FindByName("Jiný"));

                db.Template.UserValues[0] = new UserValue("Příkon", "100 W");
                db.Template.Category = "A";
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.CreateElement("Templates"));
                EquipmentTemplateDao.SaveToXML(doc, new ArrayList { db.Template });

                EquipmentTemplate read = (EquipmentTemplate)EquipmentTemplateDao.LoadFromXML(doc)[0];
                Assert.Equal("Spotřebič", read.TemplateName);
                Assert.Equal(1, read.ShortCut);
                Assert.Equal("Příkon", ((UserValue)read.UserValues[0]).Name);
                Assert.Equal("A", read.Category);
                Assert.Equal(2, read.MeasuredValues.Count);
                Assert.Equal(0.3f, ((MeasuredValue)read.MeasuredValues[0]).UpperLimit);
            }
        }

        [Fact]
        public void InspectorsInstrumentsAndSuppliersCountTheirMeasurements()
        {
            using (var db = new DaoDb())
            {
                Place place;
                Equipment equipment;
                db.Customer(out place, out equipment);
                EngineeringInspector inspector = new EngineeringInspector { FirstName = "Jan", SecondName = "Novák" };
                MeasuringInstrument instrument = new MeasuringInstrument { SerialNumber = "123", Type = "Revex" };
                Supplier supplier = new Supplier { Firm = "Revize s.r.o.", ICO = "1" };
                Supplier hidden = new Supplier { Firm = "Soukromá", IsPrivate = true };
                BrabeTroDao<EngineeringInspector>.Save(inspector);
                MeasuringInstrumentDao.Save(instrument);
                SupplierDao.Save(supplier);
                SupplierDao.SaverOrUpdateAndFlush(hidden);
                for (int i = 0; i < 2; i++)
                {
                    Measurement meas = MeasurementDao.Create(equipment);
                    meas.Inspector = inspector;
                    meas.Supplier = supplier;
                    meas.AddInstrument(instrument);
                    equipment.AddMeasurement(meas);
                }
                NHibernateHelper.Session.Flush();

                Assert.Same(supplier, Assert.Single(SupplierDao.FindAllPublic()));
                Assert.Same(supplier, SupplierDao.FindByICO("1", false));
                Assert.Equal(2, SupplierDao.AssignedCount(supplier));
                Assert.True(SupplierDao.IsPrivateRecord(hidden));
                Assert.Equal(2, EngineeringInspectorDao.AssignedCount(inspector));
                Assert.Equal(2, MeasuringInstrumentDao.AssignedCount(instrument));
                Assert.Single(MeasuringInstrumentDao.FindAllPublic());
            }
        }

        [Fact]
        public void AttachmentIsCopiedFromFileAndKept()
        {
            using (var db = new DaoDb())
            {
                Place place;
                Equipment equipment;
                Customer customer = db.Customer(out place, out equipment);
                Directory.CreateDirectory(Path.Combine(db.Dir, "Attachments"));
                string source = Path.Combine(db.Dir, "protokol.txt");
                File.WriteAllText(source, "obsah");

                Attachment attachment = AttachmentDao.CreateFromFile(source, db.Dir, true);
                customer.Attachments.Add(attachment);
                equipment.Attachments.Add(attachment);
                db.Reopen();

                Customer read = CustomerDao.GetByIdText(customer.Id);
                Attachment readAtt = (Attachment)read.Attachments[0];
                Assert.Equal("protokol", readAtt.FileName);
                Assert.Equal(".txt", readAtt.Extension);
                Assert.Equal(5, readAtt.FileSize);
                Assert.Equal("obsah", File.ReadAllText(db.Dir + readAtt.FullPath));
                Assert.Same(readAtt, EquipmentDao.GetByIdText(equipment.Id).Attachments[0]);
            }
        }

        [Fact]
        public void ReportListLoadsCustomerPlacesEquipmentAndLastRevision()
        {
            using (var db = new DaoDb())
            {
                Place place;
                Equipment equipment;
                Customer customer = db.Customer(out place, out equipment);
                Equipment archived = EquipmentDao.CreateFromTemplate(db.Template, place, null);
                archived.Archive = true;
                place.AddEquipment(archived);
                foreach (int day in new[] { 2, 1 })
                {
                    Measurement meas = MeasurementDao.Create(equipment);
                    meas.Date = new DateTime(2025, 1, day);
                    equipment.AddMeasurement(meas);
                }
                NHibernateHelper.Session.Flush();

                RevizeReportList list = new RevizeReportList();
                list.LoadData((object)customer);

                CustomerPrintBrowsable cp = Assert.Single(list.Customers);
                Assert.Equal("Z001", cp.Id);
                Assert.Equal("Dílna", Assert.Single(cp.Places).Name);
                EquipmentPrintBrowsable ep = Assert.Single(cp.Equipments);
                Assert.Equal(equipment.Id, ep.Id);
                Assert.Equal(new DateTime(2025, 1, 2).ToShortDateString(), Assert.Single(ep.Measurements).Date);
                Assert.Equal(2, ep.LastMeasurement.ValuesAll.Count);

                // Two measurements of one equipment print under that one equipment.
                RevizeReportList byMeasurement = new RevizeReportList();
                foreach (Measurement meas in equipment.Measurements)
                    byMeasurement.LoadData((object)meas);
                Assert.Equal(2, Assert.Single(byMeasurement.Equipments).Measurements.Count);
            }
        }
    }
}
