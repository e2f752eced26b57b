using System.IO;
using System.Reflection;

namespace Evvelia.Backend.DataAdapter.Resources
{
    /// <summary>
    /// The schema scripts, embedded from the .sql files beside this class. Statements are separated
    /// by GO lines with CRLF line ends, as RunScript expects. The installer runs table, loads the
    /// modules, then pkey, fkey and index.
    /// </summary>
    internal static class SqlScripts
    {
        #region Properties

        /// <summary>
        /// CREATE TABLE for every table, without keys, and the schema version row.
        /// </summary>
        internal static string table
        {
            get { return SqlScripts.GetScript("table"); }
        }

        /// <summary>
        /// The primary keys.
        /// </summary>
        internal static string pkey
        {
            get { return SqlScripts.GetScript("pkey"); }
        }

        /// <summary>
        /// The foreign keys.
        /// </summary>
        internal static string fkey
        {
            get { return SqlScripts.GetScript("fkey"); }
        }

        /// <summary>
        /// The lookup indexes.
        /// </summary>
        internal static string index
        {
            get { return SqlScripts.GetScript("index"); }
        }

        #endregion

        #region Private Utility functionality

        private static string GetScript(string name)
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Evvelia.Backend.DataAdapter.Resources." + name + ".sql"))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        #endregion
    }
}
