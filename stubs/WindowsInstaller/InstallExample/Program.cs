// Stand-in for Windows Installer (msiexec, which can't run here) installing the Evvelia package: it lays the
// package's module files and Database folder in the folder, writes the value of the package's Registry table and
// hands the deferred custom actions INSTALLDIR.
using System;
using System.IO;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using Evvelia.Common.Resources;
using Evvelia.Common.Utility;
using EvveliaCustomAction;

namespace InstallExample
{
    /// <summary>
    /// Installs or uninstalls Evvelia's database in a folder: InstallExample.exe install|uninstall folder.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Runs the install or uninstall custom action on the folder.
        /// </summary>
        /// <param name="args">install or uninstall, then the folder.</param>
        /// <returns>0 when the action ran, 1 on wrong arguments or a failed install.</returns>
        public static int Main(string[] args)
        {
            if (args.Length != 2 || (args[0] != "install" && args[0] != "uninstall"))
            {
                Console.Error.WriteLine("InstallExample.exe install|uninstall <folder>");
                return 1;
            }

            string installDir = Path.GetFullPath(args[1]);
            string modulesPath = Path.Combine(installDir, "Modules");
            CustomActionData customActionData = new CustomActionData();
            customActionData.Add("INSTALLDIR", installDir);
            Session session = new Session(customActionData);

            if (args[0] == "install")
            {
                Program.LayModules(modulesPath);
                Directory.CreateDirectory(Path.Combine(installDir, "Database"));
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Constants.EVVELIA_CONFIG_REGISTRY_SUBKEY))
                {
                    key.SetValue("InstallPath", installDir);
                }

                if (CustomActions.CustomActionInstall(session) != ActionResult.Success)
                {
                    return 1;
                }
            }
            else
            {
                CustomActions.CustomActionUninstall(session);
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Constants.EVVELIA_CONFIG_REGISTRY_SUBKEY, true))
                {
                    if (key != null)
                    {
                        key.DeleteValue("InstallPath", false);
                    }
                }

                if (Directory.Exists(modulesPath) && Directory.GetFileSystemEntries(modulesPath).Length == 0)
                {
                    Directory.Delete(modulesPath);
                }
            }

            return 0;
        }

        /// <summary>
        /// Makes the package's module files from the sample modules shipped in Setup\Modules beside this program:
        /// each XML module becomes a .bin in the program's module format, other files are copied.
        /// </summary>
        /// <param name="modulesPath">Modules folder of the installation.</param>
        private static void LayModules(string modulesPath)
        {
            Directory.CreateDirectory(modulesPath);
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setup", "Modules")))
            {
                string target = Path.Combine(modulesPath, Path.GetFileName(file));
                File.Copy(file, target, true);
                if (Path.GetExtension(target) == ".xml")
                {
                    FileModuleProcessing.EncodeBinaryFile(target);
                    File.Delete(target);
                    File.Delete(Path.ChangeExtension(target, "dat"));
                }
            }
        }
    }
}
