namespace Evvelia.Presentation.Controls
{
    /// <summary>
    /// How far a HypertextBox has loaded its document (the states of a browser's readyState).
    /// </summary>
    public enum ReadyState
    {
        Uninitialized,
        Loading,
        Loaded,
        Interactive,
        Complete
    }
}
