/*
 * Loads string resources from a Localize.dll assembly beside the application and shares one helper
 * for reading them. Instance creates the helper on first use with double-checked locking on
 * syncRoot, and the constructor locates the assembly and builds the ResourceManager. GetString
 * takes the same lock for each lookup. GetLanguageCode works on its own and reduces the current
 * culture to a supported two-letter code.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using Evvelia.Common.Diagnostics;
using System.Globalization;

namespace Evvelia.Common.Localize
{
    public sealed class ResourceHelper
    {
    		
		#region Instance variable
		/// <summary>
		/// Volatile, so a thread that skips the lock does not see a partly built helper.
		/// </summary>
		private static volatile ResourceHelper instance;
		private ResourceManager resourceManager;
		private static readonly Object syncRoot = new Object();
		private Log log = Log.Instance;
		#endregion

        #region Constructors
		
		/// <summary>
		/// If Localize.dll is missing, LoadFrom throws here and instance stays null, so the next
		/// Instance access tries again.
		/// </summary>
		private ResourceHelper()
		{
            // The path is resolved against the application's base directory, so the start
            // directory of the process does not matter.
            Assembly localizeAssembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Localize.dll"));
		    resourceManager = new ResourceManager(
                "Evvelia.Common.Localize.Resources",
                localizeAssembly
                );
		}
		#endregion

        #region Instance
        public static ResourceHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        // Checked again because another thread may have created the helper while
                        // this one waited for the lock.
                        if (instance == null)
                        {
                            instance = new ResourceHelper();
                        }
                    }
                }
                return instance;
            }
        }
        #endregion

        #region Methods
        public string GetString(string name)
        {
            lock (syncRoot)
            {
                // With no culture given, the lookup uses the current UI culture, not the
                // CurrentCulture that GetLanguageCode reads.
                return instance.resourceManager.GetString(name);
            }
        }
        #endregion

        public static string GetLanguageCode()
        {
            // For example "fr-CA" gives "fr", which is returned unchanged, while "ja-JP" gives
            // "ja", which falls to the default "en".
            string lang = CultureInfo.CurrentCulture.Name.Substring(0, 2).ToLowerInvariant();
            switch (lang)
            {
                case "ar":
                    return "ar";
                case "de":
                    return "de";
                case "en":
                    return "en";
                case "es":
                    return "es";
                case "fr":
                    return "fr";
                case "it":
                    return "it";
                case "pl":
                    return "pl";
                case "pt":
                    return "pt";
                case "zh":
                    return "zh";
                default:
                    return "en";
            }
        }
    }
}
