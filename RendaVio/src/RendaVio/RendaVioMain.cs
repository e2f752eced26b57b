/*
 * Runs a staged software update from a small window: a background worker finds the install folder,
 * downloads and decrypts an XML manifest, backs up the installed files, compares versions and MD5
 * hashes to build a work list, downloads and verifies the new files, copies them in, and removes
 * the backup or rolls back on failure. Each stage returns the next stage, and UpdateEvvelia loops
 * over them until one returns ExitUpdate or FailedState. The stages share the paths, the manifest
 * document, copyList and fileHashes held in fields, so they must run in the order the states chain
 * them. The worker sends progress and status rows to the UI thread through ReportProgress, and the
 * Exit button signals the worker through exitUpdate and waits on exitEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.IO;
using System.Threading;
using System.Net;
using System.Xml;
using System.Diagnostics;
using Evvelia.Common.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evvelia.Common.Utility;

namespace RendaVio
{
    public class RendaVioMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the controls, then sets up the worker that runs the whole update off the UI
        /// thread. Progress and cancellation are enabled so the stages can report status rows and
        /// the Exit button can stop the loop between stages.
        /// </summary>
        public RendaVioMain()
        {
            InitializeComponent();

            updateCbsThread = new BackgroundWorker();
            updateCbsThread.WorkerReportsProgress = true;
            updateCbsThread.WorkerSupportsCancellation = true;
            updateCbsThread.DoWork += new DoWorkEventHandler(UpdateEvvelia);
            updateCbsThread.ProgressChanged += new ProgressChangedEventHandler(UpdateCbsThreadProgressChanged);
            updateCbsThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(UpdateRunWorkerCompleted);
        }

        /// <summary>
        /// Runs on the UI thread once UpdateEvvelia returns, whatever the outcome, and only
        /// relabels the Exit button. The button still closes the form through CancelButton_Click.
        /// </summary>
        private void UpdateRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnExit.Text = "Finished";
        }

        /// <summary>
        /// Receives every ReportProgress call from the stages. A percentage of 0 is used for
        /// status-only reports, so it is skipped here to keep the bar where the last stage left it;
        /// for example, the row "Decrypt manifest." is sent with 0 and leaves the bar at 10.
        /// </summary>
        private void UpdateCbsThreadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage != 0)
            {
                updateProgressBar.Value = e.ProgressPercentage;
            }

            // UserState is only ever a ListViewItem in this class, so the cast always gets a row.
            if (e.UserState != null)
            {
                ListViewItem lvi = e.UserState as ListViewItem;
                // The tooltip repeats the text so that messages wider than the single 380-pixel
                // column can still be read.
                lvi.ToolTipText = lvi.Text;
                updateStatusView.Items.Add(lvi);

                if (updateStatusView.Items.Count > 0)
                {
                    // Scrolls to the newest row so the latest status stays in view.
                    updateStatusView.EnsureVisible(updateStatusView.Items.Count - 1);
                }
            }
        }

        /// <summary>
        /// Worker entry point: resolves the install, download and restore-point folders, then
        /// drives the state machine. Each stage method returns the state to run next, and the
        /// switch runs one stage per pass.
        /// </summary>
        private void UpdateEvvelia(object sender, DoWorkEventArgs e)
        {
            log.Write(Log.MsgType.Trace, "Enter UpdateEvvelia()");

            // The first stage is set here, before anything else runs, so that CancelButton_Click
            // can tell whether the update has started.
            state = UpdateState.DownloadManifest;

            using (RegistryKey subKey =
                Registry.LocalMachine.OpenSubKey(@"Software\Meldeza Corporation\Evvelia Bible Study", false))
            {
                // With no registry key there is no install path, so the worker returns before
                // creating any folder.
                if (subKey == null)
                {
                    return;
                }

                // If the value is missing, the current directory is used as the install root.
                installPath = subKey.GetValue("InstallPath", Environment.CurrentDirectory).ToString();

                // Later paths are built by plain string concatenation, so a trailing backslash is
                // required. For example, "C:\App" becomes "C:\App\", and the download folder
                // becomes "C:\App\Updates\".
                if (installPath.EndsWith(@"\") == false)
                {
                    installPath += @"\";
                }

                downloadPath = installPath + @"Updates\";
                restorePointPath = installPath + @"RestorePoint\";
            }

            if (!Directory.Exists(downloadPath))
            {
                Directory.CreateDirectory(downloadPath);
            }

            if (!Directory.Exists(restorePointPath))
            {
                Directory.CreateDirectory(restorePointPath);
            }

            // Each pass runs one stage. After a stage finishes, the fixed percentage for that
            // stage is reported, from 10 up to 90. Because the stage itself has already returned,
            // the bar shows how far the update has got, not the next stage.
            do
            {
                try
                {
                    switch (state)
                    {
                        case UpdateState.DownloadManifest:
                            {
                                state = DownloadManifest();
                                updateCbsThread.ReportProgress(10);
                                break;
                            }
                        case UpdateState.DecryptManifest:
                            {
                                state = DecryptManifest();
                                updateCbsThread.ReportProgress(20);
                                break;
                            }
                        case UpdateState.CreateRestorePoint:
                            {
                                state = CreateRestorePoint();
                                updateCbsThread.ReportProgress(30);
                                break;
                            }
                        case UpdateState.CompareBinaryVersion:
                            {
                                state = CompareBinaryVersion();
                                updateCbsThread.ReportProgress(40);
                                break;
                            }
                        case UpdateState.CompareFileVersion:
                            {
                                state = CompareFileVersion();
                                updateCbsThread.ReportProgress(50);
                                break;
                            }
                        case UpdateState.DownloadProgramFiles:
                            {
                                state = DownloadProgramFiles();
                                updateCbsThread.ReportProgress(60);
                                break;
                            }
                        case UpdateState.UpdateApplication:
                            {
                                state = UpdateApplication();
                                updateCbsThread.ReportProgress(70);
                                break;
                            }
                        case UpdateState.RemoveRestorePoint:
                            {
                                state = RemoveRestorePoint();
                                updateCbsThread.ReportProgress(80);
                                break;
                            }
                        case UpdateState.Rollback:
                            {
                                state = Rollback();
                                updateCbsThread.ReportProgress(90);
                                break;
                            }
                    }
                }
                catch (Exception ex)
                {
                    log.Write(Log.MsgType.Exception, ex.Message);
                }

                // exitUpdate is set from the UI thread by the Exit button. It is only checked
                // between stages, so the stage that is running always finishes first.
                if (exitUpdate)
                {
                    updateCbsThread.ReportProgress(0,
                        new ListViewItem("Updated exited early.", UpdateStatusListView.ImageType.Error));
                    state = UpdateState.FailedState;
                }

                // Both end states push the bar to 100 and then add a closing row. The loop
                // condition below stops on either of them.
                if (state == UpdateState.FailedState)
                {
                    updateCbsThread.ReportProgress(100);
                    updateCbsThread.ReportProgress(0,
                        new ListViewItem("Update failed.", UpdateStatusListView.ImageType.Error));
                }

                if (state == UpdateState.ExitUpdate)
                {
                    updateCbsThread.ReportProgress(100);
                    updateCbsThread.ReportProgress(0,
                        new ListViewItem("Update completed.", UpdateStatusListView.ImageType.Information));
                }
            } while (state != UpdateState.FailedState && state != UpdateState.ExitUpdate);

            // The download folder is deleted whatever the outcome, together with the manifest and
            // any downloaded files. The restore-point folder is left to RemoveRestorePoint.
            if (Directory.Exists(downloadPath))
            {
                Directory.Delete(downloadPath, true);
            }

            // Releases CancelButton_Click, which may be waiting on this event before closing the
            // form.
            exitEvent.Set();
            log.Write(Log.MsgType.Trace, "Exit UpdateEvvelia()");
        }

        /// <summary>
        /// Loads the proxy settings from the registry into fields. It is called before each
        /// download so that changes made through the Proxy dialog apply to the next request. Any
        /// failure is logged, and the fields keep whatever they held before.
        /// </summary>
        private void InitProxy()
        {
            log.Write(Log.MsgType.Trace, "Enter InitProxy()");
            try
            {
                using (RegistryKey subKey =
                    Registry.LocalMachine.OpenSubKey(@"Software\Meldeza Corporation\Evvelia Bible Study", false))
                {
                    string username = subKey.GetValue("ProxyUserName", "").ToString();

                    if (username.Contains(@"\"))
                    {
                        char[] delimiterChars = { ' ', '\\' };
                        string[] tokens =
                            username.Split(delimiterChars, 2,
                                           StringSplitOptions.RemoveEmptyEntries);

                        proxyUserDomain = tokens[0];
                        proxyUsername = tokens[1];
                    }
                    else
                    {
                        proxyUsername = username;
                    }

                    // The registry value is converted to a bool; when the value is absent, the
                    // default of 0 gives false.
                    proxyEnabled = Convert.ToBoolean(subKey.GetValue("ProxyEnabled", 0));

                    // The stored password is decrypted only when the proxy is enabled. The
                    // username read above is part of the key, so the username must be loaded
                    // first.
                    if (proxyEnabled)
                    {
                        string key = subKey.GetValue("ProxyPassword", "").ToString();
                        proxyPassword = Encryption.DecryptString(key, proxyUsername + "...");
                    }

                    proxyName = subKey.GetValue("ProxyAddress", "myproxy.mydomain.com").ToString();
                    proxyPort = Convert.ToInt32(subKey.GetValue("ProxyPort", 80));
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Exception, "We were unable to InitProxy.", ex);
            }
            log.Write(Log.MsgType.Trace, "Exit InitProxy()");
        }

        /// <summary>
        /// First stage: downloads the encrypted manifest and its companion data file into the
        /// download folder. Any download failure is reported as "no new updates" and ends with
        /// ExitUpdate rather than a failure.
        /// </summary>
        private UpdateState DownloadManifest()
        {
            UpdateState state = UpdateState.FailedState;

            log.Write(Log.MsgType.Trace, "Enter DownloadManifest()");

            try
            {
                FileVersionInfo fv = FileVersionInfo.GetVersionInfo(Path.Combine(installPath, "EvveliaUI.exe"));
                // Only an installed main executable whose file version starts with "1.2" is
                // updated. Any other version stops the update here as a normal exit, and nothing
                // is downloaded or changed.
                if (!fv.FileVersion.StartsWith("1.2"))
                {
                    updateCbsThread.ReportProgress(0,
                        new ListViewItem("Updating not supported.", UpdateStatusListView.ImageType.Information));
                    updateCbsThread.ReportProgress(0,
                        new ListViewItem("Download new version at http://www.vendor.example/.",
                                         UpdateStatusListView.ImageType.Information));
                    return UpdateState.ExitUpdate;
                }

                InitProxy();

                using (WebClient client = new WebClient())
                {
                    // The same proxy setup appears in DownloadFile. Credentials are attached only
                    // when both username and password are present, and a domain is added only when
                    // InitProxy split one off.
                    if (proxyEnabled)
                    {
                        client.Proxy = new WebProxy(proxyName, proxyPort);

                        if (string.IsNullOrEmpty(proxyUserDomain) &&
                            !string.IsNullOrEmpty(proxyPassword) &&
                            !string.IsNullOrEmpty(proxyUsername))
                        {
                            client.Proxy.Credentials = new NetworkCredential(proxyUsername, proxyPassword);
                        }
                        else if (!string.IsNullOrEmpty(proxyUserDomain) &&
                                 !string.IsNullOrEmpty(proxyPassword) &&
                                 !string.IsNullOrEmpty(proxyUsername))
                        {
                            client.Proxy.Credentials = new NetworkCredential(proxyUsername, proxyPassword,
                                                                             proxyUserDomain);
                        }
                    }

                    string remoteManifestFileName =
                        string.Format("http://www.vendor.example/updates/{0}/rendavio.bin", UpdateWebLocation);
                    // Both files are saved under fixed names, and DecryptManifest reads them back
                    // from those names.
                    client.DownloadFile(new Uri(remoteManifestFileName), downloadPath + "rendavio.bin");

                    string remoteDataFileName =
                        string.Format("http://www.vendor.example/updates/{0}/data.bin", UpdateWebLocation);
                    client.DownloadFile(new Uri(remoteDataFileName), downloadPath + "data.bin");
                }

                // The decrypted password is cleared once the downloads are done. InitProxy reloads
                // it for each later download.
                proxyPassword = "";

                updateCbsThread.ReportProgress(0, new ListViewItem("Download manifest.", UpdateStatusListView.ImageType.Information));
                state = UpdateState.DecryptManifest;
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Exception, "We were unable to download the manifest.", ex);
                updateCbsThread.ReportProgress(0,
                    new ListViewItem("There are no new updates.", UpdateStatusListView.ImageType.Information));
                state = UpdateState.ExitUpdate;
            }
            log.Write(Log.MsgType.Trace, "Exit DownloadManifest()");
            return state;
        }

        /// <summary>
        /// Decrypts the two downloaded files into the shared manifest document. The compare stages
        /// query that document with XPath, so this stage must succeed before they run.
        /// </summary>
        private UpdateState DecryptManifest()
        {
            UpdateState state = UpdateState.FailedState;
            log.Write(Log.MsgType.Trace, "Enter DecryptManifest()");
            try
            {
                manifest.InnerXml = Encryption.DecryptXmlFile(downloadPath + "rendavio.bin", downloadPath + "data.bin");

                updateCbsThread.ReportProgress(0, new ListViewItem("Decrypt manifest.", UpdateStatusListView.ImageType.Information));
                state = UpdateState.CreateRestorePoint;
            }
            catch (Exception ex)
            {
                updateCbsThread.ReportProgress(0, new ListViewItem("We were unable to decrypt the manifest.", UpdateStatusListView.ImageType.Error));
                updateCbsThread.ReportProgress(0, new ListViewItem(ex.Message, UpdateStatusListView.ImageType.Error));
                state = UpdateState.FailedState;
                log.Write(Log.MsgType.Exception, ex.Message);
                log.Write(Log.MsgType.Exception, "We were unable to decrypt the manifest.", ex);
            }
            log.Write(Log.MsgType.Trace, "Exit DecryptManifest()");
            return state;
        }

        /// <summary>
        /// Replaces any older restore point with a fresh copy of the install tree. Rollback copies
        /// files back from this copy, and RemoveRestorePoint deletes it at the end.
        /// </summary>
        private UpdateState CreateRestorePoint()
        {
            UpdateState state = UpdateState.FailedState;
            log.Write(Log.MsgType.Trace, "Enter CreateRestorePoint()");
            try
            {
                // The list of files is taken before the old restore point is deleted. The
                // restore-point folder is skipped by name in the loop below, so its files are
                // never copied into itself.
                string[] filesToBackup = Directory.GetFiles(installPath, "*.*", SearchOption.AllDirectories);

                if (Directory.Exists(restorePointPath))
                {
                    // The attributes of the files directly inside the folder are reset to Normal,
                    // because Directory.Delete fails on read-only files.
                    foreach (string file in Directory.GetFiles(restorePointPath))
                    {
                        FileInfo fileInfo = new FileInfo(file);
                        File.SetAttributes(file, FileAttributes.Normal);
                    }

                    Directory.Delete(restorePointPath, true);
                }

                foreach (string fileName in filesToBackup)
                {
                    // The updater's own executable and several folders are left out. The tests are
                    // substring matches on the full path, so a folder such as "\Modules2" is
                    // skipped as well.
                    if (Path.GetFileName(fileName) == "RendaVio.exe" ||
                        fileName.Contains(@"\Website") ||
                        fileName.Contains(@"\Modules") ||
                        fileName.Contains(@"\Setup") ||
                        fileName.Contains(@"\RestorePoint") ||
                        fileName.Contains(@"\Updates"))
                    {
                        continue;
                    }

                    try
                    {
                        // The install root is stripped to get a relative path. For example, with
                        // root "C:\App\", the file "C:\App\bin\a.dll" becomes "bin\a.dll" and is
                        // copied to restorePointPath + "bin\a.dll", after the folder
                        // restorePointPath + "bin" is created.
                        string path = fileName.Replace(installPath, "");
                        string folderName = restorePointPath + Path.GetDirectoryName(path);
                        string destPath = restorePointPath + path;

                        if (!Directory.Exists(folderName))
                        {
                            Directory.CreateDirectory(folderName);
                        }

                        File.Copy(fileName, destPath, true);
                    }
                    catch (Exception ex)
                    {
                        log.Write(Log.MsgType.Exception, "We were unable to CreateRestorePoint.", ex);
                    }
                }

                updateCbsThread.ReportProgress(0, new ListViewItem("Create restore point.", UpdateStatusListView.ImageType.Information));
                state = UpdateState.CompareBinaryVersion;
            }
            catch (Exception ex)
            {
                updateCbsThread.ReportProgress(0, new ListViewItem("We were unable to create a restore point for rollback.", UpdateStatusListView.ImageType.Error));
                updateCbsThread.ReportProgress(0, new ListViewItem(ex.Message, UpdateStatusListView.ImageType.Error));
                state = UpdateState.FailedState;
                log.Write(Log.MsgType.Exception, "We were unable to create a restore point for rollback.", ex);
            }
            log.Write(Log.MsgType.Trace, "Exit CreateRestorePoint()");
            return state;
        }

        /// <summary>
        /// Reads the binary entries from the manifest and queues an "add" for each installed binary
        /// that is older than the manifest version, or a "remove" where the manifest says so. The
        /// queued entries go into copyList, and their expected hashes go into fileHashes for
        /// DownloadFile to check.
        /// </summary>
        private UpdateState CompareBinaryVersion()
        {
            UpdateState state = UpdateState.FailedState;
            log.Write(Log.MsgType.Trace, "Enter CompareBinaryVersion()");
            try
            {
                XmlNamespaceManager xmlns = new XmlNamespaceManager(manifest.NameTable);
                xmlns.AddNamespace("cbs", "http://www.meldeza.com/schema");
                XmlNodeList nodes =
                    manifest.SelectNodes(
                        @"//cbs:azoiccorporation//cbs:credobiblestudy//cbs:binarylist//cbs:binary", xmlns);
                if (nodes.Count != 0)
                {
                    // If the main application is running, the worker asks the user through Invoke,
                    // because DoWork runs off the UI thread. "Yes" kills the first process found,
                    // waits a second for it to exit, and carries on. "No" goes straight to
                    // RemoveRestorePoint, so the update ends without changing anything.
                    Process[] processByName = Process.GetProcessesByName("EvveliaUI");
                    foreach (Process process in processByName)
                    {
                        DialogResult result = (DialogResult)this.Invoke(new Func<DialogResult>(() =>
                            MessageBox.Show(this, "Updating Evvelia Bible Study requires the application to be closed.",
                                            "Do you want to close Evvelia Bible Study now?", MessageBoxButtons.YesNo)));
                        if (result == DialogResult.Yes)
                        {
                            process.Kill();
                            Thread.Sleep(1000);
                            break;
                        }

                        return UpdateState.RemoveRestorePoint;
                    }

                    foreach (XmlNode node in nodes)
                    {
                        char[] trimCharacters = { '\r', '\n', ' ' };
                        // Attribute values are trimmed of line breaks and spaces, which XML text
                        // can carry. The path that results, directory + "\" + name, such as
                        // ".\bin\a.dll", is the key used in copyList and fileHashes.
                        string name = node.Attributes["name"].Value.Trim(trimCharacters);
                        string directory = node.Attributes["directory"].Value.Trim(trimCharacters);
                        string full = directory + @"\" + name;
                        string hash = node.Attributes["hash"].Value.Trim(trimCharacters);
                        string version = node.Attributes["version"].Value.Trim(trimCharacters);
                        // GetPathWithinFolder throws if the manifest path would resolve outside
                        // the install folder, and the catch below turns that into FailedState.
                        string installed = GetPathWithinFolder(installPath, full);
                        string function = node.Attributes["function"].Value.Trim(trimCharacters);
                        // ReadAllBytes throws if the file is not installed, which makes this whole
                        // stage fail. Binaries listed in the manifest are expected to be present.
                        byte[] data = File.ReadAllBytes(installed);
                        FileVersionInfo verInfo = FileVersionInfo.GetVersionInfo(installed);
                        string checksum = Encryption.GenerateHashDigest(data, Evvelia.Common.Types.HashType.MD5);
                        string installedVersion = verInfo.FileVersion;

                        char[] delimiterChars = { '.', ' ' };
                        // Both versions are split into at most four parts on dots and spaces. A
                        // value with fewer parts, such as "1.2.3", fails the length check and is
                        // reported as a corrupt manifest.
                        string[] ver = version.Split(delimiterChars, 4, StringSplitOptions.RemoveEmptyEntries);
                        string[] installedParts = installedVersion.Split(delimiterChars, 4, StringSplitOptions.RemoveEmptyEntries);

                        if (ver.Length != 4 || installedParts.Length != 4)
                        {
                            updateCbsThread.ReportProgress(0,
                                                           new ListViewItem("The update manifest is corrupt.",
                                                                            UpdateStatusListView.ImageType.Error));
                            state = UpdateState.FailedState;
                            continue;
                        }

                        int v1 = Convert.ToInt32(ver[0]);
                        int v2 = Convert.ToInt32(ver[1]);
                        int v3 = Convert.ToInt32(ver[2]);
                        int v4 = Convert.ToInt32(ver[3]);

                        int cv1 = Convert.ToInt32(installedParts[0]);
                        int cv2 = Convert.ToInt32(installedParts[1]);
                        int cv3 = Convert.ToInt32(installedParts[2]);
                        int cv4 = Convert.ToInt32(installedParts[3]);

                        // The function is compared exactly to "remove" here, and a removal is
                        // queued only if the file exists.
                        if (function == "remove" && File.Exists(installed))
                        {
                            UpdateInformation updateInfoR = new UpdateInformation {SourcePath = "", TargetPath = full, Function = function.ToLower()};
                            copyList.Add(updateInfoR);
                        }
                        else if (new Version(cv1, cv2, cv3, cv4) < new Version(v1, v2, v3, v4))
                        {
                            UpdateInformation updateInfo = new UpdateInformation();
                            updateInfo.Function = function.ToLower();
                            // The download URL is built from the update location and the manifest
                            // path with its leading dots removed and its backslashes turned into
                            // slashes, then escaped with Uri.EscapeDataString.
                            updateInfo.SourcePath =
                                string.Format(@"http://www.vendor.example/updates/{0}{1}", UpdateWebLocation,
                                              Uri.EscapeDataString(full.TrimStart('.').Replace(@"\", "/")));
                            updateInfo.TargetPath = full;
                            copyList.Add(updateInfo);
                            fileHashes[full] = hash;
                            // The matching subfolder under the download folder is created now,
                            // because DownloadFile saves to that relative path and WebClient does
                            // not create folders.
                            Directory.CreateDirectory(downloadPath + directory.TrimStart('.', '\\', '/'));

                            updateCbsThread.ReportProgress(0,
                                                           new ListViewItem(
                                                               string.Format("A new version of \"{0}\" is available. ({1})", name,version),
                                                               UpdateStatusListView.ImageType.Information));
                        }
                    }

                    state = UpdateState.CompareFileVersion;
                }
                else
                {
                    updateCbsThread.ReportProgress(0, new ListViewItem("The update manifest is corrupt.", UpdateStatusListView.ImageType.Error));
                    state = UpdateState.FailedState;
                }
            }
            catch (Exception ex)
            {
                updateCbsThread.ReportProgress(0, new ListViewItem("We were unable to compare the version in the manifest.", UpdateStatusListView.ImageType.Error));
                updateCbsThread.ReportProgress(0, new ListViewItem(ex.Message, UpdateStatusListView.ImageType.Error));
                state = UpdateState.FailedState;
                log.Write(Log.MsgType.Exception, "We were unable to compare the version in the manifest.", ex);
            }
            log.Write(Log.MsgType.Trace, "Exit CompareBinaryVersion()");
            return state;
        }

        /// <summary>
        /// Applies the same scheme to plain data files, but decides by MD5 hash instead of version.
        /// Its entries are appended to the same copyList and fileHashes after the binaries.
        /// </summary>
        private UpdateState CompareFileVersion()
        {
            UpdateState state = UpdateState.FailedState;
            log.Write(Log.MsgType.Trace, "Enter CompareFileVersion()");
            try
            {
                XmlNamespaceManager xmlns = new XmlNamespaceManager(manifest.NameTable);
                xmlns.AddNamespace("cbs", "http://www.meldeza.com/schema");
                XmlNodeList nodes = manifest.SelectNodes(@"//cbs:azoiccorporation//cbs:credobiblestudy//cbs:filelist//cbs:file", xmlns);

                if (nodes.Count != 0)
                {
                    Process[] processByName = Process.GetProcessesByName("EvveliaUI");
                    foreach (Process process in processByName)
                    {
                        DialogResult result = (DialogResult)this.Invoke(new Func<DialogResult>(() =>
                            MessageBox.Show(this, "Updating Evvelia Bible Study requires the application to be closed.",
                                            "Do you want to close Evvelia Bible Study now?", MessageBoxButtons.YesNo)));
                        if (result == DialogResult.Yes)
                        {
                            process.Kill();
                            Thread.Sleep(1000);
                            break;
                        }

                        return UpdateState.RemoveRestorePoint;
                    }

                    foreach (XmlNode node in nodes)
                    {
                        char[] trimCharacters = { '\r', '\n', ' ' };
                        string name = node.Attributes["name"].Value.Trim(trimCharacters);
                        string directory = node.Attributes["directory"].Value.Trim(trimCharacters);
                        string full = directory + @"\" + name;
                        string hash = node.Attributes["hash"].Value.Trim(trimCharacters);
                        string function = node.Attributes["function"].Value.Trim(trimCharacters);
                        string installed = GetPathWithinFolder(installPath, full);
                        byte[] data = null;
                        string checksum = string.Empty;

                        // A file that is missing leaves checksum empty, and an empty checksum
                        // never equals a non-empty manifest hash, so a missing "add" file is
                        // always queued for download.
                        if (File.Exists(installed))
                        {
                            data = File.ReadAllBytes(installed);
                            checksum = Encryption.GenerateHashDigest(data, Evvelia.Common.Types.HashType.MD5);
                        }

                        if (function.ToLower() == "remove" && File.Exists(installed))
                        {
                            UpdateInformation updateInfoR = new UpdateInformation { SourcePath = "", TargetPath = full, Function = function.ToLower() };
                            copyList.Add(updateInfoR);
                        }
                        else if (checksum != hash && function.ToLower() == "add")
                        {
                            UpdateInformation updateInfo = new UpdateInformation();
                            updateInfo.SourcePath =
                                string.Format(@"http://www.vendor.example/updates/{0}{1}", UpdateWebLocation,
                                              Uri.EscapeDataString(full.TrimStart('.').Replace(@"\", "/")));
                            updateInfo.TargetPath = full;
                            updateInfo.Function = function.ToLower();
                            copyList.Add(updateInfo);
                            fileHashes[full] = hash;

                            char[] leadingPathChars = {'.','\\','/'};
                            string path = downloadPath + directory.TrimStart(leadingPathChars);
                            if (!Directory.Exists(path))
                            {
                                Directory.CreateDirectory(path);
                            }

                            updateCbsThread.ReportProgress(0,
                                                           new ListViewItem(
                                                               string.Format("A new version of \"{0}\" is available.", name),
                                                               UpdateStatusListView.ImageType.Information));
                        }
                    }
                }
                else
                {
                    updateCbsThread.ReportProgress(0, new ListViewItem("The update manifest is corrupt.", UpdateStatusListView.ImageType.Error));
                    state = UpdateState.FailedState;
                }

                state = UpdateState.DownloadProgramFiles;
            }
            catch (Exception ex)
            {
                updateCbsThread.ReportProgress(0, new ListViewItem("We were unable to compare the version of file.", UpdateStatusListView.ImageType.Error));
                updateCbsThread.ReportProgress(0, new ListViewItem(ex.Message, UpdateStatusListView.ImageType.Error));
                state = UpdateState.FailedState;
                log.Write(Log.MsgType.Exception, "We were unable to compare the version in the manifest.", ex);
            }
            log.Write(Log.MsgType.Trace, "Exit CompareFileVersion()");
            return state;
        }

        /// <summary>
        /// Downloads the specified file from the update web site.
        /// </summary>
        /// <param name="oInfo">The UpdateInformation object.</param>
        private void DownloadFile(UpdateInformation oInfo)
        {
            log.Write(Log.MsgType.Trace, "Enter DownloadFile()");
            InitProxy();

            using (WebClient client = new WebClient())
            {
                if (proxyEnabled)
                {
                    client.Proxy = new WebProxy(proxyName, proxyPort);

                    if (string.IsNullOrEmpty(proxyUserDomain) &&
                        !string.IsNullOrEmpty(proxyPassword) &&
                        !string.IsNullOrEmpty(proxyUsername))
                    {
                        client.Proxy.Credentials = new NetworkCredential(proxyUsername, proxyPassword);
                    }
                    else if (!string.IsNullOrEmpty(proxyUserDomain) &&
                            !string.IsNullOrEmpty(proxyPassword) &&
                            !string.IsNullOrEmpty(proxyUsername))
                    {
                        client.Proxy.Credentials = new NetworkCredential(proxyUsername, proxyPassword, proxyUserDomain);
                    }
                }

                char[] leadingPathChars = { '.', '\\', '/' };
                // The leading ".", "\" and "/" characters are trimmed so that ".\bin\a.dll"
                // becomes "bin\a.dll" under the download folder. GetPathWithinFolder rejects any
                // target that escapes that folder.
                string path = GetPathWithinFolder(downloadPath, oInfo.TargetPath.TrimStart(leadingPathChars));

                log.Write(Log.MsgType.Trace, "Download {0} -> {1}", oInfo.SourcePath, path);
                client.DownloadFile(oInfo.SourcePath, path);

                string expectedHash;
                byte[] downloaded = File.ReadAllBytes(path);
                // The hash comparison ignores case, so hex digests written in upper or lower case
                // both match.
                if (!fileHashes.TryGetValue(oInfo.TargetPath, out expectedHash) ||
                    !string.Equals(Encryption.GenerateHashDigest(downloaded, Evvelia.Common.Types.HashType.MD5),
                                   expectedHash, StringComparison.OrdinalIgnoreCase))
                {
                    File.Delete(path);
                    throw new InvalidDataException(
                        string.Format("The downloaded file \"{0}\" does not match the update manifest.", oInfo.TargetPath));
                }
            }
            // The password is cleared again after every file, since InitProxy reloads it at the
            // start of each call.
            proxyPassword = "";
            log.Write(Log.MsgType.Trace, "Exit DownloadFile()");
        }

        /// <summary>
        /// Works through copyList: "add" entries are downloaded and verified, and "remove" entries
        /// are deleted at this point. The first failure stops the loop and leads to Rollback. An
        /// empty list skips straight to cleanup.
        /// </summary>
        private UpdateState DownloadProgramFiles()
        {
            UpdateState state = UpdateState.FailedState;
            log.Write(Log.MsgType.Trace, "Enter DownloadProgramFiles()");

            if (copyList.Count == 0)
            {
                updateCbsThread.ReportProgress(0, new ListViewItem("No updates available.", UpdateStatusListView.ImageType.Information));
                state = UpdateState.RemoveRestorePoint;
                return state;
            }

            try
            {
                foreach (UpdateInformation oInfo in copyList)
                {
                    if (oInfo.Function.ToLower() == "add")
                    {
                        DownloadFile(oInfo);
                    }
                    else if (oInfo.Function.ToLower() == "remove" && File.Exists(oInfo.TargetPath))
                    {
                        File.Delete(oInfo.TargetPath);
                    }
                }

                state = UpdateState.UpdateApplication;
            }
            catch (Exception ex)
            {
                updateCbsThread.ReportProgress(0, new ListViewItem("Unable to download files.", UpdateStatusListView.ImageType.Error));
                updateCbsThread.ReportProgress(0, new ListViewItem(ex.Message, UpdateStatusListView.ImageType.Error));
                state = UpdateState.Rollback;
                log.Write(Log.MsgType.Exception, "Unable to download files.", ex);
            }
            log.Write(Log.MsgType.Trace, "Exit DownloadProgramFiles()");
            return state;
        }

        /// <summary>
        /// Updates the application files using the specified UpdateInformation.
        /// </summary>
        /// <param name="oInfo">The UpdateInformation object.</param>
        private void UpdateItem(UpdateInformation oInfo)
        {
            log.Write(Log.MsgType.Trace, "Enter UpdateItem()");
            char[] leadingPathChars = { '.', '\\', '/' };
            string relativePath = oInfo.TargetPath.TrimStart(leadingPathChars);
            string sourcePath = GetPathWithinFolder(downloadPath, relativePath);
            string targetPath = GetPathWithinFolder(installPath, relativePath);

            string targetFolder = Path.GetDirectoryName(targetPath);
            if (!Directory.Exists(targetFolder))
            {
                Directory.CreateDirectory(targetFolder);
            }

            log.Write(Log.MsgType.Trace, string.Format("source[{0}] target[{1}]", sourcePath, targetPath));
            File.Copy(sourcePath, targetPath, true);


            updateCbsThread.ReportProgress(0, new ListViewItem(string.Format("Updated {0}", Path.GetFileNameWithoutExtension(targetPath)), UpdateStatusListView.ImageType.Information));
            log.Write(Log.MsgType.Trace, "Exit UpdateItem()");
        }

        /// <summary>
        /// Copies every downloaded "add" entry into the install folder. Any failure sends the state
        /// machine to Rollback, and success goes on to RemoveRestorePoint.
        /// </summary>
        private UpdateState UpdateApplication()
        {
            UpdateState state = UpdateState.FailedState;
            log.Write(Log.MsgType.Trace, "Enter UpdateApplication()");
            if (copyList.Count == 0)
            {
                updateCbsThread.ReportProgress(0, new ListViewItem("No updates available.", UpdateStatusListView.ImageType.Information));
            }

            try
            {
                // The exact match with "add" works because the compare stages store Function in
                // lower case.
                foreach (UpdateInformation oInfo in copyList.Where(i => i.Function == "add"))
                {
                    // Updated is set before the copy, so an entry whose copy fails partway is
                    // still restored by Rollback.
                    oInfo.Updated = true;
                    UpdateItem(oInfo);
                }

                state = UpdateState.RemoveRestorePoint;
            }
            catch (Exception ex)
            {
                updateCbsThread.ReportProgress(0, new ListViewItem("Unable to update application.", UpdateStatusListView.ImageType.Error));
                updateCbsThread.ReportProgress(0, new ListViewItem(ex.Message, UpdateStatusListView.ImageType.Error));
                state = UpdateState.Rollback;
                log.Write(Log.MsgType.Exception, "Unable to update application.", ex);
            }
            log.Write(Log.MsgType.Trace, "Exit UpdateApplication()");
            return state;
        }

        /// <summary>
        /// Restores the file with the UpdateInformation managed object.
        /// </summary>
        /// <param name="oInfo">The UpdateInformation object.</param>
        private void RestoreItem(UpdateInformation oInfo)
        {
            char[] leadingPathChars = { '.', '\\', '/' };
            string restorePointFile = GetPathWithinFolder(restorePointPath, oInfo.TargetPath.TrimStart(leadingPathChars));
            string targetPath = GetPathWithinFolder(installPath, oInfo.TargetPath.TrimStart(leadingPathChars));
            if (File.Exists(restorePointFile))
            {
                File.Copy(restorePointFile, targetPath, true);
            }
        }

        /// <summary>
        /// Resolves relativePath under folder and refuses any result outside it. For example, with
        /// "C:\App\Updates", "bin\a.dll" gives "C:\App\Updates\bin\a.dll", while "..\x.dll" gives
        /// "C:\App\x.dll" and throws. The trailing separator keeps a sibling such as
        /// "C:\App\UpdatesX" from passing the prefix test.
        /// </summary>
        private static string GetPathWithinFolder(string folder, string relativePath)
        {
            string baseFolder = Path.GetFullPath(folder);
            if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFolder += Path.DirectorySeparatorChar;
            }

            string fullPath = Path.GetFullPath(Path.Combine(baseFolder, relativePath));
            if (!fullPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException(
                    string.Format("The path \"{0}\" is outside of \"{1}\".", relativePath, baseFolder));
            }

            return fullPath;
        }

        /// <summary>
        /// Restores only the entries marked Updated, which UpdateApplication sets on "add" entries.
        /// If it succeeds it moves on to RemoveRestorePoint, so a rolled-back update still ends
        /// with ExitUpdate.
        /// </summary>
        private UpdateState Rollback()
        {
            UpdateState state = UpdateState.FailedState;
            log.Write(Log.MsgType.Trace, "Enter Rollback()");
            try
            {
                foreach (UpdateInformation oInfo in copyList)
                {
                    if (oInfo.Updated)
                    {
                        RestoreItem(oInfo);
                    }
                }
                state = UpdateState.RemoveRestorePoint;
            }
            catch (Exception ex)
            {
                updateCbsThread.ReportProgress(0, new ListViewItem("We were unable to roll back update.", UpdateStatusListView.ImageType.Error));
                updateCbsThread.ReportProgress(0, new ListViewItem(ex.Message, UpdateStatusListView.ImageType.Error));
                state = UpdateState.FailedState;
                log.Write(Log.MsgType.Exception, "We were unable to roll back update.", ex);
            }
            log.Write(Log.MsgType.Trace, "Exit Rollback()");
            return state;
        }

        /// <summary>
        /// The last stage on every path that does not fail. It deletes the restore point and
        /// returns ExitUpdate, which ends the loop in UpdateEvvelia.
        /// </summary>
        private UpdateState RemoveRestorePoint()
        {
            UpdateState state = UpdateState.FailedState;
            log.Write(Log.MsgType.Trace, "Enter RemoveRestorePoint()");
            try
            {
                if (Directory.Exists(restorePointPath))
                {
                    foreach (string file in Directory.GetFiles(restorePointPath))
                    {
                        FileInfo fileInfo = new FileInfo(file);
                        File.SetAttributes(file, FileAttributes.Normal);
                    }

                    Directory.Delete(restorePointPath, true);
                }

                updateCbsThread.ReportProgress(0, new ListViewItem("Remove restore point.", UpdateStatusListView.ImageType.Information));
                state = UpdateState.ExitUpdate;
            }
            catch (Exception ex)
            {
                updateCbsThread.ReportProgress(0, new ListViewItem("We were unable to remove restore point.", UpdateStatusListView.ImageType.Error));
                updateCbsThread.ReportProgress(0, new ListViewItem(ex.Message, UpdateStatusListView.ImageType.Error));
                state = UpdateState.FailedState;
                log.Write(Log.MsgType.Exception, "We were unable to remove restore point.", ex);
            }
            log.Write(Log.MsgType.Trace, "Exit RemoveRestorePoint()");
            return state;
        }

        /// <summary>
        /// The button is disabled before starting the worker, because RunWorkerAsync throws if the
        /// worker is already busy.
        /// </summary>
        private void btnUpdateNow_Click(object sender, System.EventArgs ev)
        {
            btnUpdateNow.Enabled = false;
            updateCbsThread.RunWorkerAsync();
        }

        /// <summary>
        /// While state is still DownloadManifest, the form closes at once without waiting.
        /// Otherwise exitUpdate is set and the form waits up to ten seconds for the worker to
        /// finish its current stage and set exitEvent.
        /// </summary>
        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            if (state != UpdateState.DownloadManifest)
            {
                exitUpdate = true;
                exitEvent.WaitOne(10000);
            }
            this.Close();
        }

        /// <summary>
        /// Shows the proxy settings dialog. InitProxy reads the settings from the registry again on
        /// the next download.
        /// </summary>
        private void btnProxy_Click(object sender, System.EventArgs e)
        {
            EvveliaProxy proxy = new EvveliaProxy();
            proxy.ShowDialog(this);
        }

        #region Designer Created Code

        /// <summary>
        /// Folder segment inserted into every manifest and file download URL.
        /// </summary>
        private const string UpdateWebLocation = "credobiblestudysfx-v1.3.0-x86-all-lang";
        private System.ComponentModel.IContainer components;
        private ProgressBar updateProgressBar;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private ListView updateStatusView;
        private Button btnUpdateNow;
        private Button btnExit;
        private ImageList imageList1;
        private ColumnHeader columnHeader1;
        private Button btnProxy;
        /// <summary>
        /// Filled by DecryptManifest and read with XPath by both compare stages.
        /// </summary>
        private XmlDocument manifest = new XmlDocument();
        /// <summary>
        /// Auto-reset and unsignalled at the start. The worker sets it when it finishes, and
        /// CancelButton_Click waits on it.
        /// </summary>
        private AutoResetEvent exitEvent = new AutoResetEvent(false);
        private int proxyPort = 80;
        /// <summary>
        /// Written by the UI thread and read by the worker between stages.
        /// </summary>
        private bool exitUpdate = false;
        private static Log log = Log.Instance;
        /// <summary>
        /// The current stage of the update. The worker writes it, and CancelButton_Click reads it
        /// to decide whether to wait.
        /// </summary>
        private UpdateState state;
        private string proxyUsername;
        private string proxyPassword;
        private string proxyUserDomain;
        private string proxyName;
        private bool proxyEnabled;
        /// <summary>
        /// installPath and the two folders below it end with a backslash and are set at the start
        /// of UpdateEvvelia.
        /// </summary>
        private string installPath;
        private string downloadPath;
        private string restorePointPath;
        private BackgroundWorker updateCbsThread;
        /// <summary>
        /// Entries queued by the compare stages, then consumed in order by the download, apply and
        /// rollback stages.
        /// </summary>
        private List<UpdateInformation> copyList = new List<UpdateInformation>();
        /// <summary>
        /// Expected MD5 for each queued "add" entry, keyed by the same manifest-relative path as
        /// UpdateInformation.TargetPath.
        /// </summary>
        private Dictionary<string, string> fileHashes = new Dictionary<string, string>();

        /// <summary>
        /// Disposes the designer component container together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RendaVioMain));
            this.updateProgressBar = new System.Windows.Forms.ProgressBar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.updateStatusView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnUpdateNow = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnProxy = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // updateProgressBar
            // 
            this.updateProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.updateProgressBar.Location = new System.Drawing.Point(6, 19);
            this.updateProgressBar.Name = "updateProgressBar";
            this.updateProgressBar.Size = new System.Drawing.Size(380, 26);
            this.updateProgressBar.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.updateStatusView);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(392, 128);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Update Status";
            // 
            // updateStatusView
            // 
            this.updateStatusView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.updateStatusView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.updateStatusView.FullRowSelect = true;
            this.updateStatusView.GridLines = true;
            this.updateStatusView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.updateStatusView.Location = new System.Drawing.Point(6, 20);
            this.updateStatusView.MultiSelect = false;
            this.updateStatusView.Name = "updateStatusView";
            this.updateStatusView.ShowGroups = false;
            this.updateStatusView.Size = new System.Drawing.Size(380, 97);
            this.updateStatusView.SmallImageList = this.imageList1;
            this.updateStatusView.TabIndex = 0;
            this.updateStatusView.UseCompatibleStateImageBehavior = false;
            this.updateStatusView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 380;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "OK.bmp");
            this.imageList1.Images.SetKeyName(1, "Critical.bmp");
            this.imageList1.Images.SetKeyName(2, "Warning.bmp");
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.updateProgressBar);
            this.groupBox2.Location = new System.Drawing.Point(12, 146);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(392, 61);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Overall Progress";
            // 
            // btnUpdateNow
            // 
            this.btnUpdateNow.Location = new System.Drawing.Point(171, 221);
            this.btnUpdateNow.Name = "btnUpdateNow";
            this.btnUpdateNow.Size = new System.Drawing.Size(89, 23);
            this.btnUpdateNow.TabIndex = 3;
            this.btnUpdateNow.Text = "Update Now";
            this.btnUpdateNow.UseVisualStyleBackColor = true;
            this.btnUpdateNow.Click += new System.EventHandler(this.btnUpdateNow_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(305, 221);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(93, 23);
            this.btnExit.TabIndex = 4;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // btnProxy
            // 
            this.btnProxy.Location = new System.Drawing.Point(18, 221);
            this.btnProxy.Name = "btnProxy";
            this.btnProxy.Size = new System.Drawing.Size(89, 23);
            this.btnProxy.TabIndex = 5;
            this.btnProxy.Text = "Proxy";
            this.btnProxy.UseVisualStyleBackColor = true;
            this.btnProxy.Click += new System.EventHandler(this.btnProxy_Click);
            // 
            // RendaVioMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 256);
            this.Controls.Add(this.btnProxy);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnUpdateNow);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RendaVioMain";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Evvelia Bible Study Update";
            this.TopMost = true;
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
