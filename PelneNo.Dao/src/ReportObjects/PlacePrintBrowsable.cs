using System.Collections.Generic;

namespace PelneNo.Dao.ReportObjects
{
    public class PlacePrintBrowsable : PlacePrint
    {
        public PlacePrintBrowsable(Place place)
            : base(place)
        {
            this.Equipments = new List<EquipmentPrintBrowsable>();
        }

        public List<EquipmentPrintBrowsable> Equipments { get; set; }
    }
}
