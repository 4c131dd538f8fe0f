namespace PelneNo.Dao
{
    /// <summary>
    /// A revizeTable tipusanak kijelölése
    /// 1 - Megrendelők    2 - Helyek				3 - Berendezések
    /// </summary>
    public enum RevizeSequenceType
    {
        /// <summary>
        /// Values start at 1, so a default of zero matches no member.
        /// </summary>
        Customer = 1,
        Place = 2,
        Equipment = 3
    }
}
