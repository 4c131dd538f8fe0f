using System;
using System.Linq;
using PelneNo.Dao;
using PelneNo.Exceptions;
using Xunit;

namespace PelneNo.Tests.Dao
{
    [Collection("NHibernateHelper")]
    public class DaoRuleTests
    {
        [Fact]
        public void NestedSetIsRenumberedAfterMove()
        {
            using (var db = new DaoDb())
            {
                Customer customer = CustomerDao.Create(null);
                Place a = new Place("A", customer), b = new Place("B", customer);
                customer.AddPlace(b);
                customer.AddPlace(a);
                Place a1 = new Place("A1"), a2 = new Place("A2");
                a.AddChild(a2);
                a.AddChild(a1);
                CustomerDao.Save(customer);
                PlaceDao.RecalculateTreeIndexes(customer);
                Assert.Equal(new[] { 1, 6, 2, 3, 4, 5, 7, 8 }, new[] { a.Left, a.Right, a1.Left, a1.Right, a2.Left, a2.Right, b.Left, b.Right });

                PlaceDao.ChangeParent(a2, b, true);
                NHibernateHelper.Session.Flush();

                Assert.Same(b, a2.Parent);
                Assert.Equal(new[] { 1, 4, 2, 3, 5, 8, 6, 7 }, new[] { a.Left, a.Right, a1.Left, a1.Right, b.Left, b.Right, a2.Left, a2.Right });
                Assert.Equal(new object[] { a1, a2 }, PlaceDao.GetEndPlaces(customer, null, "Name").Cast<object>());
                Assert.Same(a2, Assert.Single(PlaceDao.GetEndPlaces(customer, b, "Name")));
                Assert.Equal(3, PlaceDao.FindAll(a).Count + PlaceDao.FindAll(a2).Count);

                // A place under a place that moves to another customer leaves both renumbered.
                Customer other = CustomerDao.Create(null);
                Place c = new Place("C", other);
                other.AddPlace(c);
                CustomerDao.Save(other);
                PlaceDao.ChangeParent(a1, c, true);
                NHibernateHelper.Session.Flush();

                Assert.Same(other, a1.Owner);
                Assert.Equal(new[] { 1, 4, 2, 3 }, new[] { c.Left, c.Right, a1.Left, a1.Right });
                Assert.Equal(new[] { 1, 2, 3, 6, 4, 5 }, new[] { a.Left, a.Right, b.Left, b.Right, a2.Left, a2.Right });
            }
        }

        [Fact]
        public void SequenceNumbersGoOnAndBack()
        {
            using (var db = new DaoDb())
            {
                RevizeSequenceRepository sequences = RepositoryHelper.Repository.Sequences;
                Customer customer = CustomerDao.Create(null);
                CustomerDao.Save(customer);
                sequences.Add(RevizeSequenceType.Equipment, customer, "R{0}", 100, 5);

                Assert.Equal("R105", sequences.GetNextString(RevizeSequenceType.Equipment, customer));
                Assert.Equal("R110", sequences.GetNextString(RevizeSequenceType.Equipment, customer));
                Assert.Equal("E001", sequences.GetNextString(RevizeSequenceType.Equipment, null));
                sequences.GoBack(RevizeSequenceType.Equipment, customer);
                sequences.GoBack(RevizeSequenceType.Equipment, customer);
                sequences.GoBack(RevizeSequenceType.Equipment, customer);
                db.Reopen();

                sequences = RepositoryHelper.Repository.Sequences;
                customer = CustomerDao.GetByIdText(customer.Id);
                Assert.Equal("R105", sequences.GetNextString(RevizeSequenceType.Equipment, customer));
                Assert.Equal("E002", sequences.GetNextString(RevizeSequenceType.Equipment, null));
                Assert.Equal("Z002", sequences.GetNextString(RevizeSequenceType.Customer, customer));
            }
        }

        [Fact]
        public void ExpiredEquipmentIsTheOneDueWithinTheDays()
        {
            using (var db = new DaoDb())
            {
                Place place;
                Equipment due;
                db.Customer(out place, out due);
                Equipment later = EquipmentDao.CreateFromTemplate(db.Template, place, null);
                place.AddEquipment(later);
                due.Revision = DateTime.Now.AddMonths(-12);
                later.Revision = DateTime.Now.AddDays(2).AddMonths(-12);
                NHibernateHelper.Session.Flush();
                int days = (int)Math.Ceiling((later.NextRevision - DateTime.Now).TotalDays);

                Assert.Same(due, Assert.Single(EquipmentDao.GetExpired(0)));
                Assert.Same(due, Assert.Single(EquipmentDao.GetExpired(days - 1)));
                Assert.Equal(2, EquipmentDao.GetExpired(days).Count);

                due.Archive = true;
                NHibernateHelper.Session.Flush();
                EquipmentDao.ReturnArchive = false;
                Assert.Same(later, Assert.Single(EquipmentDao.GetExpired(days)));
            }
        }

        [Fact]
        public void DemoModeRefusesTheEleventhEquipment()
        {
            using (var db = new DaoDb())
            {
                Place place;
                Equipment equipment;
                db.Customer(out place, out equipment);
                EquipmentDao.InitDemoMode(true);
                for (int i = 2; i <= 10; i++)
                {
                    EquipmentDao.CanCreateEquipment(place);
                    place.AddEquipment(EquipmentDao.CreateFromTemplate(db.Template, place, null));
                    NHibernateHelper.Session.Flush();
                }

                Assert.Throws<EquipmentCreationFailedException>(() => EquipmentDao.CanCreateEquipment(place));
                EquipmentDao.InitDemoMode(false);
                Assert.True(EquipmentDao.CanCreateEquipment(place));
            }
        }
    }
}
