/*
 * Holds a function name, a source path and a target path, plus a flag for whether that update has
 * been done.
 */
namespace RendaVio
{
    /// <summary>
    /// Stores Update Information 
    /// </summary>
    class UpdateInformation
    {
        public string Function;
        public string SourcePath;
        public string TargetPath;
        public bool Updated;

        /// <summary>
        /// Prepares to store the Update Information 
        /// </summary>
        public UpdateInformation()
        {
            // Every new entry starts as not yet updated.
            Updated = false;
        }
    }
}
