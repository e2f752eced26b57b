/*
 * Decides whether the product is registered by reading three values under a LocalMachine registry
 * key. The stored id must equal the hash from Encryption.GetMD5Hash of the first name, the last
 * name and a fixed suffix joined together. Any exception is written to the Log at Error level and
 * the result stays false.
 */
using System;
using System.Security;

using Evvelia.Common.Diagnostics;
using Evvelia.Common.Resources;
using Evvelia.Common.Utility;

using Microsoft.Win32;

namespace Evvelia.Common.Utility
{
    /// <summary>
    /// Checks the application license stored in the Windows registry
    /// </summary>
    public static class ApplicationLicense
    {
        #region Fields

        private static Log log = Log.Instance;

        #endregion

        #region Public Methods

        /// <summary>
        /// Checks windows registry to determine if software is currently registered
        /// </summary>
        public static bool GetLicense()
        {
            bool success = false;

            try
            {
                // OpenSubKey opens the key read-only and returns null when it is absent, which
                // leaves the result false. The using block closes the key on every path.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Constants.EVVELIA_CONFIG_REGISTRY_SUBKEY))
                {
                    if (key != null)
                    {
                        // GetValue returns null for a missing value, so calling ToString throws;
                        // the catch logs this and false is returned.
                        string id = key.GetValue("InstalledId").ToString();
                        string firstName = key.GetValue("FirstName").ToString();
                        string lastName = key.GetValue("LastName").ToString();
                        string text = ":)";

                        if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(firstName) && !string.IsNullOrEmpty(lastName))
                        {
                            // Both strings are upper-cased with the invariant culture, so letter
                            // case does not affect the match.
                            if (id.ToUpperInvariant() == Encryption.GetMD5Hash(firstName + lastName + text).ToUpperInvariant())
                                success = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message);
            }

            return success;
        }
        #endregion
    }
}
