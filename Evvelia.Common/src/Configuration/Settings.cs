using System.Configuration;

namespace Evvelia.Common.Configuration
{
    /// <summary>
    /// The stored settings that AppSettings loads in its constructor and writes back in Save. The
    /// class is internal so that it does not clash with the main program's own Settings class.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        #region Instance variable
        private static Settings defaultInstance = (Settings)ApplicationSettingsBase.Synchronized(new Settings());
        #endregion

        #region Properties
        /// <summary>
        /// The shared settings instance.
        /// </summary>
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// The database type, stored as the number of its DatabaseType member: 3 is MicrosoftSqlCompact.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue(@"3")]
        public int DatabaseType
        {
            get
            {
                return (int)this["DatabaseType"];
            }
        }

        /// <summary>
        /// The connection string for Microsoft SQL Server.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string MSQLConnectionString
        {
            get
            {
                return (string)this["MSQLConnectionString"];
            }
        }

        /// <summary>
        /// The connection string for Microsoft SQL Server Express.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string MSQLExpressConnectionString
        {
            get
            {
                return (string)this["MSQLExpressConnectionString"];
            }
        }

        /// <summary>
        /// The connection string for SQL Server Compact: the database that the installer creates under the working directory.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue(@"Data Source=Database\bookview.cbs;")]
        public string MSQLCompactConnectionString
        {
            get
            {
                return (string)this["MSQLCompactConnectionString"];
            }
        }

        /// <summary>
        /// The connection string for the SharpSqlServer type.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string HSQLConnectionString
        {
            get
            {
                return (string)this["HSQLConnectionString"];
            }
        }

        /// <summary>
        /// The stored value of the ConvertJtoI option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ConvertJtoI
        {
            get
            {
                return (bool)this["ConvertJtoI"];
            }

            set
            {
                this["ConvertJtoI"] = value;
            }
        }

        /// <summary>
        /// The stored value of the ConvertUtoV option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ConvertUtoV
        {
            get
            {
                return (bool)this["ConvertUtoV"];
            }

            set
            {
                this["ConvertUtoV"] = value;
            }
        }

        /// <summary>
        /// The stored value of the ConvertAEtoÆ option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ConvertAEtoÆ
        {
            get
            {
                return (bool)this["ConvertAEtoÆ"];
            }

            set
            {
                this["ConvertAEtoÆ"] = value;
            }
        }

        /// <summary>
        /// The stored value of the ConvertOEtoŒ option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ConvertOEtoŒ
        {
            get
            {
                return (bool)this["ConvertOEtoŒ"];
            }

            set
            {
                this["ConvertOEtoŒ"] = value;
            }
        }

        /// <summary>
        /// The stored value of the EnableWordWrap option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool EnableWordWrap
        {
            get
            {
                return (bool)this["EnableWordWrap"];
            }

            set
            {
                this["EnableWordWrap"] = value;
            }
        }

        /// <summary>
        /// The stored value of the EnableAdminMode option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool EnableAdminMode
        {
            get
            {
                return (bool)this["EnableAdminMode"];
            }

            set
            {
                this["EnableAdminMode"] = value;
            }
        }

        /// <summary>
        /// The stored value of the EnableAccents option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool EnableAccents
        {
            get
            {
                return (bool)this["EnableAccents"];
            }

            set
            {
                this["EnableAccents"] = value;
            }
        }

        /// <summary>
        /// The stored value of the DisableAllHighlights option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool DisableAllHighlights
        {
            get
            {
                return (bool)this["DisableAllHighlights"];
            }

            set
            {
                this["DisableAllHighlights"] = value;
            }
        }

        /// <summary>
        /// The stored value of the SaveLayoutOnClose option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool SaveLayoutOnClose
        {
            get
            {
                return (bool)this["SaveLayoutOnClose"];
            }

            set
            {
                this["SaveLayoutOnClose"] = value;
            }
        }

        /// <summary>
        /// The stored value of the SaveOptionsOnClose option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool SaveOptionsOnClose
        {
            get
            {
                return (bool)this["SaveOptionsOnClose"];
            }

            set
            {
                this["SaveOptionsOnClose"] = value;
            }
        }

        /// <summary>
        /// The stored value of the WindowFont option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Segoe UI, 14.25pt")]
        public System.Drawing.Font WindowFont
        {
            get
            {
                return (System.Drawing.Font)this["WindowFont"];
            }

            set
            {
                this["WindowFont"] = value;
            }
        }

        /// <summary>
        /// The stored value of the HighlightFather option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool HighlightFather
        {
            get
            {
                return (bool)this["HighlightFather"];
            }

            set
            {
                this["HighlightFather"] = value;
            }
        }

        /// <summary>
        /// The stored value of the HighlightFatherColor option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Purple")]
        public System.Drawing.Color HighlightFatherColor
        {
            get
            {
                return (System.Drawing.Color)this["HighlightFatherColor"];
            }

            set
            {
                this["HighlightFatherColor"] = value;
            }
        }

        /// <summary>
        /// The stored value of the HighlightSon option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool HighlightSon
        {
            get
            {
                return (bool)this["HighlightSon"];
            }

            set
            {
                this["HighlightSon"] = value;
            }
        }

        /// <summary>
        /// The stored value of the HighlightSonColor option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Green")]
        public System.Drawing.Color HighlightSonColor
        {
            get
            {
                return (System.Drawing.Color)this["HighlightSonColor"];
            }

            set
            {
                this["HighlightSonColor"] = value;
            }
        }

        /// <summary>
        /// The stored value of the HighlightSpirit option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool HighlightSpirit
        {
            get
            {
                return (bool)this["HighlightSpirit"];
            }

            set
            {
                this["HighlightSpirit"] = value;
            }
        }

        /// <summary>
        /// The stored value of the HighlightSpiritColor option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Blue")]
        public System.Drawing.Color HighlightSpiritColor
        {
            get
            {
                return (System.Drawing.Color)this["HighlightSpiritColor"];
            }

            set
            {
                this["HighlightSpiritColor"] = value;
            }
        }

        /// <summary>
        /// The stored value of the HighlightAngels option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool HighlightAngels
        {
            get
            {
                return (bool)this["HighlightAngels"];
            }

            set
            {
                this["HighlightAngels"] = value;
            }
        }

        /// <summary>
        /// The stored value of the HighlightAngelsColor option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Gold")]
        public System.Drawing.Color HighlightAngelsColor
        {
            get
            {
                return (System.Drawing.Color)this["HighlightAngelsColor"];
            }

            set
            {
                this["HighlightAngelsColor"] = value;
            }
        }

        /// <summary>
        /// The stored value of the HighlightSatan option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool HighlightSatan
        {
            get
            {
                return (bool)this["HighlightSatan"];
            }

            set
            {
                this["HighlightSatan"] = value;
            }
        }

        /// <summary>
        /// The stored value of the HighlightSatanColor option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Red")]
        public System.Drawing.Color HighlightSatanColor
        {
            get
            {
                return (System.Drawing.Color)this["HighlightSatanColor"];
            }

            set
            {
                this["HighlightSatanColor"] = value;
            }
        }

        /// <summary>
        /// The stored value of the LookupEnglish option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool LookupEnglish
        {
            get
            {
                return (bool)this["LookupEnglish"];
            }

            set
            {
                this["LookupEnglish"] = value;
            }
        }

        /// <summary>
        /// The stored value of the LookupLatin option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool LookupLatin
        {
            get
            {
                return (bool)this["LookupLatin"];
            }

            set
            {
                this["LookupLatin"] = value;
            }
        }

        /// <summary>
        /// The stored value of the LookupGreek option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool LookupGreek
        {
            get
            {
                return (bool)this["LookupGreek"];
            }

            set
            {
                this["LookupGreek"] = value;
            }
        }

        /// <summary>
        /// The stored value of the SearchEnglish option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool SearchEnglish
        {
            get
            {
                return (bool)this["SearchEnglish"];
            }

            set
            {
                this["SearchEnglish"] = value;
            }
        }

        /// <summary>
        /// The stored value of the SearchLatin option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool SearchLatin
        {
            get
            {
                return (bool)this["SearchLatin"];
            }

            set
            {
                this["SearchLatin"] = value;
            }
        }

        /// <summary>
        /// The stored value of the SearchGreek option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool SearchGreek
        {
            get
            {
                return (bool)this["SearchGreek"];
            }

            set
            {
                this["SearchGreek"] = value;
            }
        }

        /// <summary>
        /// The stored value of the SearchOldTestament option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool SearchOldTestament
        {
            get
            {
                return (bool)this["SearchOldTestament"];
            }

            set
            {
                this["SearchOldTestament"] = value;
            }
        }

        /// <summary>
        /// The stored value of the SearchNewTestament option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool SearchNewTestament
        {
            get
            {
                return (bool)this["SearchNewTestament"];
            }

            set
            {
                this["SearchNewTestament"] = value;
            }
        }

        /// <summary>
        /// The stored value of the SearchMatchCase option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SearchMatchCase
        {
            get
            {
                return (bool)this["SearchMatchCase"];
            }

            set
            {
                this["SearchMatchCase"] = value;
            }
        }

        /// <summary>
        /// The stored value of the SearchWholeWord option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool SearchWholeWord
        {
            get
            {
                return (bool)this["SearchWholeWord"];
            }

            set
            {
                this["SearchWholeWord"] = value;
            }
        }

        /// <summary>
        /// The stored value of the SearchShowHistogram option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool SearchShowHistogram
        {
            get
            {
                return (bool)this["SearchShowHistogram"];
            }

            set
            {
                this["SearchShowHistogram"] = value;
            }
        }

        /// <summary>
        /// The stored value of the SearchInNewWindow option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SearchInNewWindow
        {
            get
            {
                return (bool)this["SearchInNewWindow"];
            }

            set
            {
                this["SearchInNewWindow"] = value;
            }
        }

        /// <summary>
        /// The stored value of the ShowCrossReferences option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowCrossReferences
        {
            get
            {
                return (bool)this["ShowCrossReferences"];
            }

            set
            {
                this["ShowCrossReferences"] = value;
            }
        }

        /// <summary>
        /// The stored value of the ShowBookmarks option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowBookmarks
        {
            get
            {
                return (bool)this["ShowBookmarks"];
            }

            set
            {
                this["ShowBookmarks"] = value;
            }
        }

        /// <summary>
        /// The stored value of the ShowNotebookDocuments option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowNotebookDocuments
        {
            get
            {
                return (bool)this["ShowNotebookDocuments"];
            }

            set
            {
                this["ShowNotebookDocuments"] = value;
            }
        }

        /// <summary>
        /// The stored value of the ShowAdvancedSearchPane option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowAdvancedSearchPane
        {
            get
            {
                return (bool)this["ShowAdvancedSearchPane"];
            }

            set
            {
                this["ShowAdvancedSearchPane"] = value;
            }
        }

        /// <summary>
        /// The stored value of the ShowNotebookReferences option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ShowNotebookReferences
        {
            get
            {
                return (bool)this["ShowNotebookReferences"];
            }

            set
            {
                this["ShowNotebookReferences"] = value;
            }
        }

        /// <summary>
        /// The stored value of the BookNamingScheme option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public byte BookNamingScheme
        {
            get
            {
                return (byte)this["BookNamingScheme"];
            }

            set
            {
                this["BookNamingScheme"] = value;
            }
        }

        /// <summary>
        /// The stored value of the SavedCollectionFlags option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int SavedCollectionFlags
        {
            get
            {
                return (int)this["SavedCollectionFlags"];
            }

            set
            {
                this["SavedCollectionFlags"] = value;
            }
        }

        /// <summary>
        /// The stored value of the SavedScriptureContext option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SavedScriptureContext
        {
            get
            {
                return (string)this["SavedScriptureContext"];
            }

            set
            {
                this["SavedScriptureContext"] = value;
            }
        }

        /// <summary>
        /// The stored value of the AllowDuplicates option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AllowDuplicates
        {
            get
            {
                return (bool)this["AllowDuplicates"];
            }

            set
            {
                this["AllowDuplicates"] = value;
            }
        }

        /// <summary>
        /// The stored value of the MaxHistoryCount option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("25")]
        public int MaxHistoryCount
        {
            get
            {
                return (int)this["MaxHistoryCount"];
            }

            set
            {
                this["MaxHistoryCount"] = value;
            }
        }

        /// <summary>
        /// The stored value of the ApplicationStarts option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ApplicationStarts
        {
            get
            {
                return (int)this["ApplicationStarts"];
            }

            set
            {
                this["ApplicationStarts"] = value;
            }
        }

        /// <summary>
        /// The stored value of the ShowTipOfDay option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowTipOfDay
        {
            get
            {
                return (bool)this["ShowTipOfDay"];
            }

            set
            {
                this["ShowTipOfDay"] = value;
            }
        }

        /// <summary>
        /// The stored value of the ShowCities option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowCities
        {
            get
            {
                return (bool)this["ShowCities"];
            }

            set
            {
                this["ShowCities"] = value;
            }
        }

        /// <summary>
        /// The stored value of the ShowEvents option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowEvents
        {
            get
            {
                return (bool)this["ShowEvents"];
            }

            set
            {
                this["ShowEvents"] = value;
            }
        }

        /// <summary>
        /// The stored value of the ShowPersons option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowPersons
        {
            get
            {
                return (bool)this["ShowPersons"];
            }

            set
            {
                this["ShowPersons"] = value;
            }
        }

        /// <summary>
        /// The stored value of the ShowRegions option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowRegions
        {
            get
            {
                return (bool)this["ShowRegions"];
            }

            set
            {
                this["ShowRegions"] = value;
            }
        }

        /// <summary>
        /// The stored value of the ShowLandmarks option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowLandmarks
        {
            get
            {
                return (bool)this["ShowLandmarks"];
            }

            set
            {
                this["ShowLandmarks"] = value;
            }
        }

        /// <summary>
        /// The stored value of the ShowRivers option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowRivers
        {
            get
            {
                return (bool)this["ShowRivers"];
            }

            set
            {
                this["ShowRivers"] = value;
            }
        }

        /// <summary>
        /// The stored value of the MapMode option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int MapMode
        {
            get
            {
                return (int)this["MapMode"];
            }

            set
            {
                this["MapMode"] = value;
            }
        }

        /// <summary>
        /// The stored value of the MapProvider option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int MapProvider
        {
            get
            {
                return (int)this["MapProvider"];
            }

            set
            {
                this["MapProvider"] = value;
            }
        }

        /// <summary>
        /// The stored value of the LanguageCultureUI option.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public byte LanguageCultureUI
        {
            get
            {
                return (byte)this["LanguageCultureUI"];
            }

            set
            {
                this["LanguageCultureUI"] = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Gets or sets a stored value. Mono's settings store converts values with the current
        /// culture, so a value is read, like Save writes it, under the invariant culture: it comes
        /// back as it was saved whatever language UpdateCulture chose.
        /// </summary>
        /// <param name="propertyName">the setting's name</param>
        /// <returns>the value</returns>
        public override object this[string propertyName]
        {
            get
            {
                return Invariant(() => base[propertyName]);
            }

            set
            {
                base[propertyName] = value;
            }
        }

        /// <summary>
        /// Writes the user settings under the invariant culture.
        /// </summary>
        public override void Save()
        {
            Invariant(() =>
            {
                base.Save();
                return null;
            });
        }

        private static object Invariant(System.Func<object> action)
        {
            System.Threading.Thread thread = System.Threading.Thread.CurrentThread;
            System.Globalization.CultureInfo culture = thread.CurrentCulture;
            thread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                return action();
            }
            finally
            {
                thread.CurrentCulture = culture;
            }
        }
        #endregion
    }
}
