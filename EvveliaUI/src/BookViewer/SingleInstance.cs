namespace BookViewer
{
    using System;
    using System.Diagnostics;
    using System.IO;

    /// <summary>
    /// Tells the first running copy of the program from later ones, across processes. A lock file
    /// in the working directory (the program's folder, whose database it opens) holds the id of the
    /// process that runs; a named mutex would not do, as Mono does not share one between processes.
    /// </summary>
    public sealed class SingleInstance : IDisposable
    {
        /// <summary>
        /// Path of the lock file.
        /// </summary>
        private readonly string lockFile = Path.Combine(Environment.CurrentDirectory, "EvveliaUI.lock");

        /// <summary>
        /// Whether this copy is the first one.
        /// </summary>
        private readonly bool firstInstance;

        /// <summary>
        /// Initializes a new instance of the SingleInstance class and claims the lock when no other
        /// copy holds it.
        /// </summary>
        public SingleInstance()
        {
            this.firstInstance = !this.IsHeldByRunningProcess();
            if (this.firstInstance)
            {
                File.WriteAllText(this.lockFile, Process.GetCurrentProcess().Id.ToString());
            }
        }

        /// <summary>
        /// Gets a value indicating whether this copy is the first one.
        /// </summary>
        public bool FirstInstance
        {
            get { return this.firstInstance; }
        }

        /// <summary>
        /// Releases the lock held by the first copy.
        /// </summary>
        public void Dispose()
        {
            if (this.firstInstance && File.Exists(this.lockFile))
            {
                File.Delete(this.lockFile);
            }
        }

        /// <summary>
        /// Checks whether the lock file names a process that still runs. A lock left behind by a
        /// copy that crashed names no running process and is taken over.
        /// </summary>
        /// <returns>true if another copy holds the lock.</returns>
        private bool IsHeldByRunningProcess()
        {
            int processId;
            if (!File.Exists(this.lockFile) || !int.TryParse(File.ReadAllText(this.lockFile).Trim(), out processId))
            {
                return false;
            }

            try
            {
                using (Process process = Process.GetProcessById(processId))
                {
                    return !process.HasExited;
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
