// Stands in for the DeskMetrics analytics library (not served by NuGet). Plain: it sends nothing
// anywhere.
namespace DeskMetrics
{
    /// <summary>
    /// Usage watcher of the analytics service.
    /// </summary>
    public class Watcher
    {
        /// <summary>
        /// Starts watching the application.
        /// </summary>
        /// <param name="appId">Application id.</param>
        /// <param name="version">Application version.</param>
        public void Start(string appId, string version)
        {
        }

        /// <summary>
        /// Stops watching the application.
        /// </summary>
        public void Stop()
        {
        }
    }
}
