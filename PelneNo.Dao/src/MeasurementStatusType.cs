namespace PelneNo.Dao
{
    /// <summary>
    /// Szemrevételezés státuszok
    /// Nem készüllt el => False => Ok
    /// </summary>
    public enum MeasurementStatusType
    {
        /// <summary>
        /// The numeric order follows the status progression, with 0 meaning not finished.
        /// </summary>
        NotFinished=0,
        False=1,
        Ok=2
    }

}
