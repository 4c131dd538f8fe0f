#region namespaces
#region System

using System;
using System.Collections.Generic;

#endregion

#region RevizeProifi
using PelneNo.Dao;
#endregion

#endregion

namespace PelneNo.Events
{
    /// <summary>
    /// Changed equipment keyed by IND; a key of 0 stands for a newly added item.
    /// </summary>
    public class EquipmentControlEventArgs : EventArgs
    {
        private Dictionary<int, Equipment> equipments;
        private bool isNew;

        /// <summary>
        /// Create new event args responsible for event changes equipment.
        /// </summary>
        /// <param name="equipments">Can be new - key has 0 value or changed. Contains IND in key value.</param>
        /// <param name="isNew"></param>
        public EquipmentControlEventArgs(Dictionary<int, Equipment> equipments, bool isNew)
        {
            this.equipments = equipments;
            this.isNew = isNew;
        }

        /// <summary>
        /// Can contains more info not only 0 index - if is multiautoadd or multiedit
        /// </summary>
        public Dictionary<int, Equipment> ChangedEquipments
        {
            get { return equipments; }
        }

        /// <summary>
        /// Only zero index. When isNew AutoAdd...
        /// </summary>
        public Equipment NewEquipment
        {
            // Throws KeyNotFoundException unless the dictionary has a 0 key, so read it only when
            // IsNew is true.
            get { return equipments[0]; }
        }

        /// <summary>
        /// When true, is created bra AutoAdd, old one is already in watchGrid
        /// </summary>
        public bool IsNew
        {
            get { return isNew; }
        }
    }
}
