/*
 * Runs the main window from start to close. The constructor prepares the database file, logs
 * environment details, builds the controls and applies the startup language. Load then restores
 * the dock layout and the window placement from the registry, and Shown starts the background
 * worker whose completion closes the splash screen. Menu items and toolbar buttons share one set
 * of handlers, each opening a docked child through a PanelManager for one window type, and
 * GetContentFromPersistString rebuilds those children by type name when a saved layout is read. On
 * closing, the layout, the settings and the window placement are written back and the usage
 * watcher is stopped.
 */
namespace Evvelia.Presentation.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Evvelia.Backend.DataAccess;
    using Evvelia.Backend.DataModel.DataObjects;
    using Evvelia.Common.Configuration;
    using Evvelia.Common.Diagnostics;
    using Evvelia.Common.Localize;
    using Evvelia.Common.Types;
    using Evvelia.Common.Utility;
    using Evvelia.Presentation.Dialogs;
    using Evvelia.Presentation.Windows;
    using WeifenLuo.WinFormsUI.Docking;

    /// <summary>
    /// Parent window for application.
    /// </summary>
    public partial class ParentWindow : Form
    {
        /// <summary>
        /// Determines whether save of layout occurs.
        /// </summary>
        private bool saveLayout = true;

        /// <summary>
        /// Bookmark advert window.
        /// </summary>
        AdvertWindow bookAdvertPane;

        /// <summary>
        /// Culutre refresh callback.
        /// </summary>
        private RefreshCultureCallback refreshCultureCallback;  

        /// <summary>
        /// Initializes a new instance of the ParentWindow class.
        /// </summary>
        public ParentWindow()
        {
            // Runs before anything below touches data access. FormClosing calls the same routine
            // on this path with 0x00 in place of 0xFF.
            Encryption.CryptDB(@".\\Database\\bookview.cbs", 0xFF);

            // Only writes diagnostics to the log and swallows every error, so a failure in it
            // never stops startup.
            this.PreRequisiteChecks();

            // Each StatusIncrement advances the splash screen one step. Further steps come from
            // Load and Shown, and RunWorkerCompleted finally stops the splash.
            SplashScreenDialog.Instance.StatusIncrement();

            // The controls must exist before UpdateCulture below, which writes their captions and
            // check marks.
            this.InitializeComponent();

            SplashScreenDialog.Instance.StatusIncrement();

            // GetStartupLanguage turns the saved language setting into a two-letter code.
            // UpdateCulture then switches the thread cultures and relabels the menus.
            this.UpdateCulture(this.GetStartupLanguage());

            SplashScreenDialog.Instance.StatusIncrement();

            // Must be assigned before Load fires, because both the startup layout in
            // ParentWindow_Load and the Load Layout command pass this delegate to LoadFromXml.
            this.deserializeDockContent = new DeserializeDockContent(this.GetContentFromPersistString);

            SplashScreenDialog.Instance.StatusIncrement();

            // Replaces the empty namespace set by the designer. Every help handler and the F1
            // override read this relative path.
            this.evveliaHelpProvider.HelpNamespace = @".\Help\cbs.chm";

            SplashScreenDialog.Instance.StatusIncrement();
        }

        /// <summary>
        /// Gets main panels main docking complex.
        /// </summary>
        public DockPanel BookViewerPanel
        {
            // Returns the designer-created dockPanel field itself, the same panel every
            // PanelManager in this class is built on.
            get { return this.dockPanel; }
        }

        /// <summary>
        /// Load window state.
        /// </summary>
        /// <param name="sender">Source sender</param>
        /// <param name="e">Event Arguments</param>
        private void ParentWindow_Load(object sender, EventArgs e)
        {
            try
            {
                // DefaultLayout.config is resolved next to the executable, not in the working
                // directory. FormClosing writes or deletes this same file.
                string configFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), @"DefaultLayout.config");
                SplashScreenDialog.Instance.StatusIncrement();

                // On a first run, or after the file has been deleted, the panel simply starts
                // empty instead of failing.
                if (File.Exists(configFile))
                {
                    // The persist string of each saved pane goes through
                    // GetContentFromPersistString, and types it does not know come back as null.
                    this.dockPanel.LoadFromXml(configFile, this.deserializeDockContent);
                }

                SplashScreenDialog.Instance.StatusIncrement();

                // Incremented in memory on every load. In this class it is persisted only by
                // appSettings.Save on closing, which depends on SaveOptionsOnClose.
                // RunWorkerCompleted later reads the count to schedule update checks.
                this.appSettings.ApplicationStarts++;
                if (!ApplicationLicense.GetLicense())
                {
                    // The test is strictly greater than five. The first five unlicensed starts
                    // show no advert pane, and the sixth and later open it auto-hidden along the
                    // top edge.
                    if (this.appSettings.ApplicationStarts > 5)
                    {
                        PanelManager<AdvertWindow> papernetwork = new PanelManager<AdvertWindow>(this, this.dockPanel);
                        // Kept in a field so that FormClosing, CloseAllToolWindows and the layout
                        // loader can close or replace it.
                        this.bookAdvertPane = papernetwork.OpenChildWindow(DockState.DockTopAutoHide, true);
                    }
                }

                SplashScreenDialog.Instance.StatusIncrement();

                // Opened writable under the local machine hive. If the key is absent nothing is
                // restored and the designer size is kept. If opening is refused, the exception
                // lands in the catch below, which only logs.
                using (Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Meldeza Corporation\Evvelia Bible Study", true))
                {
                    if (regkey != null)
                    {
                        // A missing value yields the boxed default 0, so the cast succeeds. A
                        // value stored with another registry type makes the cast throw and skips
                        // the rest of this block.
                        int x = (int)regkey.GetValue("ApplicationX", 0);
                        int y = (int)regkey.GetValue("ApplicationY", 0);
                        int w = (int)regkey.GetValue("ApplicationWidth", 0);
                        int h = (int)regkey.GetValue("ApplicationHeight", 0);
                        // The stored integer is cast straight to FormWindowState, where 0 is
                        // Normal, 1 is Minimized and 2 is Maximized.
                        FormWindowState s = (FormWindowState)regkey.GetValue("ApplicationState", 0);

                        // Maximized is checked first, so any bounds saved alongside it are ignored
                        // and the system sizes the window.
                        if (FormWindowState.Maximized == s)
                        {
                            this.WindowState = FormWindowState.Maximized;
                        }
                        else if (w > 0 && h > 0 && FormWindowState.Minimized != s)
                        {
                            // Reached only with a positive saved width and height and a state
                            // other than Minimized. For example, a saved 1024 by 768 window at
                            // 40,30 gets exactly that size and location, while a stored Minimized
                            // state keeps the designer bounds.
                            this.WindowState = FormWindowState.Normal;
                            this.Width = w;
                            this.Height = h;
                            this.Location = new System.Drawing.Point(x, y);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in the layout load, the advert check or the registry read ends this
                // whole block with one log entry. The later steps are skipped, but the form still
                // opens.
                this.log.Write(Log.MsgType.Error, "Failed to load window state from registry.", ex);
            }

            try
            {
                var appversion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                // Major, minor and build are kept, and the revision is always reported as 0.
                var version = string.Format("{0}.{1}.{2}.0", appversion.Major, appversion.Minor, appversion.Build);

                this.watcher.Start("YOUR_DESKMETRICS_APP_ID", version);
            }
            finally
            {
                // This try has no catch. A failure while starting the watcher still advances the
                // splash, but the exception then propagates out of Load.
                SplashScreenDialog.Instance.StatusIncrement();
            }
        }

        /// <summary>
        /// Final closing event.
        /// </summary>
        /// <param name="sender">Source sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void ParentWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Runs first on closing, so it happens even if the layout or settings writes below
                // throw.
                Encryption.CryptDB(@".\\Database\\bookview.cbs", 0x00);

                // The advert pane is closed before SaveAsXml runs. GetContentFromPersistString has
                // no branch for AdvertWindow, so a saved entry for it would come back as null on
                // the next load.
                if (this.bookAdvertPane != null)
                {
                    this.bookAdvertPane.Close();
                }

                if (this.appSettings.SaveLayoutOnClose)
                {
                    string layoutConfigFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), @"DefaultLayout.config");

                    // When saveLayout is false the file is deleted instead, so the next Load finds
                    // no file and starts with an empty panel.
                    if (this.saveLayout)
                    {
                        this.dockPanel.SaveAsXml(layoutConfigFile);
                    }
                    else if (File.Exists(layoutConfigFile))
                    {
                        File.Delete(layoutConfigFile);
                    }
                }

                if (this.appSettings.SaveOptionsOnClose)
                {
                    // Within this class, this is the only call that persists the ApplicationStarts
                    // increment made in Load.
                    this.appSettings.Save();
                }

                // Runs after the layout and settings writes. Its own errors are caught and logged
                // inside it.
                this.SetApplicationState();
            }
            finally
            {
                // The finally stops the watcher even when an earlier step throws. That exception
                // still propagates to the form's closing logic.
                this.watcher.Stop();
            }
        }

        /// <summary>
        /// Write window state.
        /// </summary>
        private void SetApplicationState()
        {
            try
            {
                using (Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Meldeza Corporation\Evvelia Bible Study", true))
                {
                    if (regkey != null)
                    {
                        // Bounds are skipped while the window is minimized. In that state Windows
                        // reports an off-screen position and a tiny size, which would otherwise be
                        // restored on the next start.
                        if (this.WindowState != FormWindowState.Minimized)
                        {
                            if ((this.Height != 0) && (this.Width != 0))
                            {
                                // A maximized window writes its maximized bounds here too. Load
                                // never uses them, because it checks the Maximized state first.
                                regkey.SetValue("ApplicationX", this.Location.X, Microsoft.Win32.RegistryValueKind.DWord);
                                regkey.SetValue("ApplicationY", this.Location.Y, Microsoft.Win32.RegistryValueKind.DWord);
                                regkey.SetValue("ApplicationHeight", this.Height, Microsoft.Win32.RegistryValueKind.DWord);
                                regkey.SetValue("ApplicationWidth", this.Width, Microsoft.Win32.RegistryValueKind.DWord);
                            }
                        }

                        // The state is written whenever the key opened, so closing while minimized
                        // stores 1, and Load then keeps the designer bounds.
                        regkey.SetValue("ApplicationState", (int)this.WindowState, Microsoft.Win32.RegistryValueKind.DWord);
                    }
                }
            }
            catch (Exception ex)
            {
                this.log.Write(Log.MsgType.Error, "Failed to load window state from registry.", ex);
            }
        }

        /// <summary>
        /// Gets well know Evvelia name for registry value.
        /// </summary>
        /// <param name="valueName">value name</param>
        /// <param name="defaultValue">default value</param>
        /// <returns>assigned value</returns>
        private string GetMeldezaRegistryValue(string valueName, object defaultValue)
        {
            // Returns string.Empty when the key cannot be opened or reading fails. If the key
            // exists but the value does not, defaultValue is converted with ToString, so a null
            // default throws and also ends in string.Empty.
            string returnValue = string.Empty;

            try
            {
                // Opened read-only, unlike the writable handle used by Load and
                // SetApplicationState.
                using (Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Meldeza Corporation\Evvelia Bible Study"))
                {
                    if (regkey != null)
                    {
                        returnValue = regkey.GetValue(valueName, defaultValue).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                this.log.Write(Log.MsgType.Error, ex.Message);
            }

            return returnValue;            
        }

        #region Book Window Methods

        /// <summary>
        /// Book Library method.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void BookLibraryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu items in this region forward to the toolbar handlers, so each window type
            // has a single open path and the sender is passed through unchanged.
            this.OpenLibraryButton_Click(sender, e);
        }

        /// <summary>
        /// Book Project method.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void BookProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenBookProjectButton_Click(sender, e);
        }

        /// <summary>
        /// Book Document method.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void BookDocumentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenBookDocumentButton_Click(sender, e);
        }

        /// <summary>
        /// Book Mark method.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void BookMarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenBookmarkButton_Click(sender, e);
        }

        /// <summary>
        /// Book Reference method.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void BookReferenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenBookReferenceButton_Click(sender, e);
        }

        /// <summary>
        /// Book Search method.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void BookSearchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenBookSearchButton_Click(sender, e);
        }

        /// <summary>
        /// Book Comment method.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void BookCommentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenBookCommentButton_Click(sender, e);
        }

        /// <summary>
        /// Book Dictionary method.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void BookDictionaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenBookDictionaryButton_Click(sender, e);
        }

        /// <summary>
        /// Book History method.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void BookHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenBookHistoryButton_Click(sender, e);
        }

        #endregion

        #region View button handlers

        /// <summary>
        /// Event handler for exit button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void ExitToolsStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Event handler for view toolbar button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void ViewToolBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked by the time Click fires, so the toolbar
            // follows the new check state.
            this.toolStrip.Visible = this.menuViewToolBar.Checked;
        }

        /// <summary>
        /// Event handler for view statusbar button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void ViewStatusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern for the status strip, which starts out checked and visible.
            this.BookViewerStatusBar.Visible = this.menuViewStatusBar.Checked;
        }

        /// <summary>
        /// Event handler for traditional calendar button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void TraditionalCalendarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opened as a document tab. btnOpenCalendarWindow_Click and
            // calendarToolStripMenuItem_Click also land here.
            PanelManager<CalendarDayWindow> liturgicaldaily = new PanelManager<CalendarDayWindow>(this, this.dockPanel);
            liturgicaldaily.OpenChildWindow(DockState.Document, true);
        }

        /// <summary>
        /// Event handler for daily homily button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void DailyHomilyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens a web page pane as a document first, then points it at a remote page. The menu
            // item for this handler starts hidden.
            PanelManager<WebPageWindow> gloriatv = new PanelManager<WebPageWindow>(this, this.dockPanel);
            WebPageWindow webpage = gloriatv.OpenChildWindow(DockState.Document, true);
            webpage.SetPage("http://www.olamshrine.com/Mass_homilies.html");
        }

        /// <summary>
        /// Event handler for saints of the day button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void SaintOfTheDayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PanelManager<WebPageWindow> gloriatv = new PanelManager<WebPageWindow>(this, this.dockPanel);
            WebPageWindow webpage = gloriatv.OpenChildWindow(DockState.Document, true);
            // The path is relative, unlike the layout files, which are built from the executable
            // folder.
            webpage.SetDocument(@".\\Images\\Under Construction.htm");
        }

        /// <summary>
        /// Event handler for daily roasry button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void dailyRosaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PanelManager<WebPageWindow> gloriatv = new PanelManager<WebPageWindow>(this, this.dockPanel);
            WebPageWindow webpage = gloriatv.OpenChildWindow(DockState.Document, true);
            // Same pane pattern as the other devotions, loading a local page from the Devotions
            // folder instead of a remote address.
            webpage.SetDocument(@".\\Devotions\\Holy Rosary.htm");
        }

        /// <summary>
        /// Event handler for ordinary calendar button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void ordinaryCalendarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PanelManager<WebPageWindow> gloriatv = new PanelManager<WebPageWindow>(this, this.dockPanel);
            WebPageWindow webpage = gloriatv.OpenChildWindow(DockState.Document, true);
            // Month and day are padded to two digits, and the year has 2000 subtracted and is
            // padded to two digits. For month 3 and day 7 the name starts with 0307. All three
            // parts are read from DateTime.Now separately.
            string urlpath = string.Format("http://www.usccb.org/bible/readings/{0:00}{1:00}{2:00}.cfm", DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Year - 2000);
            webpage.SetPage(urlpath);
        }

        /// <summary>
        /// Event handler for options button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void BookOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenBookOptionsButton_Click(sender, e);
        }

        /// <summary>
        /// Event handler for bug report button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void ReportBugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (System.Diagnostics.Process projectWebPage = new System.Diagnostics.Process())
            {
                projectWebPage.StartInfo.FileName = "http://www.publisher.example/index.php?option=com_agora&Itemid=40";
                // UseShellExecute lets the shell pick the default handler for the URL. With it
                // false, Start would try to run the link as an executable.
                projectWebPage.StartInfo.UseShellExecute = true;
                projectWebPage.StartInfo.RedirectStandardOutput = false;
                try
                {
                    projectWebPage.Start();
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    // No browser is registered for the link: it is logged instead.
                    this.log.Write(Log.MsgType.Warning, "No browser to open " + projectWebPage.StartInfo.FileName, ex);
                }
            }
        }

        /// <summary>
        /// Event handler for update product button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void UpdateProductToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The download call completes before the external updater process is launched
                // below.
                BookViewer.AutoUpdateUpdater autoupdate = new BookViewer.AutoUpdateUpdater();
                autoupdate.DownloadAutoUpdate();
                using (System.Diagnostics.Process updateApp = new System.Diagnostics.Process())
                {
                    // The updater executable is looked up in the startup folder. If it is absent,
                    // Start throws and the catch logs the error.
                    updateApp.StartInfo.FileName = Path.Combine(Application.StartupPath, "RendaVio.exe");
                    updateApp.StartInfo.RedirectStandardOutput = false;
                    updateApp.Start();
                }
            }
            catch (Exception ex)
            {
                // Every failure, including download errors, is logged and otherwise ignored, so
                // RunWorkerCompleted can call this handler without guarding it.
                this.log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Event handler for register product button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void RegisterProductToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (RegistrationDialog registrationDialog = new RegistrationDialog())
            {
                // Shown modally with no owner passed, unlike the About and tip-of-the-day dialogs.
                registrationDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Event handler for save layout button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void SaveDockingTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The custom layout goes to a separate file from DefaultLayout.config, so saving here
            // does not change what the next start loads.
            string filePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), @"CustomLayout.config");
            this.dockPanel.SaveAsXml(filePath);
        }

        /// <summary>
        /// Event handler for load layout button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void LoadViewTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string filePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), @"CustomLayout.config");

            // Without a saved custom layout the command does nothing, and the open panes stay
            // untouched.
            if (File.Exists(filePath))
            {
                // Layout is suspended around the close-and-reload so the panel does not redraw for
                // every pane removed and added.
                this.dockPanel.SuspendLayout(true);

                // Documents and tool windows are both cleared first, so the loaded layout replaces
                // the current panes rather than adding to them.
                this.CloseAllDocumentsToolStripMenuItem_Click(this, EventArgs.Empty);
                this.CloseAllToolWindows();

                this.dockPanel.LoadFromXml(filePath, this.deserializeDockContent);

                this.dockPanel.ResumeLayout(true, true);

                // CloseAllToolWindows has closed the advert pane, and the layout cannot rebuild
                // it. It is therefore reopened for unlicensed use, regardless of the start count
                // that Load checks.
                if (!ApplicationLicense.GetLicense())
                {
                    PanelManager<AdvertWindow> papernetwork = new PanelManager<AdvertWindow>(this, this.dockPanel);
                    this.bookAdvertPane = papernetwork.OpenChildWindow(DockState.DockTopAutoHide, true);
                }
            }
        }

        /// <summary>
        /// Event handler for close all documents button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void CloseAllDocumentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // In SystemMdi style the panes are ordinary MDI children. Other styles keep them
            // inside the dock panel.
            if (this.dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                foreach (Form mdiChild in this.MdiChildren)
                {
                    mdiChild.Close();
                }
            }
            else
            {
                // Copied to an array first, because each Close removes the document from the
                // panel's live collection.
                IDockContent[] documents = this.dockPanel.DocumentsToArray();
                foreach (IDockContent content in documents)
                {
                    content.DockHandler.Close();
                }
            }
        }

        /// <summary>
        /// Event handler for abrevations button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void AbreviationsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PanelManager<WebPageWindow> bookabvlegend = new PanelManager<WebPageWindow>(this, this.dockPanel);
            WebPageWindow webpage = bookabvlegend.OpenChildWindow(DockState.Document, true);
            webpage.SetDocument(@".\\Help\\Abbreviations.htm");
        }

        /// <summary>
        /// Event handler for about button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (AboutBoxDialog aboutBox = new AboutBoxDialog())
            {
                // Centres the box on this window using integer division. A window at Left 100 and
                // Width 800 with a 400-wide box gives X = 100 + 400 - 200 = 300. Y follows the
                // same rule using heights.
                aboutBox.Location = new System.Drawing.Point(this.Left + ((this.Width / 2) - (aboutBox.Width / 2)), this.Top + ((this.Height / 2) - (aboutBox.Height / 2)));
                aboutBox.TopLevel = true;
                aboutBox.TopMost = true;
                aboutBox.BringToFront();
                aboutBox.ShowDialog(this);
            }
        }

        #endregion

        #region Tool button handlers

        /// <summary>
        /// Event handler for open library button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void OpenLibraryButton_Click(object sender, EventArgs e)
        {
            PanelManager<LibraryWindow> bibleLibraryView = new PanelManager<LibraryWindow>(this, this.dockPanel);
            // A left-docked tool window. Each click builds a new PanelManager, here and in every
            // other open handler.
            bibleLibraryView.OpenChildWindow(DockState.DockLeft, true);
        }

        /// <summary>
        /// Event handler for open project button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void OpenBookProjectButton_Click(object sender, EventArgs e)
        {
            PanelManager<ProjectWindow> bookProjectView = new PanelManager<ProjectWindow>(this, this.dockPanel);
            bookProjectView.OpenChildWindow(DockState.DockLeft, true);
        }

        /// <summary>
        /// Event handler for open scripture button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void OpenBookDocumentButton_Click(object sender, EventArgs e)
        {
            PanelManager<VerseWindow> bookDocumentView = new PanelManager<VerseWindow>(this, this.dockPanel);
            // The scripture view passes false where most panes pass true, as does the map window.
            bookDocumentView.OpenChildWindow(DockState.Document, false);
        }

        /// <summary>
        /// Event handler for open notebook button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void OpenBookCommentButton_Click(object sender, EventArgs e)
        {
            PanelManager<NoteBookWindow> bookCommentView = new PanelManager<NoteBookWindow>(this, this.dockPanel);
            bookCommentView.OpenChildWindow(DockState.Document, true);
        }

        /// <summary>
        /// Event handler for open search button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void OpenBookSearchButton_Click(object sender, EventArgs e)
        {
            PanelManager<SearchWindow> bookSearchView = new PanelManager<SearchWindow>(this, this.dockPanel);
            // The flag is the inverse of SearchInNewWindow. With that setting on, the call gets
            // false, like the scripture and map windows.
            bookSearchView.OpenChildWindow(DockState.DockBottom, !this.appSettings.SearchInNewWindow);
        }

        /// <summary>
        /// Event handler for open bookmark button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void OpenBookmarkButton_Click(object sender, EventArgs e)
        {
            PanelManager<BookMarkWindow> bookMarkView = new PanelManager<BookMarkWindow>(this, this.dockPanel);
            bookMarkView.OpenChildWindow(DockState.DockRight, true);
        }

        /// <summary>
        /// Event handler for open reference button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void OpenBookReferenceButton_Click(object sender, EventArgs e)
        {
            PanelManager<CrossReferenceWindow> bookReferenceView = new PanelManager<CrossReferenceWindow>(this, this.dockPanel);
            bookReferenceView.OpenChildWindow(DockState.DockRight, true);
        }

        /// <summary>
        /// Event handler for open dictionary button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void OpenBookDictionaryButton_Click(object sender, EventArgs e)
        {
            PanelManager<LexiconWindow> bookDictionaryView = new PanelManager<LexiconWindow>(this, this.dockPanel);
            bookDictionaryView.OpenChildWindow(DockState.DockBottom, true);            
        }

        /// <summary>
        /// Event handler for open history button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void OpenBookHistoryButton_Click(object sender, EventArgs e)
        {
            PanelManager<HistoryWindow> bookHistoryView = new PanelManager<HistoryWindow>(this, this.dockPanel);
            bookHistoryView.OpenChildWindow(DockState.DockLeft, true);
        }

        /// <summary>
        /// Event handler for open options button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void OpenBookOptionsButton_Click(object sender, EventArgs e)
        {
            PanelManager<OptionWindow> options = new PanelManager<OptionWindow>(this, this.dockPanel);
            // Options open with focus on the All category, matching how
            // GetContentFromPersistString rebuilds an OptionWindow.
            options.OpenChildWindow(DockState.DockRight, true).SetFocusOnCategory(BookOptionCategory.All);
        }

        /// <summary>
        /// Status bar update.
        /// </summary>
        /// <param name="status">status value</param>
        private void StatusBarUpate(string status)
        {
            // Sets the Text of the status strip itself, not of labelParentWindowStatus inside it.
            this.BookViewerStatusBar.Text = status;
        }

        #endregion

        /// <summary>
        /// Deserialize dockable content for persist.
        /// </summary>
        /// <param name="persistString">persist value</param>
        /// <returns>dockable content value</returns>
        private IDockContent GetContentFromPersistString(string persistString)
        {
            // Persist strings are compared with full type names. Renaming a window class or moving
            // it to another namespace leaves older layout files matching nothing.
            IDockContent content;
            // Times only the construction of the chosen window, for the log line below.
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            if (persistString == typeof(VerseWindow).ToString())
            {
                content = new VerseWindow();
            }
            else if (persistString == typeof(ProjectWindow).ToString())
            {
                content = new ProjectWindow();
            }
            else if (persistString == typeof(NoteBookWindow).ToString())
            {
                content = new NoteBookWindow();
            }
            else if (persistString == typeof(CrossReferenceWindow).ToString())
            {
                content = new CrossReferenceWindow();
            }
            else if (persistString == typeof(BookMarkWindow).ToString())
            {
                content = new BookMarkWindow();
            }
            else if (persistString == typeof(SearchWindow).ToString())
            {
                content = new SearchWindow();
            }
            else if (persistString == typeof(LibraryWindow).ToString())
            {
                content = new LibraryWindow();
            }
            else if (persistString == typeof(OptionWindow).ToString())
            {
                // OptionWindow is the only type given extra setup: the same All category that the
                // options button uses.
                OptionWindow optionWindow = new OptionWindow();
                optionWindow.SetFocusOnCategory(BookOptionCategory.All);
                content = optionWindow;
            }
            else if (persistString == typeof(LexiconWindow).ToString())
            {
                content = new LexiconWindow();
            }
            else if (persistString == typeof(HistoryWindow).ToString())
            {
                content = new HistoryWindow();
            }
            else if (persistString == typeof(CalendarDayWindow).ToString())
            {
                content = new CalendarDayWindow();
            }
            else
            {
                // Any other string, including AdvertWindow and WebPageWindow panes, yields null,
                // since those types have no branch here.
                content = null;
            }

            sw.Stop();
            // Also logged for unknown strings, in which case the time covers only the comparisons.
            this.log.Write(Log.MsgType.Information, "Launched {0} in {1}ms.", new object[] { persistString, sw.ElapsedMilliseconds });

            return content;
        }

        /// <summary>
        /// Close all panels.
        /// </summary>
        private void CloseAllToolWindows()
        {
            // The advert pane is closed directly, because it is held in a field.
            if (this.bookAdvertPane != null)
            {
                this.bookAdvertPane.Close();
            }

            if (this.dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                foreach (Form mdiChild in this.MdiChildren)
                {
                    mdiChild.Close();
                }
            }
            else
            {
                // Walks backwards because clearing DockPanel detaches the content from Contents,
                // which would shift the later indices in a forward loop.
                for (int i = this.dockPanel.Contents.Count - 1; i >= 0; i--)
                {
                    IDockContent content = this.dockPanel.Contents[i];
                    // Contents that fail this bit test against DockState.Document are taken off
                    // the panel by clearing their DockPanel. The others stay.
                    if ((content.DockHandler.DockState & DockState.Document) != DockState.Document)
                    {
                        this.dockPanel.Contents[i].DockHandler.DockPanel = null;
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for ShowHelp button.
        /// </summary>
        /// <param name="sender">Source sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void helpToolStripButton_Click(object sender, EventArgs e)
        {
            // The toolbar button, the Help menu item, the title-bar help button and F1 all open
            // the same compiled help file.
            Help.ShowHelp(this, this.evveliaHelpProvider.HelpNamespace);
        }

        /// <summary>
        /// Event handler for Index button.
        /// </summary>
        /// <param name="sender">Source sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void indexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, this.evveliaHelpProvider.HelpNamespace);
        }

        /// <summary>
        /// Handle Help button message.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void ParentWindow_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancel is left false, so WinForms still applies its default help-button handling
            // afterwards.
            Help.ShowHelp(this, this.evveliaHelpProvider.HelpNamespace);
        }

        /// <summary>
        /// Process shortcut keys.
        /// </summary>
        /// <param name="msg">Message where key was captured.</param>
        /// <param name="keyData">Key pressed.</param>
        /// <returns>A value indicating whether key was proccessed.</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only plain F1 matches. Ctrl+F1 and other modified keys fall through to base, where
            // menu shortcuts are resolved.
            if (keyData == Keys.F1)
            {
                Help.ShowHelp(this, this.evveliaHelpProvider.HelpNamespace);
                // Returning true marks the key as handled, so child controls and the help provider
                // do not also receive this F1.
                return true;
            }
            
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Event handler for Help Search button.
        /// </summary>
        /// <param name="sender">Source sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // HelpNavigator.Find opens the search page of the help viewer with an empty query.
            Help.ShowHelp(this, this.evveliaHelpProvider.HelpNamespace, HelpNavigator.Find, String.Empty);
        }

        /// <summary>
        /// Event handler for Contents button.
        /// </summary>
        /// <param name="sender">Source sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, this.evveliaHelpProvider.HelpNamespace);
        }

        /// <summary>
        /// Event handler for Calendar button.
        /// </summary>
        /// <param name="sender">Source sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void btnOpenCalendarWindow_Click(object sender, EventArgs e)
        {
            // The sender is replaced with this window. The calendar handler ignores its arguments,
            // so this makes no difference.
            this.TraditionalCalendarToolStripMenuItem_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Event handler for Calendar button.
        /// </summary>
        /// <param name="sender">Source sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void calendarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.TraditionalCalendarToolStripMenuItem_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Event handler for Home Page button.
        /// </summary>
        /// <param name="sender">Source sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void homePageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (System.Diagnostics.Process projectWebPage = new System.Diagnostics.Process())
            {
                projectWebPage.StartInfo.FileName = "http://www.publisher.example/community-main-menu-item/projects-main-community/63-welcome-to-evvelia-bible-study.html";
                projectWebPage.StartInfo.UseShellExecute = true;
                projectWebPage.StartInfo.RedirectStandardOutput = false;
                try
                {
                    projectWebPage.Start();
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    // No browser is registered for the link: it is logged instead.
                    this.log.Write(Log.MsgType.Warning, "No browser to open " + projectWebPage.StartInfo.FileName, ex);
                }
            }
        }

        /// <summary>
        /// Event handler for Chaplet of Divine Mercy button.
        /// </summary>
        /// <param name="sender">Source sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void chapletOfDivineMercyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PanelManager<WebPageWindow> gloriatv = new PanelManager<WebPageWindow>(this, this.dockPanel);
            WebPageWindow webpage = gloriatv.OpenChildWindow(DockState.Document, true);
            webpage.SetDocument(@".\\Devotions\\Chaplet of Divine Mercy.htm");
        }

        /// <summary>
        /// Event handler for Chaplet of St. Michael button.
        /// </summary>
        /// <param name="sender">Source sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void chapletOfStMichaelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PanelManager<WebPageWindow> gloriatv = new PanelManager<WebPageWindow>(this, this.dockPanel);
            WebPageWindow webpage = gloriatv.OpenChildWindow(DockState.Document, true);
            webpage.SetDocument(@".\\Devotions\\Chaplet of St. Michael.htm");
        }

        private void backgroundWork_DoWork(object sender, DoWorkEventArgs arg)
        {
        }

        /// <summary>
        /// Raised on the UI thread, because the worker was started from it. The first report makes
        /// the bar visible and sets the install message.
        /// </summary>
        private void backgroundWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!this.progressParentWindowStatus.Visible)
            {
                this.progressParentWindowStatus.Visible = true;
                this.labelParentWindowStatus.Text = "Installing book indexes.";
            }

            // The designer sets Maximum to 120, so a report of 60 fills half the bar. A value
            // below 0 or above 120 makes the setter throw ArgumentOutOfRangeException.
            this.progressParentWindowStatus.Value = e.ProgressPercentage;
            this.progressParentWindowStatus.Text = e.ProgressPercentage.ToString();
        }

        private void backgroundWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Restores the idle status text. The bar was hidden in Shown before the worker
            // started.
            this.progressParentWindowStatus.Visible = false;
            this.labelParentWindowStatus.Text = "Status";

            // The splash stays up until the worker finishes, which is after the form has been
            // shown.
            SplashScreenDialog.StopSplash();

            // Shown modally with this form as owner, after the splash has gone.
            if (this.appSettings.ShowTipOfDay)
            {
                using (TipOfDayDialog tod = new TipOfDayDialog())
                {
                    tod.TopLevel = true;
                    tod.TopMost = true;
                    tod.BringToFront();
                    tod.ShowDialog(this);
                }
            }

            // Counts of 9, 19, 29 and so on leave remainder 9, so an update check runs on every
            // tenth start, beginning with the ninth. It uses the same handler as the Tools menu.
            if (9 == this.appSettings.ApplicationStarts % 10)
            {
                this.UpdateProductToolStripMenuItem_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Event handler for shown event of parent window.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event Arguments.</param>
        private void ParentWindow_Shown(object sender, EventArgs e)
        {
            // Hidden before the worker starts, so the first ProgressChanged report can detect this
            // state and show the bar.
            this.progressParentWindowStatus.Visible = false;

            SplashScreenDialog.Instance.StatusIncrement();

            // Shown fires only the first time the form is displayed, so the worker is started once
            // per window.
            this.backgroundWork.RunWorkerAsync();
        }

        /// <summary>
        /// Perform preflight checks.
        /// </summary>
        private void PreRequisiteChecks()
        {
            try
            {
                this.log.Write(Log.MsgType.Information, "----- App Version -----");
                this.log.Write(Log.MsgType.Information, "Product Name         -> {0}", "Evvelia Bible Study");
                this.log.Write(Log.MsgType.Information, "Product Version      -> {0}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
                this.log.Write(Log.MsgType.Information, "Product Time Stamp   -> {0}", File.GetCreationTime(System.Reflection.Assembly.GetExecutingAssembly().Location));

                this.log.Write(Log.MsgType.Information, "------ Db Version ------");
                // A failure from here on jumps to the catch and skips every later section,
                // including the OS and memory details.
                DataAccess dal = new DataAccess();
                SchemaVersion schemaVersion = dal.GetSchemaVersion();
                this.log.Write(Log.MsgType.Information, "Database Type        -> {0}", schemaVersion.DatabaseType.ToString());
                this.log.Write(Log.MsgType.Information, "Database Version     -> {0}", schemaVersion.DatabaseVersion);
                this.log.Write(Log.MsgType.Information, "Database Update Time -> {0}", schemaVersion.VersionDate);

                this.log.Write(Log.MsgType.Information, "------ OS Version ------");
                this.log.Write(Log.MsgType.Information, "Platform             -> {0}", Environment.OSVersion.Platform);
                this.log.Write(Log.MsgType.Information, "ServicePack          -> {0}", Environment.OSVersion.ServicePack);
                this.log.Write(Log.MsgType.Information, "Version              -> {0}", Environment.OSVersion.Version);
                this.log.Write(Log.MsgType.Information, "Version String       -> {0}", Environment.OSVersion.VersionString);
                this.log.Write(Log.MsgType.Information, "Processor Count      -> {0}", Environment.ProcessorCount);

                this.log.Write(Log.MsgType.Information, "------- OS Stats -------");          
                // Integer division to whole megabytes: 157286400 bytes is logged as 150 MB.
                this.log.Write(Log.MsgType.Information, "Working Set          -> {0} MB", Environment.WorkingSet / (1024 * 1024));
                this.log.Write(Log.MsgType.Information, "System Culture       -> {0}", System.Globalization.CultureInfo.CurrentCulture.EnglishName);
                this.log.Write(Log.MsgType.Information, "UI Culture           -> {0}", System.Globalization.CultureInfo.CurrentUICulture.EnglishName);
                this.log.Write(Log.MsgType.Information, "CLR Version          -> {0}", Environment.Version.ToString());
                
                BookViewer.NativeMethods.MEMORYSTATUSEX memory = new BookViewer.NativeMethods.MEMORYSTATUSEX();
                // Memory figures are logged only when the native call reports success.
                if (BookViewer.NativeMethods.GlobalMemoryStatusEx(memory))
                {
                    this.log.Write(Log.MsgType.Information, "-------- Memory --------");
                    this.log.Write(Log.MsgType.Information, "Total Physical       -> {0} MB", memory.ullTotalPhys / (1024 * 1024));
                    this.log.Write(Log.MsgType.Information, "Total Avail Physical -> {0} MB", memory.ullAvailPhys / (1024 * 1024));
                    this.log.Write(Log.MsgType.Information, "Total Virtual        -> {0} MB", memory.ullTotalVirtual / (1024 * 1024));
                    this.log.Write(Log.MsgType.Information, "Total Avail Virtual  -> {0} MB", memory.ullAvailVirtual / (1024 * 1024));
                }

                // If this key is missing, key is null and the first GetValue throws. The catch
                // below then also skips the storage section.
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0"))
                {
                    // Convert.ToInt32 turns a missing value, which comes back as null, into 0. The
                    // ToString calls below would throw for a missing value instead.
                    string processorSpeedInMhz = Convert.ToInt32(key.GetValue("~MHz")).ToString();
                    string processorVendor = key.GetValue("VendorIdentifier").ToString();
                    string processorName = key.GetValue("ProcessorNameString").ToString();
                    string processorId = key.GetValue("Identifier").ToString();

                    this.log.Write(Log.MsgType.Information, "------ Processor -------");
                    this.log.Write(Log.MsgType.Information, "CPU Type             -> {0}", processorVendor);
                    this.log.Write(Log.MsgType.Information, "CPU Speed            -> {0} Mhz", processorSpeedInMhz);
                    this.log.Write(Log.MsgType.Information, "CPU Name             -> {0}", processorName);
                    this.log.Write(Log.MsgType.Information, "CPU Identifier       -> {0}", processorId);
                }

                // Storage details are written only when the log is at trace level.
                if (Log.LogLevel.Trace == this.log.Level)
                {
                    this.log.Write(Log.MsgType.Information, "------- Storage -------");
                    DriveInfo[] drives = DriveInfo.GetDrives();
                    // The drive is matched by its root path. A current directory on drive C gives
                    // the root C:\, which equals that drive's Name.
                    string driveName = Path.GetPathRoot(Environment.CurrentDirectory);
                    foreach (DriveInfo drive in drives)
                    {
                        if (drive.IsReady && drive.Name == driveName)
                        {
                            this.log.Write(Log.MsgType.Information, "Current Drive        -> {0}", driveName);
                            this.log.Write(Log.MsgType.Information, "Current Directory    -> {0}", Environment.CurrentDirectory);
                            this.log.Write(Log.MsgType.Information, "Available Disk Space -> {0} MB", drive.AvailableFreeSpace / (1024 * 1024));

                            // Stops after the first ready drive that matches.
                            break;
                        }
                    }
                }
            }
            catch
            {
                // swallow all errors as this routine is just for information gathering.
            }
        }

        /// <summary>
        /// Event handler for Open Map window.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Add event arguments.</param>
        private void btnOpenBookMap_Click(object sender, EventArgs e)
        {
            PanelManager<AtlasWindow> bookAtlasView = new PanelManager<AtlasWindow>(this, this.dockPanel);
            // Opened as a document with false, like the scripture view.
            bookAtlasView.OpenChildWindow(DockState.Document, false);
        }

        /// <summary>
        /// Event handler for Map button.
        /// </summary>
        /// <param name="sender">Source sender.</param>
        /// <param name="e">Event Arguments.</param>
        private void mapsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.btnOpenBookMap_Click(sender, e);
        }

        /// <summary>
        /// Event handler for demo video button.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">arguments.</param>
        private void demoVideoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (System.Diagnostics.Process projectWebPage = new System.Diagnostics.Process())
            {
                projectWebPage.StartInfo.FileName = "http://www.gloria.tv/?media=269953";
                projectWebPage.StartInfo.UseShellExecute = true;
                projectWebPage.StartInfo.RedirectStandardOutput = false;
                try
                {
                    projectWebPage.Start();
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    // No browser is registered for the link: it is logged instead.
                    this.log.Write(Log.MsgType.Warning, "No browser to open " + projectWebPage.StartInfo.FileName, ex);
                }
            }
        }

        /// <summary>
        /// Each language item passes a neutral two-letter code, and UpdateCulture widens it to a
        /// specific culture.
        /// </summary>
        private void EnglishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.UpdateCulture("en");
        }

        private void SpanishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.UpdateCulture("es");
        }

        private void FrenchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.UpdateCulture("fr");
        }

        private void GermanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.UpdateCulture("de");
        }

        private void PortugueseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.UpdateCulture("pt");
        }

        private void polishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.UpdateCulture("pl");
        }

        private void italianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.UpdateCulture("it");
        }

        private void chineseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.UpdateCulture("zh");
        }

        private void arabicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.UpdateCulture("ar");
        }
        
        /// <summary>
        /// Called from the constructor with the startup code and from each language item. Any
        /// failure, such as an unknown code, is logged and leaves the previous culture and check
        /// marks in place.
        /// </summary>
        private void UpdateCulture(string culture)
        {
            try
            {
                // The language's specific culture: Mono has no RegionInfo for a neutral culture,
                // and the print dialogs of the windows ask for one.
                culture = System.Globalization.CultureInfo.CreateSpecificCulture(culture).Name;
                // Both the UI culture and the formatting culture change only on the calling
                // thread, which is the UI thread here.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture);
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(culture);

                // Check marks are set from the specific name, so en becomes en-US and only the
                // English item matches. This also clears the item ticked for the previous
                // language. For the languages without CheckOnClick, it is their only check mark.
                this.englishToolStripMenuItem.Checked = culture.Contains("en") ? true : false;
                this.spanishToolStripMenuItem.Checked = culture.Contains("es") ? true : false;
                this.portugueseToolStripMenuItem.Checked = culture.Contains("pt") ? true : false;
                this.frenchToolStripMenuItem.Checked = culture.Contains("fr") ? true : false;
                this.germanToolStripMenuItem.Checked = culture.Contains("de") ? true : false;
                this.italianToolStripMenuItem.Checked = culture.Contains("it") ? true : false;
                this.polishToolStripMenuItem.Checked = culture.Contains("pl") ? true : false;
                this.arabicToolStripMenuItem.Checked = culture.Contains("ar") ? true : false;
                this.chineseToolStripMenuItem.Checked = culture.Contains("zh") ? true : false;

                // The captions are rewritten after the thread culture has changed.
                this.UpdateUIControls();

                if (this.refreshCultureCallback != null)
                {
                    // Callbacks receive the specific name, such as en-US, not the two-letter code
                    // that was passed in.
                    this.refreshCultureCallback(culture);
                }
            }
            catch (Exception ex)
            {
                this.log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Every caption is rebuilt on each call. A new menu item or button needs a line here, or
        /// it keeps its designer text after a language change.
        /// </summary>
        private void UpdateUIControls()
        {
            this.menuFile.Text = this.resourceManager.GetString("ParentWindowFileMenu");
            this.menuFileHomePage.Text = this.resourceManager.GetString("ParentWindowFileMenuHomePageMenuItem");
            this.menuFileExit.Text = this.resourceManager.GetString("ParentWindowFileMenuExitMenuItem");

            this.menuView.Text = this.resourceManager.GetString("ParentWindowViewMenu");
            this.menuViewToolBar.Text = this.resourceManager.GetString("ParentWindowViewMenuToolbarMenuItem");
            this.menuViewStatusBar.Text = this.resourceManager.GetString("ParentWindowViewMenuStatusbarMenuItem");

            this.menuScripture.Text = this.resourceManager.GetString("ParentWindowScriptureMenu");
            this.menuScriptureOpenScripture.Text = this.resourceManager.GetString("ParentWindowScriptureMenuVerseWindowMenuItem");
            this.menuScriptureOpenBookMark.Text = this.resourceManager.GetString("ParentWindowScriptureMenuBookMarkWindowMenuItem");
            this.menuScriptureOpenCrossReference.Text = this.resourceManager.GetString("ParentWindowScriptureMenuCrossReferenceWindowMenuItem");
            this.menuScriptureOpenHistory.Text = this.resourceManager.GetString("ParentWindowScriptureMenuHistoryWindowMenuItem");

            this.menuResearch.Text = this.resourceManager.GetString("ParentWindowResearchMenu");
            this.menuResearchOpenProject.Text = this.resourceManager.GetString("ParentWindowResearchMenuProjectMenuItem");
            this.menuResearchOpenLibrary.Text = this.resourceManager.GetString("ParentWindowResearchMenuLibraryMenuItem");
            this.menuResearchOpenSearch.Text = this.resourceManager.GetString("ParentWindowResearchMenuSearchMenuItem");
            this.menuResearchOpenAtlas.Text = this.resourceManager.GetString("ParentWindowResearchMenuAtlasMenuItem");
            this.menuResearchOpenLexicon.Text = this.resourceManager.GetString("ParentWindowResearchMenuLexiconMenuItem");
            this.menuResearchOpenNoteBook.Text = this.resourceManager.GetString("ParentWindowResearchMenuNoteBookMenuItem");

            this.menuDevotions.Text = this.resourceManager.GetString("ParentWindowDevotionsMenu");
            this.menuDevotionsHolyRosary.Text = this.resourceManager.GetString("ParentWindowDevotionsMenuRosaryMenuItem");
            this.menuDevotionsDivineMercy.Text = this.resourceManager.GetString("ParentWindowDevotionsMenuDivineMercyMenuItem");
            this.menuDevotionsStMichael.Text = this.resourceManager.GetString("ParentWindowDevotionsMenuStMichaelMenuItem");
            // These two captions are fixed strings and stay the same in every language. Both items
            // start hidden.
            this.menuDevotionsDailyHomily.Text = "Daily &Homily";
            this.menuDevotionsOrdinaryReadings.Text = "Ordinary Readings";
            this.menuDevotionsDailySaint.Text = this.resourceManager.GetString("ParentWindowDevotionsMenuSaintOfDayMenuItem");
            this.menuDevotionsCalendar.Text = this.resourceManager.GetString("ParentWindowDevotionsMenuCalendarMenuItem");

            this.menuTools.Text = this.resourceManager.GetString("ParentWindowToolsMenu");
            this.menuToolsOpenOptions.Text = this.resourceManager.GetString("ParentWindowToolsMenuOptionsMenuItem");
            this.menuToolsReportBug.Text = this.resourceManager.GetString("ParentWindowToolsMenuReportBugMenuItem");
            this.menuToolsUpdateProduct.Text = this.resourceManager.GetString("ParentWindowToolsMenuUpdateProductMenuItem");
            this.menuToolsRegisterProduct.Text = this.resourceManager.GetString("ParentWindowToolsMenuRegisterMenuItem");
            this.menuToolsLanguage.Text = this.resourceManager.GetString("ParentWindowToolsMenuLanguageMenuItem");

            this.menuWindows.Text = this.resourceManager.GetString("ParentWindowWindowsMenu");
            this.menuWindowsSaveLayout.Text = this.resourceManager.GetString("ParentWindowWindowsMenuSaveLayoutMenuItem");
            this.menuWindowsLoadLayout.Text = this.resourceManager.GetString("ParentWindowWindowsMenuLoadLayoutMenuItem");
            this.menuWindowsCloseAll.Text = this.resourceManager.GetString("ParentWindowWindowsMenuCloseAllMenuItem");

            this.menuHelp.Text = this.resourceManager.GetString("ParentWindowHelpMenu");
            this.menuHelpOpenLegend.Text = this.resourceManager.GetString("ParentWindowHelpMenuAbbreviationsMenuItem");
            this.menuHelpDemoVideo.Text = this.resourceManager.GetString("ParentWindowHelpMenuDemoVideoMenuItem");
            this.menuHelpContents.Text = this.resourceManager.GetString("ParentWindowHelpMenuHelpContentsMenuItem");
            this.menuHelpOpenHelp.Text = this.resourceManager.GetString("ParentWindowHelpMenuHelpFileMenuItem");
            this.menuHelpOpenSearch.Text = this.resourceManager.GetString("ParentWindowHelpMenuHelpSearchMenuItem");
            this.menuHelpAbout.Text = this.resourceManager.GetString("ParentWindowHelpMenuAboutBoxMenuItem");

            this.buttonOpenLibraryWindow.Text = this.resourceManager.GetString("ParentWindowToolStripLibrary");
            this.buttonOpenProjectWindow.Text = this.resourceManager.GetString("ParentWindowToolStripProject");
            this.buttonOpenSearchWindow.Text = this.resourceManager.GetString("ParentWindowToolStripSearch");
            this.buttonOpenVerseWindow.Text = this.resourceManager.GetString("ParentWindowToolStripScripture");
            // Only the scripture, bookmark and cross-reference buttons copy their caption into
            // ToolTipText.
            this.buttonOpenVerseWindow.ToolTipText = this.buttonOpenVerseWindow.Text;
            this.buttonOpenBookMarkWindow.Text = this.resourceManager.GetString("ParentWindowToolStripBookMark");
            this.buttonOpenBookMarkWindow.ToolTipText = this.buttonOpenBookMarkWindow.Text;
            this.buttonOpenCrossReferenceWindow.Text = this.resourceManager.GetString("ParentWindowToolStripCrossReference");
            this.buttonOpenCrossReferenceWindow.ToolTipText = this.buttonOpenCrossReferenceWindow.Text;
            this.buttonOpenHistoryWindow.Text = this.resourceManager.GetString("ParentWindowToolStripHistory");
            this.buttonOpenNoteBookWindow.Text = this.resourceManager.GetString("ParentWindowToolStripNoteBook");
            this.buttonOpenLexiconWindow.Text = this.resourceManager.GetString("ParentWindowToolStripLexicon");
            this.buttonOpenAtlasWindow.Text = this.resourceManager.GetString("ParentWindowToolStripAtlas");
            this.buttonOpenCalendarDayWindow.Text = this.resourceManager.GetString("ParentWindowToolStripCalendar");
            this.buttonOpenOptionsWindow.Text = this.resourceManager.GetString("ParentWindowToolStripOptions");
            this.buttonOpenHelp.Text = this.resourceManager.GetString("ParentWindowToolStripHelp");

            // Also overwrites the status label, so a language change while indexes are installing
            // replaces the progress message.
            this.labelParentWindowStatus.Text = this.resourceManager.GetString("ParentWindowToolStripStatus");
            this.progressParentWindowStatus.ToolTipText = this.resourceManager.GetString("ParentWindowToolStripProgressTip");
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void AddCultureRefreshCallback(RefreshCultureCallback callback)
        {
            // Delegates combine, so a callback registered twice runs twice on each language
            // change.
            this.refreshCultureCallback += callback;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public void RemoveCultureRefreshCallback(RefreshCultureCallback callback)
        {
            if (this.refreshCultureCallback != null)
            {
                // Removing a callback that was never added leaves the invocation list unchanged.
                this.refreshCultureCallback -= callback;
            }
        }

        /// <summary>
        /// Receives the specific culture name after the main window's captions have been updated.
        /// </summary>
        public delegate void RefreshCultureCallback(string culture);

        private string GetStartupLanguage()
        {
            if (LanguageUI.Automatic == this.appSettings.LanguageCultureUI)
            {
                // Automatic leaves the choice to the resource helper's own language detection.
                return ResourceHelper.GetLanguageCode();
            }
            else
            {
                switch (this.appSettings.LanguageCultureUI)
                {
                    case LanguageUI.Arabic:
                        return "ar";
                    case LanguageUI.Chinese:
                        return "zh";
                    case LanguageUI.English:
                        return "en";
                    case LanguageUI.French:
                        return "fr";
                    case LanguageUI.German:
                        return "de";
                    case LanguageUI.Italian:
                        return "it";
                    case LanguageUI.Polish:
                        return "pl";
                    case LanguageUI.Portuguese:
                        return "pt";
                    case LanguageUI.Spanish:
                        return "es";
                    default:
                        // Any other setting falls back to English.
                        return "en";
                }
            }
        }
    }
}
