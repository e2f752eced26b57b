namespace Evvelia.Backend.DataAdapter
{
    /// <summary>
    /// When a DataAdapter closes its connection.
    /// </summary>
    public enum ConnectionLifetimeState
    {
        /// <summary>
        /// Each call closes the connection when it ends.
        /// </summary>
        CloseOnExit,

        /// <summary>
        /// The connection stays open between calls until the adapter is disposed.
        /// </summary>
        Persistent,

        /// <summary>
        /// Same as Persistent.
        /// </summary>
        Persist = Persistent,

        /// <summary>
        /// Same as Persistent.
        /// </summary>
        Stateful = Persistent
    }
}
