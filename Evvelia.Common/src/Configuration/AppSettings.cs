/*
 * Holds the application's user options as one process-wide object that is created on first use and
 * can be edited in a property grid. The private constructor copies each value from the stored
 * Settings.Default into typed properties, casting numeric stored values to enums and deriving the
 * connection string from the database type. Save copies the values back and commits them, but only
 * when SettingsChanged is not None and SaveOptionsOnClose is true. SettingsChanged is the one
 * piece of shared change state: setting it invokes every registered refresh callback, and the two
 * saved-context setters raise it to DocumentViewer while it is still None. Dispose releases the
 * current window font.
 */
namespace Evvelia.Common.Configuration
{
    /// <summary>
    /// Defines the settings for an application.
    /// </summary>
    [System.ComponentModel.DefaultProperty("DisableAllHighlights")]
    public class AppSettings : FilterablePropertyBase, System.IDisposable
    {
        /// <summary>
        /// Set once by Dispose(bool), so repeated Dispose calls release the font only once.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Both saved-context values are read from and written back to stored settings. Their
        /// setters also mark a DocumentViewer refresh when none is pending, so they are the only
        /// persisted values whose change alone can let Save run.
        /// </summary>
        private int savedCollectionFlags = default;
        private string savedScriptureContext = default;
        /// <summary>
        /// The pending refresh kind. It is neither loaded nor saved, and starts at the enum's
        /// default value each time the singleton is built. It is the first of the two conditions
        /// Save checks before writing anything.
        /// </summary>
        private Evvelia.Common.Types.RefreshWindowType settingsChanged = default;
        /// <summary>
        /// Names which option categories to show. The DynamicPropertyFilter attributes on the
        /// properties below refer to this property by name. It is neither loaded nor saved, so it
        /// starts at the enum default on each run.
        /// </summary>
        private Evvelia.Common.Types.BookOptionCategory visibleCategories = default;
        /// <summary>
        /// Multicast delegate built by AddRefreshCallback and RemoveRefreshCallback. It is null
        /// until the first callback is added and becomes null again when the last one is removed,
        /// which is why the SettingsChanged setter tests it before invoking.
        /// </summary>
        private RefreshCallback refreshCallback = default;
        /// <summary>
        /// Round-trips through stored settings. This class never increments it; it changes only
        /// through the ApplicationStarts setter.
        /// </summary>
        private int applicationStarts = default;
        /// <summary>
        /// Kept only in memory for the life of the instance, because the constructor does not read
        /// it and Save does not write it.
        /// </summary>
        private bool bravaNexRunning = default;

        private Evvelia.Common.Types.BookMapProvider mapProvider = default;
        private Evvelia.Common.Types.LanguageUI languageCultureUI = default;

        /// <summary>
        /// The initial values in this block and most blocks below last only until the constructor
        /// body runs. The constructor assigns each persisted property from stored settings, so
        /// these initializers do not decide what a run starts with.
        /// </summary>
        private bool saveOptionsOnClose = true;
        private bool saveLayoutOnClose = true;

        /// <summary>
        /// Starts as true here but is overwritten by the stored DisableAllHighlights value at
        /// construction.
        /// </summary>
        private bool disableAllHighlights = true;
        private bool highlightFather = true;
        private bool highlightSon = true;
        private bool highlightSpirit = true;
        private bool highlightAngels = true;
        private bool highlightSatan = true;

        private bool enableAdminMode;
        private bool enableWordWrap;
        private bool enableAccents;

        /// <summary>
        /// Defaults for the three lexicon language filters, each replaced by its stored value in
        /// the constructor.
        /// </summary>
        private bool lookupEnglish = true;
        private bool lookupLatin = true;
        private bool lookupGreek = true;

        /// <summary>
        /// Search scope defaults, all overwritten at construction. searchInNewWindow is loaded by a
        /// direct field write rather than through its property.
        /// </summary>
        private bool searchEnglish = true;
        private bool searchLatin = true;
        private bool searchGreek = true;
        private bool searchOldTestament = true;
        private bool searchNewTestament = true;
        private bool searchWholeWord = true;
        /// <summary>
        /// Save stores this as a byte and the constructor casts it back to the enum, so only
        /// underlying values from 0 to 255 survive the round trip.
        /// </summary>
        private Evvelia.Common.Types.BookNamingScheme bookNamingScheme;
        private bool searchMatchCase;
        private bool searchInNewWindow;
        private bool searchShowHistogram = true;

        private bool convertJtoI;
        private bool convertUtoV;
        private bool convertAEtoÆ;
        private bool convertOEtoŒ;

        /// <summary>
        /// showScriptureReferenceViewPane is loaded from, and saved to, the stored setting named
        /// ShowNotebookReferences, not one named after the field.
        /// </summary>
        private bool showCrossReferences = true;
        private bool showScriptureReferenceViewPane = false;

        private bool showNotebookDocuments = true;
        private bool showBookmarks = true;

        private bool showAdvancedSearchPane = true;

        private bool allowDuplicates;
        /// <summary>
        /// Overwritten at construction by the stored MaxHistoryCount, so 25 is what a run starts
        /// with only if the stored value is also 25.
        /// </summary>
        private int maxHistoryCount = 25;

        /// <summary>
        /// Replaced at construction by the result of GetConnectionString, so this literal holds
        /// only between field initialization and the constructor body. It matches the DefaultValue
        /// declared on ConnectionString.
        /// </summary>
        private string connectionString = "Data Source ='|DataDirectory|\\Database\\bookview.cbs';Temp File Directory='';Case Sensitive=True;Max Database Size=4091;Max Buffer Size=1024;Persist Security Info=False;Encrypt Database=False;Temp File Max Size=4091";

        private System.Drawing.Size windowSize = new System.Drawing.Size(1024, 768);
        /// <summary>
        /// Replaced by the stored font in the constructor. Dispose(true) disposes whichever Font
        /// this field holds at that time.
        /// </summary>
        private System.Drawing.Font windowFont = new System.Drawing.Font("Segoe UI", 14.25f, System.Drawing.FontStyle.Regular);

        /// <summary>
        /// Default highlight colors. Each is replaced by its stored color at construction, right
        /// after the matching on/off flag is loaded.
        /// </summary>
        private System.Drawing.Color highlightFatherColor = System.Drawing.Color.Purple;
        private System.Drawing.Color highlightSonColor = System.Drawing.Color.Green;
        private System.Drawing.Color highlightSpiritColor = System.Drawing.Color.Blue;
        private System.Drawing.Color highlightAngelsColor = System.Drawing.Color.Gold;
        private System.Drawing.Color highlightSatanColor = System.Drawing.Color.Red;

        /// <summary>
        /// Replaced by the stored database type at construction. This initial value still matters
        /// for ordering, because anything that read DatabaseType before that assignment would see
        /// MicrosoftSqlCompact.
        /// </summary>
        private Evvelia.Common.Types.DatabaseType databaseType = Evvelia.Common.Types.DatabaseType.MicrosoftSqlCompact;

        private bool showTipOfDay = true;

        /// <summary>
        /// Replaced at construction by the stored map mode, which is cast from its numeric stored
        /// form.
        /// </summary>
        private Evvelia.Common.Types.MapAccessMode mapMode = Evvelia.Common.Types.MapAccessMode.ServerAndCache;

        /// <summary>
        /// The six map-layer flags are independent of one another. Each is loaded and saved under
        /// its own stored name.
        /// </summary>
        private bool showCities = true;
        private bool showEvents = true;
        private bool showPersons = true;
        private bool showRegions = true;
        private bool showRivers = true;
        private bool showLandmarks = true;

        /// <summary>
        /// Runs once, from Instance. Assignments go through the property setters, so any setter
        /// side effect also happens here. refreshCallback is still null throughout, so no callback
        /// can fire during construction.
        /// </summary>
        private AppSettings()
        {
            // The four conversion switches are plain copies; nothing here normalizes or validates
            // them.
            this.ConvertJtoI = Evvelia.Common.Configuration.Settings.Default.ConvertJtoI;
            this.ConvertUtoV = Evvelia.Common.Configuration.Settings.Default.ConvertUtoV;
            this.ConvertAEtoÆ = Evvelia.Common.Configuration.Settings.Default.ConvertAEtoÆ;
            this.ConvertOEtoŒ = Evvelia.Common.Configuration.Settings.Default.ConvertOEtoŒ;

            this.EnableWordWrap = Evvelia.Common.Configuration.Settings.Default.EnableWordWrap;
            this.EnableAdminMode = Evvelia.Common.Configuration.Settings.Default.EnableAdminMode;
            this.EnableAccents = Evvelia.Common.Configuration.Settings.Default.EnableAccents;
            this.DisableAllHighlights = Evvelia.Common.Configuration.Settings.Default.DisableAllHighlights;
            this.SaveLayoutOnClose = Evvelia.Common.Configuration.Settings.Default.SaveLayoutOnClose;
            this.SaveOptionsOnClose = Evvelia.Common.Configuration.Settings.Default.SaveOptionsOnClose;

            // Takes the Font object the stored settings return. Dispose(true) later disposes
            // whatever object this property holds.
            this.WindowFont = Evvelia.Common.Configuration.Settings.Default.WindowFont;

            this.HighlightFather = Evvelia.Common.Configuration.Settings.Default.HighlightFather;
            this.HighlightFatherColor = Evvelia.Common.Configuration.Settings.Default.HighlightFatherColor;
            this.HighlightSon = Evvelia.Common.Configuration.Settings.Default.HighlightSon;
            this.HighlightSonColor = Evvelia.Common.Configuration.Settings.Default.HighlightSonColor;
            this.HighlightSpirit = Evvelia.Common.Configuration.Settings.Default.HighlightSpirit;
            this.HighlightSpiritColor = Evvelia.Common.Configuration.Settings.Default.HighlightSpiritColor;
            this.HighlightAngels = Evvelia.Common.Configuration.Settings.Default.HighlightAngels;
            this.HighlightAngelsColor = Evvelia.Common.Configuration.Settings.Default.HighlightAngelsColor;
            this.HighlightSatan = Evvelia.Common.Configuration.Settings.Default.HighlightSatan;
            this.HighlightSatanColor = Evvelia.Common.Configuration.Settings.Default.HighlightSatanColor;

            // The stored value is cast to the enum without a range check. A value that matches no
            // member is not rejected here; it falls to the default branch of GetConnectionString
            // on the next line.
            this.DatabaseType = (Evvelia.Common.Types.DatabaseType)Evvelia.Common.Configuration.Settings.Default.DatabaseType;
            // Must follow the DatabaseType assignment because it reads this.DatabaseType. Placed
            // earlier, it would see the MicrosoftSqlCompact field default instead of the stored
            // type.
            this.ConnectionString = AppSettings.GetConnectionString(this.DatabaseType);

            this.LookupEnglish = Evvelia.Common.Configuration.Settings.Default.LookupEnglish;
            this.LookupLatin = Evvelia.Common.Configuration.Settings.Default.LookupLatin;
            this.LookupGreek = Evvelia.Common.Configuration.Settings.Default.LookupGreek;

            this.SearchEnglish = Evvelia.Common.Configuration.Settings.Default.SearchEnglish;
            this.SearchLatin = Evvelia.Common.Configuration.Settings.Default.SearchLatin;
            this.SearchGreek = Evvelia.Common.Configuration.Settings.Default.SearchGreek;
            this.SearchOldTestament = Evvelia.Common.Configuration.Settings.Default.SearchOldTestament;
            this.SearchNewTestament = Evvelia.Common.Configuration.Settings.Default.SearchNewTestament;
            this.SearchMatchCase = Evvelia.Common.Configuration.Settings.Default.SearchMatchCase;
            this.SearchWholeWord = Evvelia.Common.Configuration.Settings.Default.SearchWholeWord;
            this.SearchShowHistogram = Evvelia.Common.Configuration.Settings.Default.SearchShowHistogram;
            // Writes the field instead of the property. The SearchInNewWindow setter only stores
            // the value, so the effect is the same.
            this.searchInNewWindow = Evvelia.Common.Configuration.Settings.Default.SearchInNewWindow;

            this.ShowCrossReferences = Evvelia.Common.Configuration.Settings.Default.ShowCrossReferences;
            this.ShowBookmarks = Evvelia.Common.Configuration.Settings.Default.ShowBookmarks;
            this.ShowNotebookDocuments = Evvelia.Common.Configuration.Settings.Default.ShowNotebookDocuments;
            this.ShowAdvancedSearchPane = Evvelia.Common.Configuration.Settings.Default.ShowAdvancedSearchPane;
            // The pane flag is kept under the stored name ShowNotebookReferences. Save writes it
            // back under that same name, so the two names must stay paired in both places.
            this.ShowScriptureReferenceViewPane = Evvelia.Common.Configuration.Settings.Default.ShowNotebookReferences;

            // Stored as a number and cast to the enum here; Save narrows it back to a byte.
            this.BookNamingScheme = (Evvelia.Common.Types.BookNamingScheme)Evvelia.Common.Configuration.Settings.Default.BookNamingScheme;
            // These two setters compare settingsChanged with None. If it still equals None at this
            // point, they set SettingsChanged to DocumentViewer during construction. The callback
            // list is empty here, so only the field changes.
            this.SavedCollectionFlags = Evvelia.Common.Configuration.Settings.Default.SavedCollectionFlags;
            this.SavedScriptureContext = Evvelia.Common.Configuration.Settings.Default.SavedScriptureContext;

            this.AllowDuplicates = Evvelia.Common.Configuration.Settings.Default.AllowDuplicates;
            this.MaxHistoryCount = Evvelia.Common.Configuration.Settings.Default.MaxHistoryCount;
            // Copied as stored; the constructor does not increment the count.
            this.ApplicationStarts = Evvelia.Common.Configuration.Settings.Default.ApplicationStarts;

            this.ShowTipOfDay = Evvelia.Common.Configuration.Settings.Default.ShowTipOfDay;

            this.ShowCities = Evvelia.Common.Configuration.Settings.Default.ShowCities;
            this.ShowEvents = Evvelia.Common.Configuration.Settings.Default.ShowEvents;
            this.ShowPersons = Evvelia.Common.Configuration.Settings.Default.ShowPersons;
            this.ShowRegions = Evvelia.Common.Configuration.Settings.Default.ShowRegions;
            this.ShowLandmarks = Evvelia.Common.Configuration.Settings.Default.ShowLandmarks;
            this.ShowRivers = Evvelia.Common.Configuration.Settings.Default.ShowRivers;
            // Both map values are kept in stored settings as int and cast to their enums here;
            // Save writes them back with (int) casts.
            this.MapMode = (Evvelia.Common.Types.MapAccessMode)Evvelia.Common.Configuration.Settings.Default.MapMode;
            this.MapProvider = (Evvelia.Common.Types.BookMapProvider)Evvelia.Common.Configuration.Settings.Default.MapProvider;

            // Stored as a byte and cast to the enum here; Save narrows it back with a (byte) cast,
            // so the same 0 to 255 limit as BookNamingScheme applies.
            this.LanguageCultureUI = (Evvelia.Common.Types.LanguageUI)Evvelia.Common.Configuration.Settings.Default.LanguageCultureUI;
        }

        /// <summary>
        /// Runs only if Dispose() was never called, since Dispose() suppresses finalization.
        /// Passing false follows the standard dispose pattern: the managed Font is not touched from
        /// the finalizer, and only the disposed flag is set.
        /// </summary>
        ~AppSettings()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Gets the instance of the AppSettings class.
        /// </summary>
        public static AppSettings Instance
        {
            // Double-checked locking. The unlocked test lets later reads skip the lock. The second
            // test inside the lock stops two threads that both saw null from each building an
            // instance.
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            // The first access anywhere constructs the object and so loads every
                            // stored value. If the constructor throws, instance stays null and the
                            // lock is released, so the next access tries again.
                            instance = new AppSettings();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Gets or sets the general pane refresh type.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DisplayName("Settings Changed")]
        public Evvelia.Common.Types.RefreshWindowType SettingsChanged
        {
            // Returns the field as last assigned. Nothing in this class resets it back to None,
            // not even Save.
            get
            {
                return this.settingsChanged;
            }

            // Stores the value first, then invokes the registered callbacks with it in the order
            // they were added. This happens on every assignment, even when the value is unchanged.
            // An exception from one callback propagates to the caller and skips the callbacks
            // after it.
            set
            {
                this.settingsChanged = value;

                // With no callbacks registered the delegate is null, and the assignment above
                // still takes effect.
                if (this.refreshCallback != null)
                {
                    this.refreshCallback(this.settingsChanged);
                }
            }
        }

        /// <summary>
        /// Gets or sets the categories to display in the Options pane.
        /// </summary>
        [System.ComponentModel.DisplayName("Visible Categories")]
        [System.ComponentModel.Browsable(false)]
        public Evvelia.Common.Types.BookOptionCategory VisibleCategories
        {
            // Plain storage with no side effects; it is not persisted and does not touch
            // SettingsChanged.
            get
            {
                return this.visibleCategories;
            }

            set
            {
                this.visibleCategories = value;
            }
        }

        /// <summary>
        /// Gets or sets if the evvelia indexes have been checked on this install.
        /// </summary>
        [System.ComponentModel.DisplayName("BravaNex Running")]
        [System.ComponentModel.Browsable(false)]
        public bool BravaNexRunning
        {
            // Plain storage. The value starts at false on each run because it is never loaded.
            get
            {
                return this.bravaNexRunning;
            }

            set
            {
                this.bravaNexRunning = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of times the application has been started.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DisplayName("Application Starts")]
        public int ApplicationStarts
        {
            // Round-trips through stored settings unchanged unless a caller assigns a new count
            // before Save.
            get
            {
                return this.applicationStarts;
            }

            set
            {
                this.applicationStarts = value;
            }
        }

        /// <summary>
        /// Gets or sets the book naming scheme.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowBookTitleLanguageDescription")]
        [Evvelia.Common.Types.LocalizedCategory("VerseWindowTitle")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowBookTitleLanguage")]
        [DynamicPropertyFilter("VisibleCategories", "All,Document")]
        public Evvelia.Common.Types.BookNamingScheme BookNamingScheme
        {
            get
            {
                return this.bookNamingScheme;
            }

            // Every setter except SettingsChanged, SavedCollectionFlags and SavedScriptureContext
            // only stores its value. A change made here therefore reaches stored settings only if
            // SettingsChanged has been made non-None by other means before Save.
            set
            {
                this.bookNamingScheme = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to remap the I character to J during search operations.
        /// </summary>
        [Evvelia.Common.Types.LocalizedCategory("VerseWindowTitle")]
        [DynamicPropertyFilter("VisibleCategories", "All,Document")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowConvertJtoIDescription")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowConvertJtoI")]
        public bool ConvertJtoI
        {
            get
            {
                return this.convertJtoI;
            }

            // Stored as given; the constructor loads this and the other three conversion switches
            // together, and Save writes them back together.
            set
            {
                this.convertJtoI = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to remap the V character to U during search operations.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedCategory("VerseWindowTitle")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowConvertUtoV")]
        [DynamicPropertyFilter("VisibleCategories", "All,Document")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowConvertUtoVDescription")]
        public bool ConvertUtoV
        {
            get
            {
                return this.convertUtoV;
            }

            set
            {
                this.convertUtoV = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to map the AE character to Æ during search operations.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowConvertAEtoÆ")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedCategory("VerseWindowTitle")]
        [DynamicPropertyFilter("VisibleCategories", "All,Document")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowConvertAEtoÆDescription")]
        public bool ConvertAEtoÆ
        {
            get
            {
                return this.convertAEtoÆ;
            }

            set
            {
                this.convertAEtoÆ = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to map the OE character to Œ during search operations.
        /// </summary>
        [Evvelia.Common.Types.LocalizedCategory("VerseWindowTitle")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowConvertOEtoŒDescription")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowConvertOEtoŒ")]
        [DynamicPropertyFilter("VisibleCategories", "All,Document")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        public bool ConvertOEtoŒ
        {
            get
            {
                return this.convertOEtoŒ;
            }

            set
            {
                this.convertOEtoŒ = value;
            }
        }

        /// <summary>
        /// Gets or sets the highlight color for GOD_THE_FATHER.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowHighlightColorForGodTheFatherDescription")]
        [Evvelia.Common.Types.LocalizedCategory("VerseWindowTitle")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowHighlightColorForGodTheFather")]
        [DynamicPropertyFilter("VisibleCategories", "All,Document")]
        public System.Drawing.Color HighlightFatherColor
        {
            get
            {
                return this.highlightFatherColor;
            }

            // Any Color is stored as given, including Color.Empty. Nothing here ties the color to
            // the HighlightFather flag; each is loaded and saved separately.
            set
            {
                this.highlightFatherColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the highlight color for SON_OF_GOD.
        /// </summary>
        [DynamicPropertyFilter("VisibleCategories", "All,Document")]
        [Evvelia.Common.Types.LocalizedCategory("VerseWindowTitle")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowHighlightColorForSonOfGod")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowHighlightColorForSonOfGodDescription")]
        public System.Drawing.Color HighlightSonColor
        {
            get
            {
                return this.highlightSonColor;
            }

            set
            {
                this.highlightSonColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the highlight color for HOLY_SPIRIT.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowHighlightColorForHolySpiritDescription")]
        [Evvelia.Common.Types.LocalizedCategory("VerseWindowTitle")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowHighlightColorForHolySpirit")]
        [DynamicPropertyFilter("VisibleCategories", "All,Document")]
        public System.Drawing.Color HighlightSpiritColor
        {
            get
            {
                return this.highlightSpiritColor;
            }

            set
            {
                this.highlightSpiritColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the highlight color for ANGELS.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowHighlightColorForAngels")]
        [Evvelia.Common.Types.LocalizedCategory("VerseWindowTitle")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowHighlightColorForAngelsDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,Document")]
        public System.Drawing.Color HighlightAngelsColor
        {
            get
            {
                return this.highlightAngelsColor;
            }

            set
            {
                this.highlightAngelsColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the highlight color for SATAN.
        /// </summary>
        [Evvelia.Common.Types.LocalizedCategory("VerseWindowTitle")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowHighlightColorForSatanDescription")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowHighlightColorForSatan")]
        [DynamicPropertyFilter("VisibleCategories", "All,Document")]
        public System.Drawing.Color HighlightSatanColor
        {
            get
            {
                return this.highlightSatanColor;
            }

            set
            {
                this.highlightSatanColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the font used to display the verse.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowWindowFontDescription")]
        [Evvelia.Common.Types.LocalizedCategory("VerseWindowTitle")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowWindowFont")]
        [DynamicPropertyFilter("VisibleCategories", "All,Document")]
        public System.Drawing.Font WindowFont
        {
            get
            {
                return this.windowFont;
            }

            // Ownership of the assigned Font passes to this object, because Dispose(true) disposes
            // whatever Font was last assigned here. A null value is accepted, and Dispose(true)
            // would then throw when it calls Dispose on the field.
            set
            {
                this.windowFont = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to wrap words between verses in the Bible content window.
        /// </summary>
        [DynamicPropertyFilter("VisibleCategories", "All,Document")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowEnableWordWrap")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowEnableWordWrapDescription")]
        [Evvelia.Common.Types.LocalizedCategory("VerseWindowTitle")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        public bool EnableWordWrap
        {
            get
            {
                return this.enableWordWrap;
            }

            // A plain flag loaded from and saved to the stored EnableWordWrap value.
            set
            {
                this.enableWordWrap = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to display accents on ancient languge text.
        /// </summary>
        [Evvelia.Common.Types.LocalizedCategory("VerseWindowTitle")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowEnableAccents")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowEnableAccentsDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,Document")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        public bool EnableAccents
        {
            get
            {
                return this.enableAccents;
            }

            // A plain flag loaded from and saved to the stored EnableAccents value.
            set
            {
                this.enableAccents = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to highlight out important words
        /// </summary>
        /// <seealso cref="HighlightFatherColor"/>
        /// <seealso cref="HighlightSonColor"/>
        /// <seealso cref="HighlightSpiritColor"/>
        /// <seealso cref="HighlightAngelsColor"/>
        /// <seealso cref="HighlightSatanColor"/>
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowDisableAllHighlightsDescription")]
        [Evvelia.Common.Types.LocalizedCategory("VerseWindowTitle")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowDisableAllHighlights")]
        [DynamicPropertyFilter("VisibleCategories", "All,Document")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        public bool DisableAllHighlights
        {
            get
            {
                return this.disableAllHighlights;
            }

            // Stored independently of the five per-category flags and colors. Nothing in this
            // class combines them, so setting this does not change any HighlightX value.
            set
            {
                this.disableAllHighlights = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to enable GOD_THE_FATHER word highlights
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedCategory("VerseWindowTitle")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowHighlightGodTheFather")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowHighlightGodTheFatherDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,Document")]
        public bool HighlightFather
        {
            get
            {
                return this.highlightFather;
            }

            // The five per-category highlight flags are each stored under their own name and
            // paired with a color property of the same prefix.
            set
            {
                this.highlightFather = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to enable SON_OF_GOD word highlights.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowHighlightSonOfGod")]
        [Evvelia.Common.Types.LocalizedCategory("VerseWindowTitle")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowHighlightSonOfGodDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,Document")]
        public bool HighlightSon
        {
            get
            {
                return this.highlightSon;
            }

            set
            {
                this.highlightSon = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to enable HOLY_SPIRIT word highlights.
        /// </summary>
        [Evvelia.Common.Types.LocalizedCategory("VerseWindowTitle")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowHighlightHolySpirit")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowHighlightHolySpiritDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,Document")]
        public bool HighlightSpirit
        {
            get
            {
                return this.highlightSpirit;
            }

            set
            {
                this.highlightSpirit = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to enable ANGELS word highlights.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowHighlightAngelsDescription")]
        [Evvelia.Common.Types.LocalizedCategory("VerseWindowTitle")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowHighlightAngels")]
        [DynamicPropertyFilter("VisibleCategories", "All,Document")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        public bool HighlightAngels
        {
            get
            {
                return this.highlightAngels;
            }

            set
            {
                this.highlightAngels = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to enable SATAN word highlights.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowHighlightSatanDescription")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowHighlightSatan")]
        [Evvelia.Common.Types.LocalizedCategory("VerseWindowTitle")]
        [DynamicPropertyFilter("VisibleCategories", "All,Document")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        public bool HighlightSatan
        {
            get
            {
                return this.highlightSatan;
            }

            set
            {
                this.highlightSatan = value;
            }
        }

        /// <summary>
        /// Gets or sets the previously saved collection flags.
        /// </summary>
        [System.ComponentModel.Category("Document View")]
        [System.ComponentModel.Browsable(false)]
        public int SavedCollectionFlags
        {
            get
            {
                return this.savedCollectionFlags;
            }

            // Example: with settingsChanged at None, setting the flags to 5 stores 5, sets
            // SettingsChanged to DocumentViewer and runs each callback with DocumentViewer.
            // Setting them to 6 next stores 6, but because the field is no longer None, no
            // callback runs.
            set
            {
                this.savedCollectionFlags = value;

                // Reads the field rather than the property and only escalates from None. A refresh
                // kind that is already pending, whatever its value, is kept rather than
                // overwritten.
                if (this.settingsChanged == Evvelia.Common.Types.RefreshWindowType.None)
                {
                    // Assigns through the property rather than the field so the registered
                    // callbacks are notified.
                    this.SettingsChanged = Evvelia.Common.Types.RefreshWindowType.DocumentViewer;
                }
            }
        }

        /// <summary>
        /// Gets or sets the previously saved scripture context.
        /// </summary>
        [System.ComponentModel.Category("Document View")]
        [System.ComponentModel.Browsable(false)]
        public string SavedScriptureContext
        {
            get
            {
                return this.savedScriptureContext;
            }

            // Follows the same rule as SavedCollectionFlags. A null or empty context is stored as
            // given and still raises the DocumentViewer refresh when none is pending.
            set
            {
                this.savedScriptureContext = value;

                if (this.settingsChanged == Evvelia.Common.Types.RefreshWindowType.None)
                {
                    this.SettingsChanged = Evvelia.Common.Types.RefreshWindowType.DocumentViewer;
                }
            }
        }

        /// <summary>
        /// Gets or sets the application language.
        /// </summary>
        [Evvelia.Common.Types.LocalizedCategory("OptionsWindowGlobalSettings")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowApplicationLanguage")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowApplicationLanguageDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,GlobalSettings")]
        public Evvelia.Common.Types.LanguageUI LanguageCultureUI
        {
            get
            {
                return this.languageCultureUI;
            }

            // Plain storage. Switching the language here raises no refresh, and the value reaches
            // stored settings only as a byte.
            set
            {
                this.languageCultureUI = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to automatically show the Tip of the Day when application loads.
        /// </summary>
        [DynamicPropertyFilter("VisibleCategories", "All,GlobalSettings")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowShowTipOfTheDay")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowShowTipOfTheDayDescription")]
        [Evvelia.Common.Types.LocalizedCategory("OptionsWindowGlobalSettings")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        public bool ShowTipOfDay
        {
            get
            {
                return this.showTipOfDay;
            }

            // A plain flag loaded from and saved to the stored ShowTipOfDay value.
            set
            {
                this.showTipOfDay = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to save all the windows and panes and restore them when the EvveliaBible application is launched.
        /// </summary>
        [Evvelia.Common.Types.LocalizedCategory("OptionsWindowGlobalSettings")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowSaveLayoutOnClose")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowSaveLayoutOnCloseDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,GlobalSettings")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        public bool SaveLayoutOnClose
        {
            get
            {
                return this.saveLayoutOnClose;
            }

            // A plain flag; this class does nothing with the layout itself, it only persists the
            // choice.
            set
            {
                this.saveLayoutOnClose = value;
            }
        }

        /// <summary>
        /// Gets or sets wether or not to enable advanced administrative functions.
        /// </summary>
        [DynamicPropertyFilter("VisibleCategories", "All,GlobalSettings")]
        [Evvelia.Common.Types.LocalizedCategory("OptionsWindowGlobalSettings")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowEnableAdminMode")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowEnableAdminModeDescription")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        public bool EnableAdminMode
        {
            get
            {
                return this.enableAdminMode;
            }

            set
            {
                // A plain flag loaded from and saved to the stored EnableAdminMode value; nothing
                // here checks it.
                this.enableAdminMode = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to automatically save the options window when evvelia closes.
        /// </summary>
        [DynamicPropertyFilter("VisibleCategories", "All,GlobalSettings")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowSaveOptionsOnClose")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowSaveOptionsOnCloseDescription")]
        [Evvelia.Common.Types.LocalizedCategory("OptionsWindowGlobalSettings")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        public bool SaveOptionsOnClose
        {
            get
            {
                return this.saveOptionsOnClose;
            }

            // Besides being an option in its own right, this flag is the second condition Save
            // checks. While it is false, Save writes nothing at all.
            set
            {
                this.saveOptionsOnClose = value;
            }
        }

        /// <summary>
        /// Gets or sets the connection parameters used to connect to the database.
        /// </summary>
        [System.ComponentModel.Category("Database")]
        [System.ComponentModel.DisplayName("Connection String")]
        [System.ComponentModel.Description("Connection parameters for the MSSQL database.")]
        [System.ComponentModel.DefaultValue("Data Source ='|DataDirectory|\\Database\\bookview.cbs';Temp File Directory='';Case Sensitive=True;Max Database Size=4091;Max Buffer Size=1024;Persist Security Info=False;Encrypt Database=False;Temp File Max Size=4091")]
        [DynamicPropertyFilter("VisibleCategories", "")]
        [System.ComponentModel.ReadOnly(true)]
        public string ConnectionString
        {
            get
            {
                return this.connectionString;
            }

            // ReadOnly(true) affects only editing through the property grid; code can still assign
            // the string. Save never writes it, so an assigned value lasts only until the next
            // construction, when GetConnectionString derives it again.
            set
            {
                this.connectionString = value;
            }
        }

        [System.ComponentModel.DisplayName("Database Type")]
        [System.ComponentModel.Category("Database")]
        [System.ComponentModel.Description("Database type for backend. 0 (MSSQL), 1 (HSQL), 2 (MSSQL Express), 3 (MSSQL Compact)")]
        [DynamicPropertyFilter("VisibleCategories", "")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.TypeConverter(typeof(FileNameConverter))]
        public Evvelia.Common.Types.DatabaseType DatabaseType
        {
            get
            {
                return this.databaseType;
            }

            // Changing the type does not recompute ConnectionString, since only the constructor
            // derives one from the other. Save does not store the type either, so a new value
            // lasts only for this run.
            set
            {
                this.databaseType = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to include English entries in the lexicon query.
        /// </summary>
        [DynamicPropertyFilter("VisibleCategories", "All,Dictionary")]
        [Evvelia.Common.Types.LocalizedCategory("LexiconWindowTitle")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowLookupEnglish")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowLookupEnglishDescription")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        public bool LookupEnglish
        {
            get
            {
                return this.lookupEnglish;
            }

            // The three lookup flags are independent. This class does not prevent all three from
            // being false.
            set
            {
                this.lookupEnglish = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to include Latin entries in the lexicon query.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowLookupLatin")]
        [Evvelia.Common.Types.LocalizedCategory("LexiconWindowTitle")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowLookupLatinDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,Dictionary")]
        public bool LookupLatin
        {
            get
            {
                return this.lookupLatin;
            }

            set
            {
                this.lookupLatin = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to include Greek entries in the lexicon query.
        /// </summary>
        [Evvelia.Common.Types.LocalizedCategory("LexiconWindowTitle")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowLookupGreek")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowLookupGreekDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,Dictionary")]
        public bool LookupGreek
        {
            get
            {
                return this.lookupGreek;
            }

            set
            {
                this.lookupGreek = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to display the advanced search pane.
        /// </summary>
        [Evvelia.Common.Types.LocalizedCategory("SearchWindowSearchTitle")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowShowAdvancedSearchPane")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowShowAdvancedSearchPaneDescription")]
        [DynamicPropertyFilter("VisibleCategories", "")]
        public bool ShowAdvancedSearchPane
        {
            get
            {
                return this.showAdvancedSearchPane;
            }

            set
            {
                // A plain flag loaded from and saved to the stored ShowAdvancedSearchPane value.
                this.showAdvancedSearchPane = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to search the English corpus.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedCategory("SearchWindowSearchTitle")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowSearchEnglish")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowSearchEnglishDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,BasicSearch")]
        public bool SearchEnglish
        {
            get
            {
                return this.searchEnglish;
            }

            // The search scope flags are stored independently. This class does not stop every
            // language, or both testaments, from being turned off at once.
            set
            {
                this.searchEnglish = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to search the Latin corpus.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowSearchLatin")]
        [Evvelia.Common.Types.LocalizedCategory("SearchWindowSearchTitle")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowSearchLatinDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,BasicSearch")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        public bool SearchLatin
        {
            get
            {
                return this.searchLatin;
            }

            set
            {
                this.searchLatin = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to search the Greek corpus.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowSearchGreek")]
        [Evvelia.Common.Types.LocalizedCategory("SearchWindowSearchTitle")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowSearchGreekDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,BasicSearch")]
        public bool SearchGreek
        {
            get
            {
                return this.searchGreek;
            }

            set
            {
                this.searchGreek = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to search the Old Testament.
        /// </summary>
        [Evvelia.Common.Types.LocalizedCategory("SearchWindowSearchTitle")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowSearchOldTestament")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowSearchOldTestamentDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,BasicSearch")]
        public bool SearchOldTestament
        {
            get
            {
                return this.searchOldTestament;
            }

            set
            {
                this.searchOldTestament = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to search the New Testament.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedCategory("SearchWindowSearchTitle")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowSearchNewTestament")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowSearchNewTestamentDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,BasicSearch")]
        public bool SearchNewTestament
        {
            get
            {
                return this.searchNewTestament;
            }

            set
            {
                this.searchNewTestament = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to search for case-sensitive terms.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowSearchMatchCaseDescription")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowSearchMatchCase")]
        [Evvelia.Common.Types.LocalizedCategory("SearchWindowSearchTitle")]
        [DynamicPropertyFilter("VisibleCategories", "All,BasicSearch,AdvancedSearch")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        public bool SearchMatchCase
        {
            get
            {
                return this.searchMatchCase;
            }

            // Plain storage; the only search flag whose filter list also names AdvancedSearch.
            set
            {
                this.searchMatchCase = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to search for whole words.
        /// </summary>
        [Evvelia.Common.Types.LocalizedCategory("SearchWindowSearchTitle")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowSearchWholeWord")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowSearchWholeWordDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,BasicSearch")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        public bool SearchWholeWord
        {
            get
            {
                return this.searchWholeWord;
            }

            set
            {
                this.searchWholeWord = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to allow new window search.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowAlwaysOpenNewWindow")]
        [Evvelia.Common.Types.LocalizedCategory("SearchWindowSearchTitle")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowAlwaysOpenNewWindowDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,BasicSearch")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        public bool SearchInNewWindow
        {
            get
            {
                // Loaded in the constructor by a direct field write and saved through this getter.
                return this.searchInNewWindow;
            }

            set
            {
                this.searchInNewWindow = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to display the result table histogram.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedCategory("SearchWindowSearchTitle")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowShowHistogram")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowShowHistogramDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,BasicSearch")]
        public bool SearchShowHistogram
        {
            get
            {
                return this.searchShowHistogram;
            }

            set
            {
                this.searchShowHistogram = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to display the built-in CrossReference.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowShowBuiltinCrossReferences")]
        [Evvelia.Common.Types.LocalizedCategory("CrossReferenceWindowTitle")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowShowBuiltinCrossReferencesDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,CrossReference")]
        public bool ShowCrossReferences
        {
            get
            {
                return this.showCrossReferences;
            }

            set
            {
                this.showCrossReferences = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the references detail pane is visible.
        /// </summary>
        [Evvelia.Common.Types.LocalizedCategory("NoteBookWindowTitle")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowShowDetailPane")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowShowDetailPaneDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,Notebook")]
        public bool ShowScriptureReferenceViewPane
        {
            get
            {
                // Persisted under the stored name ShowNotebookReferences rather than under a name
                // matching this property.
                return this.showScriptureReferenceViewPane;
            }

            set
            {
                this.showScriptureReferenceViewPane = value;
            }
        }
        /// <summary>
        /// Gets or sets whether or not to display the built-in notebooks.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowShowBuiltinNotebooksDescription")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedCategory("NoteBookWindowTitle")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowShowBuiltinNotebooks")]
        [DynamicPropertyFilter("VisibleCategories", "All,Notebook")]
        public bool ShowNotebookDocuments
        {
            get
            {
                return this.showNotebookDocuments;
            }

            set
            {
                this.showNotebookDocuments = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to display the built-in bookmarks.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowShowBuiltinBookmarks")]
        [Evvelia.Common.Types.LocalizedCategory("BookMarkWindowTitle")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowShowBuiltinBookmarksDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,Bookmark")]
        public bool ShowBookmarks
        {
            get
            {
                return this.showBookmarks;
            }

            set
            {
                this.showBookmarks = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to allow duplicates in history.
        /// </summary>
        [Evvelia.Common.Types.LocalizedCategory("HistoryWindowTitle")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowAllowDuplicateHistory")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowAllowDuplicateHistoryDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,History")]
        public bool AllowDuplicates
        {
            get
            {
                return this.allowDuplicates;
            }

            set
            {
                // Plain storage. Nothing in this class trims or deduplicates any history; it only
                // persists the choice.
                this.allowDuplicates = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of entries stored in the search history.
        /// </summary>
        [Evvelia.Common.Types.LocalizedCategory("HistoryWindowTitle")]
        [DynamicPropertyFilter("VisibleCategories", "All,History")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowMaxHistoryCount")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowMaxHistoryCountDescription")]
        public int MaxHistoryCount
        {
            get
            {
                return this.maxHistoryCount;
            }

            set
            {
                // Any int is accepted, including zero or negative values. No range check is made
                // here, and Save stores the value unchanged.
                this.maxHistoryCount = value;
            }
        }

        /// <summary>
        /// Gets or sets the map access mode.
        /// </summary>
        [DynamicPropertyFilter("VisibleCategories", "All,BookMap")]
        [Evvelia.Common.Types.LocalizedCategory("AtlasWindowTitle")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowMapMode")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowMapModeDescription")]
        public Evvelia.Common.Types.MapAccessMode MapMode
        {
            get
            {
                return this.mapMode;
            }

            set
            {
                // Save writes this back with an (int) cast, and the constructor casts the stored
                // int to the enum.
                this.mapMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the default map provider.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowMapProvider")]
        [Evvelia.Common.Types.LocalizedCategory("AtlasWindowTitle")]
        [DynamicPropertyFilter("VisibleCategories", "All,BookMap")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowMapProviderDescription")]
        public Evvelia.Common.Types.BookMapProvider MapProvider
        {
            get
            {
                return this.mapProvider;
            }

            set
            {
                // Converted the same way as MapMode: int in stored settings, enum here.
                this.mapProvider = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to display the cities.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedCategory("AtlasWindowTitle")]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowShowCities")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowShowCitiesDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,BookMap")]
        public bool ShowCities
        {
            get
            {
                return this.showCities;
            }

            set
            {
                // A plain flag. It and the other five layer flags are saved in a different order
                // from the one they are declared in, which has no effect because each is a
                // separate stored value.
                this.showCities = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to display the events.
        /// </summary>
        [Evvelia.Common.Types.LocalizedCategory("AtlasWindowTitle")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowShowEvents")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowShowEventsDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,BookMap")]
        public bool ShowEvents
        {
            get
            {
                return this.showEvents;
            }

            set
            {
                this.showEvents = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to display the landmarks.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowShowLandmarks")]
        [Evvelia.Common.Types.LocalizedCategory("AtlasWindowTitle")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowShowLandmarksDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,BookMap")]
        public bool ShowLandmarks
        {
            get
            {
                return this.showLandmarks;
            }

            set
            {
                this.showLandmarks = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to display the regions.
        /// </summary>
        [Evvelia.Common.Types.LocalizedCategory("AtlasWindowTitle")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowShowRegions")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowShowRegionsDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,BookMap")]
        public bool ShowRegions
        {
            get
            {
                return this.showRegions;
            }

            set
            {
                this.showRegions = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to display the rivers.
        /// </summary>
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowShowRivers")]
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedCategory("AtlasWindowTitle")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowShowRiversDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,BookMap")]
        public bool ShowRivers
        {
            get
            {
                return this.showRivers;
            }

            set
            {
                this.showRivers = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not to display the persons.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(YesNoTypeConverter))]
        [Evvelia.Common.Types.LocalizedDisplay("OptionsWindowShowPersons")]
        [Evvelia.Common.Types.LocalizedDescription("OptionsWindowShowPersonsDescription")]
        [DynamicPropertyFilter("VisibleCategories", "All,BookMap")]
        [Evvelia.Common.Types.LocalizedCategory("AtlasWindowTitle")]
        public bool ShowPersons
        {
            get
            {
                return this.showPersons;
            }

            set
            {
                this.showPersons = value;
            }
        }

        /// <summary>
        /// Adds a callback to the settings.
        /// </summary>
        /// <param name="callback">The refresh callback.</param>
        public void AddRefreshCallback(RefreshCallback callback)
        {
            // Combines the callback into the multicast delegate. Adding the same callback twice
            // makes the SettingsChanged setter call it twice per assignment, while adding null
            // leaves the delegate as it was.
            this.refreshCallback += callback;
        }

        /// <summary>
        /// Removes a callback from the settings.
        /// </summary>
        /// <param name="callback">The refresh callback.</param>
        public void RemoveRefreshCallback(RefreshCallback callback)
        {
            // Skips the removal while no callback has ever been added, or after the last one was
            // removed.
            if (this.refreshCallback != null)
            {
                // Delegate removal drops the last occurrence of the callback if present and leaves
                // the list unchanged otherwise. Removing the only callback sets the field back to
                // null, which is the case the SettingsChanged setter tests for.
                this.refreshCallback -= callback;
            }
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        public void Save()
        {
            // Both conditions must hold. With SettingsChanged at None, or SaveOptionsOnClose
            // false, the method returns without touching stored settings. Because SettingsChanged
            // is not reset afterwards, a later Save in the same run writes everything again.
            if (this.SettingsChanged != Evvelia.Common.Types.RefreshWindowType.None && this.SaveOptionsOnClose)
            {
                // Each property is copied back under the stored name the constructor read it from,
                // except ShowScriptureReferenceViewPane, which goes to ShowNotebookReferences.
                // DatabaseType and ConnectionString are not written.
                Evvelia.Common.Configuration.Settings.Default.ConvertJtoI = this.ConvertJtoI;
                Evvelia.Common.Configuration.Settings.Default.ConvertUtoV = this.ConvertUtoV;
                Evvelia.Common.Configuration.Settings.Default.ConvertAEtoÆ = this.ConvertAEtoÆ;
                Evvelia.Common.Configuration.Settings.Default.ConvertOEtoŒ = this.ConvertOEtoŒ;

                Evvelia.Common.Configuration.Settings.Default.EnableWordWrap = this.EnableWordWrap;
                Evvelia.Common.Configuration.Settings.Default.EnableAdminMode = this.EnableAdminMode;
                Evvelia.Common.Configuration.Settings.Default.EnableAccents = this.EnableAccents;
                Evvelia.Common.Configuration.Settings.Default.DisableAllHighlights = this.DisableAllHighlights;
                Evvelia.Common.Configuration.Settings.Default.SaveLayoutOnClose = this.SaveLayoutOnClose;
                Evvelia.Common.Configuration.Settings.Default.SaveOptionsOnClose = this.SaveOptionsOnClose;

                // Stores a reference to the current Font, which is the same object Dispose(true)
                // disposes.
                Evvelia.Common.Configuration.Settings.Default.WindowFont = this.WindowFont;

                // Each highlight flag is written next to its color, in the same order the
                // constructor loads them.
                Evvelia.Common.Configuration.Settings.Default.HighlightFather = this.HighlightFather;
                Evvelia.Common.Configuration.Settings.Default.HighlightFatherColor = this.HighlightFatherColor;

                Evvelia.Common.Configuration.Settings.Default.HighlightSon = this.HighlightSon;
                Evvelia.Common.Configuration.Settings.Default.HighlightSonColor = this.HighlightSonColor;

                Evvelia.Common.Configuration.Settings.Default.HighlightSpirit = this.HighlightSpirit;
                Evvelia.Common.Configuration.Settings.Default.HighlightSpiritColor = this.HighlightSpiritColor;

                Evvelia.Common.Configuration.Settings.Default.HighlightAngels = this.HighlightAngels;
                Evvelia.Common.Configuration.Settings.Default.HighlightAngelsColor = this.HighlightAngelsColor;

                Evvelia.Common.Configuration.Settings.Default.HighlightSatan = this.HighlightSatan;
                Evvelia.Common.Configuration.Settings.Default.HighlightSatanColor = this.HighlightSatanColor;

                // The lexicon and search flags are written under the same names the constructor
                // read them from.
                Evvelia.Common.Configuration.Settings.Default.LookupEnglish = this.LookupEnglish;
                Evvelia.Common.Configuration.Settings.Default.LookupLatin = this.LookupLatin;
                Evvelia.Common.Configuration.Settings.Default.LookupGreek = this.LookupGreek;

                Evvelia.Common.Configuration.Settings.Default.SearchEnglish = this.SearchEnglish;
                Evvelia.Common.Configuration.Settings.Default.SearchLatin = this.SearchLatin;
                Evvelia.Common.Configuration.Settings.Default.SearchGreek = this.SearchGreek;
                Evvelia.Common.Configuration.Settings.Default.SearchOldTestament = this.SearchOldTestament;
                Evvelia.Common.Configuration.Settings.Default.SearchNewTestament = this.SearchNewTestament;
                Evvelia.Common.Configuration.Settings.Default.SearchMatchCase = this.SearchMatchCase;
                Evvelia.Common.Configuration.Settings.Default.SearchWholeWord = this.SearchWholeWord;
                Evvelia.Common.Configuration.Settings.Default.SearchInNewWindow = this.SearchInNewWindow;
                Evvelia.Common.Configuration.Settings.Default.SearchShowHistogram = this.SearchShowHistogram;

                // The pane and document flags are written back here; the last one goes to the
                // stored name ShowNotebookReferences.
                Evvelia.Common.Configuration.Settings.Default.ShowCrossReferences = this.ShowCrossReferences;
                Evvelia.Common.Configuration.Settings.Default.ShowBookmarks = this.ShowBookmarks;
                Evvelia.Common.Configuration.Settings.Default.ShowNotebookDocuments = this.ShowNotebookDocuments;
                Evvelia.Common.Configuration.Settings.Default.ShowAdvancedSearchPane = this.ShowAdvancedSearchPane;
                Evvelia.Common.Configuration.Settings.Default.ShowNotebookReferences = this.ShowScriptureReferenceViewPane;

                // Enums are narrowed to the numeric types the stored settings use. In C#'s default
                // unchecked context, a value such as 300 would become 44 as a byte, and the
                // constructor would read back 44.
                Evvelia.Common.Configuration.Settings.Default.BookNamingScheme = (byte)this.BookNamingScheme;
                Evvelia.Common.Configuration.Settings.Default.SavedCollectionFlags = this.SavedCollectionFlags;

                // The context string is passed through as is, including null or empty values.
                Evvelia.Common.Configuration.Settings.Default.SavedScriptureContext = this.SavedScriptureContext;
                Evvelia.Common.Configuration.Settings.Default.AllowDuplicates = this.AllowDuplicates;
                Evvelia.Common.Configuration.Settings.Default.MaxHistoryCount = this.MaxHistoryCount;
                // The start count is written exactly as it stands; this method does not add one
                // for the current run.
                Evvelia.Common.Configuration.Settings.Default.ApplicationStarts = this.ApplicationStarts;

                Evvelia.Common.Configuration.Settings.Default.ShowTipOfDay = this.ShowTipOfDay;

                Evvelia.Common.Configuration.Settings.Default.ShowCities = this.ShowCities;
                Evvelia.Common.Configuration.Settings.Default.ShowEvents = this.ShowEvents;
                Evvelia.Common.Configuration.Settings.Default.ShowPersons = this.ShowPersons;
                Evvelia.Common.Configuration.Settings.Default.ShowRegions = this.ShowRegions;
                Evvelia.Common.Configuration.Settings.Default.ShowLandmarks = this.ShowLandmarks;
                Evvelia.Common.Configuration.Settings.Default.ShowRivers = this.ShowRivers;
                // The two map enums go back as int, the same type the constructor casts from.
                Evvelia.Common.Configuration.Settings.Default.MapMode = (int)this.MapMode;
                Evvelia.Common.Configuration.Settings.Default.MapProvider = (int)this.MapProvider;

                // Narrowed to byte like BookNamingScheme, so the same 0 to 255 limit applies.
                Evvelia.Common.Configuration.Settings.Default.LanguageCultureUI = (byte)this.LanguageCultureUI;

                // Commits the assigned values in one call, after every assignment above has been
                // made.
                Evvelia.Common.Configuration.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Disposes of the settings class.
        /// </summary>
        public void Dispose()
        {
            // Disposes the font first. The finalizer is then suppressed, since it would find
            // disposed already set and do nothing.
            this.Dispose(true);

            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes of important system resources when instructed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Guards against double disposal. The flag is set whether or not disposing is true, so
            // a Dispose(false) from the finalizer also blocks later disposal.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Only the window font is released. This runs only on an explicit Dispose()
                    // call, never from the finalizer.
                    this.windowFont.Dispose();
                }

                this.disposed = true;
            }
        }

        /// <summary>
        /// Gets the connection string for the database type specified.
        /// </summary>
        private static string GetConnectionString(Evvelia.Common.Types.DatabaseType databaseType)
        {
            // The empty initial value is always replaced, because the default branch covers every
            // value that no case names.
            string result = string.Empty;

            switch (databaseType)
            {
                // Each named database type maps to its own stored connection string.
                // SharpSqlServer uses the stored HSQL string.
                case Evvelia.Common.Types.DatabaseType.MicrosoftSqlServer:
                    result = Evvelia.Common.Configuration.Settings.Default.MSQLConnectionString;
                    break;

                case Evvelia.Common.Types.DatabaseType.MicrosoftSqlExpress:
                    result = Evvelia.Common.Configuration.Settings.Default.MSQLExpressConnectionString;
                    break;

                case Evvelia.Common.Types.DatabaseType.MicrosoftSqlCompact:
                    result = Evvelia.Common.Configuration.Settings.Default.MSQLCompactConnectionString;
                    break;

                case Evvelia.Common.Types.DatabaseType.SharpSqlServer:
                    result = Evvelia.Common.Configuration.Settings.Default.HSQLConnectionString;
                    break;

                // Any other value, including one cast from a stored number that matches no member,
                // falls back to the compact connection string. This is the same result as
                // MicrosoftSqlCompact.
                default:
                    result = Evvelia.Common.Configuration.Settings.Default.MSQLCompactConnectionString;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Volatile, so the unlocked read in Instance sees either null or a fully constructed
        /// object and never a reference published before the constructor finished.
        /// </summary>
        private static volatile AppSettings instance = null;
        /// <summary>
        /// Lock object used only by the Instance getter. Being private, it cannot be locked by
        /// outside code.
        /// </summary>
        private static object syncRoot = new object();
    }
}
