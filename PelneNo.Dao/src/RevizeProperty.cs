namespace PelneNo.Dao
{
    /// <summary>
    /// Meghatározza milyen tulajdonságot töltünk be
    /// </summary>
    public enum RevizeProperty
    {
        /// <summary>
        /// None (zero) is the default when no property is chosen.
        /// </summary>
        None = 0,
        Category = 1,
        EquipmentClass = 2,
        ProtectionClass = 3,
        Group = 4,
        ConnectionMethod = 5
    }
}
