namespace BookViewer
{
    using System;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;
    using Evvelia.Common.Diagnostics;
    using Evvelia.Common.Resources;
    using Microsoft.Win32;

    /// <summary>
    /// Updates the updater: RendaVio never replaces itself, so before it runs the newest
    /// RendaVio.exe is fetched from the update server and put beside the program.
    /// </summary>
    public class AutoUpdateUpdater
    {
        /// <summary>
        /// Address of the newest updater on the update server.
        /// </summary>
        private const string UpdaterUrl = "http://www.vendor.example/updates/RendaVio.exe";

        private Log log = Log.Instance;

        /// <summary>
        /// Fetches the newest updater to RendaVio.exe.new and puts it in place of RendaVio.exe.
        /// Reaches the server through the proxy that RendaVio uses (HKLM ProxyEnabled, ProxyAddress,
        /// ProxyPort). A failure is logged and leaves the present updater as it is.
        /// </summary>
        public void DownloadAutoUpdate()
        {
            string updater = Path.Combine(Application.StartupPath, "RendaVio.exe");
            string download = updater + ".new";

            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Proxy = this.GetProxy() ?? client.Proxy;
                    client.DownloadFile(UpdaterUrl, download);
                }

                if (new FileInfo(download).Length > 0)
                {
                    File.Copy(download, updater, true);
                    this.log.Write(Log.MsgType.Information, "Updater fetched from {0}.", UpdaterUrl);
                }
            }
            catch (Exception ex)
            {
                this.log.Write(Log.MsgType.Warning, "Failed to fetch the updater: " + ex.Message, ex);
            }
            finally
            {
                if (File.Exists(download))
                {
                    File.Delete(download);
                }
            }
        }

        /// <summary>
        /// Reads the proxy of the update settings.
        /// </summary>
        /// <returns>The proxy, or null when none is set.</returns>
        private IWebProxy GetProxy()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Constants.EVVELIA_CONFIG_REGISTRY_SUBKEY, false))
            {
                if (key == null || !Convert.ToBoolean(key.GetValue("ProxyEnabled", 0)))
                {
                    return null;
                }

                return new WebProxy(key.GetValue("ProxyAddress", string.Empty).ToString(), Convert.ToInt32(key.GetValue("ProxyPort", 80)));
            }
        }
    }
}
