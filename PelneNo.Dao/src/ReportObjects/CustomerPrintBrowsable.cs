using System.Collections.Generic;

namespace PelneNo.Dao.ReportObjects
{
    public class CustomerPrintBrowsable : CustomerPrint
    {
        public CustomerPrintBrowsable(Customer customer)
            : base(customer)
        {
            this.Places = new List<PlacePrintBrowsable>();
            this.Equipments = new List<EquipmentPrintBrowsable>();
        }

        public List<PlacePrintBrowsable> Places { get; set; }

        public List<EquipmentPrintBrowsable> Equipments { get; set; }
    }
}
