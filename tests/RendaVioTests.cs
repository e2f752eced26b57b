/*
 * Builds a throwaway installation and a matching update in a fresh temp folder, runs RendaVio's
 * Update Now against them and checks which installed files changed. Update compiles a stub
 * EvveliaUI.exe, writes an XML manifest holding MD5 hashes of the expected file contents, encrypts
 * it with a freshly generated key file and serves the tree from a FileServer on a free loopback
 * port. It then points the updater's install path and proxy registry values at that folder and
 * server, and always removes those values afterwards. RunUpdateNow drives the real form on the UI
 * thread and reads its private controls by reflection. The two tests differ only in whether the
 * served Guide.htm matches the hash the manifest lists for it.
 */
extern alias updater;

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LocalServer;
using Microsoft.Win32;
using updater::RendaVio;
using Xunit;
using Encryption = updater::Evvelia.Common.Utility.Encryption;
using HashType = updater::Evvelia.Common.Types.HashType;

namespace Evvelia.Tests
{
    /// <summary>
    /// RendaVio: the update from Update Now, against the local server reached through the proxy values.
    /// </summary>
    public class RendaVioTests
    {
        private const string RegistrySubKey = @"Software\Meldeza Corporation\Evvelia Bible Study";
        /// <summary>
        /// The served files are placed under www joined with this relative path, and the server's
        /// root is that www folder.
        /// </summary>
        private const string UpdateFolder = @"www.vendor.example/updates/credobiblestudysfx-v1.3.0-x86-all-lang";

        [Fact]
        public void UpdateReplacesTheChangedFileAndKeepsTheOthers()
        {
            string status;
            // The served content and the listed hash agree here, so Guide.htm is expected to be
            // replaced while Other.txt keeps its content.
            string install = Update("new guide", "new guide", out status);
            Assert.Contains("Updated Guide", status);
            Assert.Equal("new guide", File.ReadAllText(Path.Combine(install, "Help", "Guide.htm")));
            Assert.Equal("other", File.ReadAllText(Path.Combine(install, "Other.txt")));
            // After a successful update the test expects no RestorePoint folder to be left in the
            // install folder.
            Assert.False(Directory.Exists(Path.Combine(install, "RestorePoint")));
        }

        [Fact]
        public void FileWhoseHashDoesNotMatchIsNotInstalled()
        {
            string status;
            // The served file says "tampered guide" but the manifest lists the hash of "new
            // guide", so the update must refuse it and the old text must stay.
            string install = Update("tampered guide", "new guide", out status);
            Assert.Contains("does not match the update manifest", status);
            Assert.Equal("old guide", File.ReadAllText(Path.Combine(install, "Help", "Guide.htm")));
        }

        /// <summary>
        /// Installs EvveliaUI.exe 1.2, Help\Guide.htm and Other.txt, serves an update whose manifest lists Guide.htm
        /// with the hash of listedGuide and Other.txt unchanged, runs Update Now and returns the install folder and the status list.
        /// </summary>
        private static string Update(string servedGuide, string listedGuide, out string status)
        {
            // A new GUID folder on every call keeps the two tests from sharing install or served
            // files.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string install = Path.Combine(folder, "install");
            string served = Path.Combine(folder, "www", UpdateFolder);
            Directory.CreateDirectory(Path.Combine(install, "Help"));
            Directory.CreateDirectory(Path.Combine(served, "Help"));
            File.WriteAllText(Path.Combine(install, "Help", "Guide.htm"), "old guide");
            File.WriteAllText(Path.Combine(install, "Other.txt"), "other");
            File.WriteAllText(Path.Combine(served, "Help", "Guide.htm"), servedGuide);
            CompilerResults ui = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(install, "EvveliaUI.exe") },
                "[assembly: System.Reflection.AssemblyFileVersion(\"1.2.0.0\")] class P { static void Main() { } }");
            // If compilation fails, there is no EvveliaUI.exe and the update run would test
            // nothing, so the test stops here.
            Assert.False(ui.Errors.HasErrors);

            // Other.txt is listed with the hash of "other", which is its installed content, so it
            // counts as unchanged; Guide.htm's hash comes from listedGuide and may differ from the
            // file actually served.
            File.WriteAllText(Path.Combine(served, "manifest.xml"),
                "<cbs:azoiccorporation xmlns:cbs=\"http://www.meldeza.com/schema\"><cbs:credobiblestudy>" +
                "<cbs:binarylist><cbs:binary name=\"EvveliaUI.exe\" directory=\".\" version=\"1.2.0.0\" hash=\"\" function=\"add\" /></cbs:binarylist>" +
                "<cbs:filelist><cbs:file name=\"Guide.htm\" directory=\".\\Help\" hash=\"" + Hash(listedGuide) + "\" function=\"add\" />" +
                "<cbs:file name=\"Other.txt\" directory=\".\" hash=\"" + Hash("other") + "\" function=\"add\" /></cbs:filelist>" +
                "</cbs:credobiblestudy></cbs:azoiccorporation>");
            // The key file is generated first because CryptXmlFile encrypts the credobiblestudy
            // node with it; the key file is written to the served folder.
            Encryption.CreateKeyFile(Path.Combine(served, "data.bin"));
            Encryption.CryptXmlFile(Path.Combine(served, "manifest.xml"), "cbs", "http://www.meldeza.com/schema",
                                    "//cbs:azoiccorporation/cbs:credobiblestudy", Path.Combine(served, "data.bin"));
            // CryptXmlFile leaves its output as manifest.bin, and the test serves it under the
            // name rendavio.bin.
            File.Move(Path.Combine(served, "manifest.bin"), Path.Combine(served, "rendavio.bin"));

            int port = FreePort();
            using (FileServer server = new FileServer(port, Path.Combine(folder, "www")))
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RegistrySubKey))
            {
                server.Start();
                key.SetValue("InstallPath", install);
                key.SetValue("ProxyEnabled", 1, RegistryValueKind.DWord);
                key.SetValue("ProxyAddress", "127.0.0.1");
                key.SetValue("ProxyPort", port, RegistryValueKind.DWord);
                key.SetValue("ProxyPassword", Encryption.EncryptString("", "..."));
                try
                {
                    status = RunUpdateNow();
                }
                finally
                {
                    // This runs even when RunUpdateNow throws; passing false to DeleteValue skips
                    // a value that is missing instead of throwing.
                    foreach (string name in new[] { "InstallPath", "ProxyEnabled", "ProxyAddress", "ProxyPort", "ProxyPassword" })
                    {
                        key.DeleteValue(name, false);
                    }
                }
            }

            return install;
        }

        /// <summary>
        /// Shows RendaVio's window, clicks Update Now, waits until the update has run and returns its status list.
        /// </summary>
        private static string RunUpdateNow()
        {
            // The form's worker, button and status list are private instance fields, so they are
            // read by reflection.
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // The delegate writes this variable, and its value is returned once UiThread.Run comes
            // back; an exception inside the form also ends up here as text.
            string status = null;
            UiThread.Run(() =>
            {
                try
                {
                    using (RendaVioMain form = new RendaVioMain())
                    {
                        BackgroundWorker worker = (BackgroundWorker)typeof(RendaVioMain).GetField("updateCbsThread", flags).GetValue(form);
                        Button updateNow = (Button)typeof(RendaVioMain).GetField("btnUpdateNow", flags).GetValue(form);
                        ListView list = (ListView)typeof(RendaVioMain).GetField("updateStatusView", flags).GetValue(form);
                        // When the worker finishes, each status line's text is joined with
                        // newlines, and closing the form ends Application.Run.
                        worker.RunWorkerCompleted += (s, e) =>
                        {
                            status = string.Join("\n", list.Items.Cast<ListViewItem>().Select(i => i.Text));
                            form.Close();
                        };
                        form.Shown += (s, e) =>
                        {
                            // The context is installed before the click because BackgroundWorker
                            // captures the current SynchronizationContext when it starts; from
                            // then on its reports are posted to this form.
                            SynchronizationContext.SetSynchronizationContext(new FormContext(form));
                            updateNow.PerformClick();
                        };
                        Application.Run(form);
                    }
                }
                catch (Exception ex)
                {
                    status = ex.ToString();
                }
            });
            return status;
        }

        /// <summary>
        /// Hands the worker's reports to the form's thread. Mono's own context sends them to the first thread that
        /// ever made a control in the process, which need not be this one (other tests make windows too).
        /// </summary>
        private sealed class FormContext : SynchronizationContext
        {
            /// <summary>
            /// Post marshals callbacks to this control's thread, so it must have a handle, which it
            /// has once the form is shown.
            /// </summary>
            private readonly Control control;

            public FormContext(Control control)
            {
                this.control = control;
            }

            public override void Post(SendOrPostCallback callback, object state)
            {
                // Posting goes through BeginInvoke, so the worker thread does not wait for the
                // callback to run.
                this.control.BeginInvoke(callback, state);
            }
        }

        private static string Hash(string text)
        {
            // The MD5 digest is taken over the UTF-8 bytes, the same input the manifest entries
            // are built from.
            return Encryption.GenerateHashDigest(System.Text.Encoding.UTF8.GetBytes(text), HashType.MD5);
        }

        internal static int FreePort()
        {
            // Binding to port 0 lets the system choose an unused port, and stopping the probe
            // releases it for the FileServer.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
