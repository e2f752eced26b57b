namespace BookViewer
{
    /// <summary>
    /// The Latin libraries whose text takes the accent and Latin spelling options: H is the
    /// Vulgate Old Testament, X the Vulgate New Testament (the same ids as
    /// Evvelia.Common.Types.LibraryId.Latin_Vulgate_OT and Latin_Vulgate_NT).
    /// </summary>
    public enum LibraryIdType : byte
    {
        H = 211,
        X = 212
    }
}
