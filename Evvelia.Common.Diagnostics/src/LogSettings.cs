using System.Configuration;

namespace Evvelia.Common.Diagnostics
{
    /// <summary>
    /// The log's application settings: whether the log writes to its file and to the event log.
    /// </summary>
    internal sealed class LogSettings : ApplicationSettingsBase
    {
        #region Instance variable
        private static LogSettings defaultInstance = (LogSettings)ApplicationSettingsBase.Synchronized(new LogSettings());
        #endregion

        #region Properties
        /// <summary>
        /// The shared settings instance.
        /// </summary>
        public static LogSettings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Whether the log writes to Program.log in the working directory.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("True")]
        public bool FileLogEnabled
        {
            get
            {
                return (bool)this["FileLogEnabled"];
            }
        }

        /// <summary>
        /// Whether warnings and errors also go to the event log.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("False")]
        public bool EventLogEnabled
        {
            get
            {
                return (bool)this["EventLogEnabled"];
            }
        }
        #endregion
    }
}
