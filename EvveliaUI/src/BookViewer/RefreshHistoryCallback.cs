namespace BookViewer
{
    /// <summary>
    /// Called when the history of visited passages changes.
    /// </summary>
    public delegate void RefreshHistoryCallback();
}
