using System;
using System.IO;
using NHibernate;
using PelneNo.Dao;
using Xunit;

namespace PelneNo.Tests.Dao
{
    /// <summary>
    /// NHibernateHelper and RepositoryHelper are process-wide, so every test that uses them runs in
    /// this one collection, one at a time.
    /// </summary>
    [CollectionDefinition("NHibernateHelper", DisableParallelization = true)]
    public class NHibernateHelperCollection
    {
    }

    /// <summary>
    /// A new PelneNo database file in a folder of its own, made current through NHibernateHelper,
    /// with sequences, two measured value types and a template.
    /// </summary>
    public sealed class DaoDb : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "pelneno-" + Guid.NewGuid().ToString("N"));
        public readonly string File;
        public ISessionFactory Factory;
        public EquipmentTemplate Template;

        public DaoDb()
        {
            Directory.CreateDirectory(Dir);
            File = Path.Combine(Dir, "data.sdf");
            EquipmentDao.InitDemoMode(false);
            EquipmentDao.ReturnArchive = true;
            Open(true);

            BrabeTroRepository repository = RepositoryHelper.Repository;
            repository.Sequences.Add(RevizeSequenceType.Customer, null, "Z{0:000}", 0, 1);
            repository.Sequences.Add(RevizeSequenceType.Equipment, null, "E{0:000}", 0, 1);
            MeasuredVariable resistance = new MeasuredVariable("R", 1);
            repository.MeasuredValues.Add(new MeasuredValueType("Rpe200mA", "Odpor ochranného vodiče", "Ω", resistance));
            repository.MeasuredValues.Add(new MeasuredValueType("Riso500V", "Izolační odpor", "MΩ", resistance));

            Template = new EquipmentTemplate("Spotřebič");
            Template.ShortCut = 1;
            Template.RevisionInterval = 12;
            Template.AddValue(MeasurementDao.CreateValue("Rpe200mA", null, null, 0.3f));
            Template.AddValue(MeasurementDao.CreateValue("Riso500V", null, 2f, null));
            EquipmentTemplateDao.SaveAndFlush(Template);
        }

        public void Open(bool create)
        {
            Factory = NHibernateHelper.BuildFactory(AppDomain.CurrentDomain.BaseDirectory, File, create);
            NHibernateHelper.ConfigureFactory(Factory);
            RepositoryHelper.ConfigureRepository(Factory);
        }

        /// <summary>Flushes, closes and opens the file again, so what follows is read from disk.</summary>
        public void Reopen()
        {
            NHibernateHelper.Session.Flush();
            RepositoryHelper.DestroyRepository(Factory);
            NHibernateHelper.DestroyFactory(Factory);
            Open(false);
        }

        /// <summary>A saved customer with one root place holding one equipment made from the template.</summary>
        public Customer Customer(out Place place, out Equipment equipment)
        {
            Customer customer = CustomerDao.Create(null);
            place = new Place("Dílna", customer);
            customer.AddPlace(place);
            equipment = EquipmentDao.CreateFromTemplate(Template, place, null);
            EquipmentDao.CanCreateEquipment(place);
            place.AddEquipment(equipment);
            CustomerDao.Save(customer);
            PlaceDao.RecalculateTreeIndexes(customer);
            NHibernateHelper.Session.Flush();
            return customer;
        }

        public void Dispose()
        {
            EquipmentDao.InitDemoMode(false);
            EquipmentDao.ReturnArchive = true;
            try
            {
                RepositoryHelper.DestroyRepository(Factory);
                NHibernateHelper.DestroyFactory(Factory);
                Directory.Delete(Dir, true);
            }
            catch (Exception)
            {
            }
        }
    }
}
