using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Evvelia.Backend.DataAccess;
using Evvelia.Common.Configuration;
using EvveliaCustomAction;
using Microsoft.Deployment.WindowsInstaller;
using Xunit;

namespace Evvelia.Tests
{
    /// <summary>
    /// The installer's custom actions, run as the README runs them: InstallExample (the installer's stand-in)
    /// in its own process, with a registry store of its own. In the database collection, because the read
    /// back points AppSettings at the installed database for a while.
    /// </summary>
    [Collection(DatabaseCollection.Name)]
    public class InstallerTests : IDisposable
    {
        private readonly DatabaseFixture database;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "evvelia-install-" + Guid.NewGuid().ToString("N"));

        public InstallerTests(DatabaseFixture database)
        {
            this.database = database;
        }

        [Fact]
        public void InstallLeavesADatabaseThatDataAccessReads()
        {
            // Where no database can be made (no Database folder), the custom action reports the failure.
            CustomActionData data = new CustomActionData();
            data.Add("INSTALLDIR", Directory.CreateDirectory(this.folder).FullName);
            Assert.Equal(ActionResult.Failure, CustomActions.CustomActionInstall(new Session(data)));

            this.Run("install");
            Assert.Empty(Directory.GetFiles(Path.Combine(this.folder, "Modules")));

            AppSettings.Instance.ConnectionString = string.Format("Data Source ='{0}'", Path.Combine(this.folder, "Database", "bookview.cbs"));
            try
            {
                DataAccess dal = new DataAccess();
                Assert.Equal(new[] { "Douay Rheims OT", "Latin Vulgate OT", "Douay Rheims NT", "Latin Vulgate NT" }, dal.GetLibraryItems().Select(l => l.LongName));
                Assert.Equal("In the beginning God created heaven, and earth.", dal.GetVerseExtendedItems(1, 1, 1)[0].Text);
            }
            finally
            {
                AppSettings.Instance.ConnectionString = this.database.ConnectionString;
            }
        }

        [Fact]
        public void UninstallRemovesTheDatabase()
        {
            this.Run("install");
            Assert.True(File.Exists(Path.Combine(this.folder, "Database", "bookview.cbs")));
            this.Run("uninstall");
            Assert.False(Directory.Exists(Path.Combine(this.folder, "Database")));
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        /// <summary>
        /// Runs "mono InstallExample.exe action folder" from the test folder, its registry in folder\registry.
        /// </summary>
        private void Run(string action)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", string.Format("InstallExample.exe {0} \"{1}\"", action, this.folder));
            start.UseShellExecute = false;
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(this.folder, "registry");
            using (Process process = Process.Start(start))
            {
                Assert.True(process.WaitForExit(120000));
                Assert.Equal(0, process.ExitCode);
            }
        }
    }
}
