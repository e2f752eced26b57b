using System;
using System.Text;
using System.Globalization;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Forms;
using Evvelia.Backend.DataAccess;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Presentation.UI;
using Evvelia.Common.Interfaces;
using Evvelia.Common.Configuration;
using Evvelia.Common.Diagnostics;
using Evvelia.Common.Localize;
using Evvelia.Common.Types;

namespace Evvelia.Presentation.Windows
{
    /// <summary>
    /// Search for a word in the dictionary and present its definitions
    /// in an HTML viewer window
    /// </summary>
    public partial class LexiconWindow : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LexiconWindow"/> class
        /// </summary>
        public LexiconWindow()
            : base()
        {
            // The controls must exist before the culture callback sets their text, and dal must
            // exist before any search. The word constructor relies on this() having done both.
            InitializeComponent();
            // Mono lays a ToolStripTextBox out at its preferred width, which is none here; the
            // minimum width keeps the designer's 170.
            this.queryBoxText.TextBox.MinimumSize = new System.Drawing.Size(170, 0);
            this.dal = new DataAccess();
            this.OnCultureRefreshCallback(Thread.CurrentThread.CurrentUICulture.Name);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LexiconWindow"/> class
        /// </summary>
        /// <param name="word">string</param>
        public LexiconWindow(string word)
            : this()
        {
            this.queryBoxText.Text = word;
            // Searches at once, so the window opens already showing the word's definitions.
            this.LookUpWordButton_Click(this, EventArgs.Empty);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the word for which the search is conducted
        /// </summary>
        public string Word
        {
            get { return this.queryBoxText.Text; }
            set { this.queryBoxText.Text = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Execute search
        /// </summary>
        public void ExecuteSearch()
        {
            this.LookUpWordButton_Click(this, EventArgs.Empty);
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Processes a command key; Return is taken here because Mono's tool strip keeps it from
        /// the word box's dialog keys
        /// </summary>
        /// <param name="msg">The key message</param>
        /// <param name="keyData">Enter key</param>
        /// <returns>true if key was processed</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter anywhere in the window runs a search, and the key is then still passed to the
            // base handler for its normal processing.
            if (keyData == Keys.Return)
            {
                this.LookUpWordButton_Click(this, EventArgs.Empty);
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        private AppSettings appSettings = AppSettings.Instance;
        private ResourceHelper resourceManager = ResourceHelper.Instance;
        private Log log = Log.Instance;

        private DataAccess dal;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        private ParentWindow parentApp;

        private void LookUpWordButton_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only query returns without touching the page, so the previous
            // result stays shown.
            if (this.queryBoxText.Text.Trim().Length < 1)
            {
                return;
            }

            string word = this.queryBoxText.Text.Trim();
            // Which languages are searched comes from the three lookup settings as they stand at
            // the time of the call.
            Collection<Lexicon> items = this.dal.GetLexiconItems(word, this.appSettings.LookupEnglish, this.appSettings.LookupLatin, this.appSettings.LookupGreek);
            if (items.Count > 0)
            {
                StringBuilder html = new StringBuilder();
                html.Append("<html>");
                html.Append("<title>");
                html.Append(word);
                html.Append("</title>");
                html.Append("<body>");
                // The word heading is written only once, before the first definition.
                bool headingWritten = false;
                foreach (Lexicon item in items)
                {
                    if (!headingWritten)
                    {
                        html.Append("<p><font size='5'>");
                        html.Append(word);
                        html.Append("</font><hr/></p>");
                        headingWritten = true;
                    }

                    html.Append("<p>");
                    // The word and each definition are inserted as they are, so any markup in them
                    // is rendered.
                    html.Append(item.Definition);
                    html.Append("</p>");
                }

                html.Append("</body>");
                html.Append("</html>");

                this.BookDictionaryHypertextBox.DocumentText = html.ToString();
            }
            else
            {
                // No match clears the page rather than leaving the last result in view.
                this.BookDictionaryHypertextBox.DocumentText = string.Empty;
            }
        }

        private void LookUpOptionsButton_Click(object sender, EventArgs e)
        {
            PanelManager<OptionWindow> docManager = new PanelManager<OptionWindow>(this.MdiParent, this.dockPanel);
            OptionWindow optionWindow = docManager.OpenChildWindow(WeifenLuo.WinFormsUI.Docking.DockState.DockRight, true);
            optionWindow.SetFocusOnCategory(BookOptionCategory.Dictionary);
            optionWindow.Activate();
        }

        /// <summary>
        /// Form parent changing event handler event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">Event arguments</param>
        private void LexiconWindow_ParentChanged(object sender, EventArgs e)
        {
            // Runs on every parent change. Registration only happens when the host is a
            // ParentWindow, and until then dockPanel stays null, which the options button passes
            // on.
            this.parentApp = this.DockHandler.Form.ParentForm as ParentWindow;
            if (this.parentApp != null)
            {
                this.dockPanel = this.parentApp.dockPanel;
                this.parentApp.AddCultureRefreshCallback(this.OnCultureRefreshCallback);
            }
        }

        /// <summary>
        /// Culture Change callback
        /// </summary>
        /// <param name="culture">Culture abbreviation</param>
        public void OnCultureRefreshCallback(String culture)
        {
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(culture);
                this.btnSearchForWord.Text = this.resourceManager.GetString("LexiconWindowSearch");
                this.LookUpOptionsButton.Text = this.resourceManager.GetString("ButtonAdvancedOptions");
                this.TabText = this.resourceManager.GetString("LexiconWindowTitle");
                // The window caption mirrors the tab text.
                this.Text = this.TabText;
            }
            catch (Exception ex)
            {
                this.log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }
    }
}
