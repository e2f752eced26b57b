/*
 * Main builds one BackgroundInstaller and calls its Run method, passing along none of the
 * command-line arguments.
 */
using Evvelia.Common.Diagnostics;

namespace BravaNex
{
    class Program
    {
        static void Main(string[] args)
        {
            new BackgroundInstaller().Run();
        }
    }

    sealed class BackgroundInstaller
    {
        public BackgroundInstaller()
        {
        }

        public void Run()
        {
        }

        /// <summary>
        /// Static, so every BackgroundInstaller instance shares this one reference.
        /// </summary>
        private static Log log = Log.Instance;
    }
}
