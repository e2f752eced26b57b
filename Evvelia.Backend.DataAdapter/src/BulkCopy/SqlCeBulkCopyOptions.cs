namespace Evvelia.Backend.DataAdapter.BulkCopy
{
    /// <summary>
    /// How SqlCeBulkCopy writes rows.
    /// </summary>
    public enum SqlCeBulkCopyOptions
    {
        /// <summary>
        /// Rows are inserted as given, in one transaction.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Same as Default.
        /// </summary>
        None = Default
    }
}
