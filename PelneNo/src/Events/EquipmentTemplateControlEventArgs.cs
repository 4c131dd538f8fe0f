namespace PelneNo.Events
{
    using System;
    using PelneNo.Dao;

    /// <summary>
    /// Poskytuje data pre udalost vytvorenia alebo otvorenia sablony zariadenia
    /// </summary>
    public class EquipmentTemplateControlEventArgs : EventArgs
    {
        /// <summary>
        /// Data sablony zariadenia
        /// </summary>
        private EquipmentTemplate templateObject;

        /// <summary>
        /// Indikacia, ci sa jedna o novu sablonu
        /// </summary>
        private bool isNew;

        /// <remarks>
        /// Inicializuje novu instanciu triedy <see cref="EquipmentTemplateControlEventArgs"/>
        /// </remarks>
        public EquipmentTemplateControlEventArgs(EquipmentTemplate templateObject, bool isNew)
        {
            // Template and isNew are stored as given and are exposed read-only; null is not
            // checked.
            this.templateObject = templateObject;
            this.isNew = isNew;
        }

        /// <summary>
        /// Data sablony zariadenia
        /// </summary>
        public EquipmentTemplate Template
        {
            get
            {
                return this.templateObject;
            }
        }

        /// <summary>
        /// Indikacia, ci sa jedna o novu sablonu
        /// </summary>
        public bool IsNew
        {
            get
            {
                // True means the template was just created rather than opened; handlers may use
                // this to choose between creating and opening.
                return this.isNew;
            }
        }
    }
}
