namespace BookViewer.Properties
{
    using System.Configuration;

    /// <summary>
    /// Application settings of the program (EvveliaUI.exe.config), with their defaults.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)ApplicationSettingsBase.Synchronized(new Settings());

        /// <summary>
        /// Gets the settings of this run.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Gets the folder, under the working directory, of the images shown in the pages.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("Images")]
        public string ImagesDirectory
        {
            get { return (string)this["ImagesDirectory"]; }
        }
    }
}
