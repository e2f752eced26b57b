/*
 * Runs Bible text searches in a dockable window and shows the matching verses in a grid, with the
 * matched terms drawn in bold red and an optional histogram of matches per book. A quick search
 * sends the search box text and the saved options to the data layer. An advanced search walks a
 * tree of builder rows to produce a SQL WHERE clause, and the same tree is also serialized to XML
 * so it can be saved into a project. SearchButton_Click picks the path from whether the builder
 * pane is collapsed, and ShowQueryBuilder sets and persists that pane state. The fields
 * searchToken and searchArray are written by the searches and read by the cell painter to decide
 * what to highlight. Localized labels double as lookup keys, so OnCultureRefreshCallback must
 * reload them before InitComboBoxes rebuilds the lookups.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Evvelia.Backend.DataAccess;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Common.Configuration;
using Evvelia.Common.Diagnostics;
using Evvelia.Common.Interfaces;
using Evvelia.Common.Interfaces.Views;
using Evvelia.Common.Resources;
using Evvelia.Common.Utility;
using Evvelia.Presentation.Dialogs;
using Evvelia.Presentation.UI;
using Evvelia.Presentation.Views;
using BookViewer;
using Evvelia.Common.Localize;
using System.Text;
using Evvelia.Common.Types;
using Evvelia.Presentation.Controls;

namespace Evvelia.Presentation.Windows
{      
    /// <summary>
    /// A DockContent from the docking library, so it lives inside a dock panel. dockPanel and
    /// parentApp stay null until BookSearch_ParentChanged finds a ParentWindow as the host form.
    /// </summary>
    public class SearchWindow : WeifenLuo.WinFormsUI.Docking.DockContent
    { 
        #region Variables

        /// <summary>
        /// Singleton that turns library, book and language display names into numeric ids, both for
        /// the SQL built in AdvancedSearch and for the result-row context actions.
        /// </summary>
        private EvveliaDefinitions evveliaDefinitions = EvveliaDefinitions.Instance;

        // Generic variables
        private AppSettings appSettings = AppSettings.Instance;
        /// <summary>
        /// Supplies every localized string: labels, lookup keys and column headers.
        /// </summary>
        private ResourceHelper resourceManager = ResourceHelper.Instance;

        // Other object pointer references
        private string searchToken = string.Empty;        
        /// <summary>
        /// Shared logger. Each catch block in this class reports through it instead of rethrowing.
        /// </summary>
        private Log log = Log.Instance;
        /// <summary>
        /// Created in the constructor before anything queries. Every search, chart, project and
        /// verse lookup goes through this one instance.
        /// </summary>
        private DataAccess dal;
        /// <summary>
        /// Handed to each PanelManager that opens a child window. It is null if the window never
        /// got a ParentWindow host.
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        /// <summary>
        /// Null until the first search runs. It holds the token in quick mode and the tree XML in
        /// advanced mode, and it is hashed into the project record id.
        /// </summary>
        private string searchQuery;
        /// <summary>
        /// Kept so that SearchWindow_FormClosing can unregister the same culture callback that
        /// BookSearch_ParentChanged registered.
        /// </summary>
        private ParentWindow parentApp;

        #region Consts for search window indexes

        /// <summary>
        /// Indexes of the builder grid columns. They must follow the designer's column order:
        /// grouping, and/or, field, operator, value.
        /// </summary>
        private const int QueryBuilderColumnValue = 4;
        private const int QueryBuilderColumnOperator = 3;
        private const int QueryBuilderColumnField = 2;
        /// <summary>
        /// Column 0 is the tree grouping column. It carries the indentation but no query data, so
        /// it has no constant.
        /// </summary>
        private const int QueryBuilderColumnAndOr = 1;

        #endregion

        /// <summary>
        /// Keyed by localized display text, so both lookups are rebuilt whenever the culture
        /// changes.
        /// </summary>
        private Dictionary<string, string> operatorLookup = new Dictionary<string, string>();
        /// <summary>
        /// Maps a localized field label to a column expression with its table alias, for example
        /// the Book label to "b.BookId".
        /// </summary>
        private Dictionary<string, string> fieldLookup = new Dictionary<string, string>();
        /// <summary>
        /// Holds the replacement combo cells of the builder grid, keyed "row,column".
        /// </summary>
        private Dictionary<string, DataGridViewComboBoxCell> hashValueComboBox = new Dictionary<string, DataGridViewComboBoxCell>();
        /// <summary>
        /// Words to highlight for an advanced search. It is cleared before every search and stays
        /// empty in quick mode.
        /// </summary>
        private List<BookViewer.SearchRowConfiguration> searchArray = new List<SearchRowConfiguration>();

        /// <summary>
        /// These defaults are replaced by localized text in OnCultureRefreshCallback.
        /// </summary>
        private string ClauseOperatorAnd = "AND";
        /// <summary>
        /// Compared case-insensitively in AdvancedSearch, together with the literal "OR", to decide
        /// the SQL connective.
        /// </summary>
        private string ClauseOperatorOr = "OR";

        /// <summary>
        /// SearchButton_Click and InitValue compare cell text with these exact strings, so cells
        /// only match labels of the current culture.
        /// </summary>
        private string OperatorEquals = "EQUALS";
        private string OperatorNotEquals = "NOT EQUALS";
        private string OperatorContains = "CONTAINS";
        private string OperatorNotContains = "NOT CONTAINS";
        private string OperatorGreaterThan = "GREATER THAN";
        private string OperatorGreaterThanEquals = "GREATER THAN EQUALS";
        private string OperatorLessThan = "LESS THAN";
        private string OperatorLessThanEquals = "LESS THAN EQUALS";

        /// <summary>
        /// InitValue picks the editor it builds for the value and operator cells by comparing the
        /// field cell text with these labels.
        /// </summary>
        private string FieldLibrary = "LIBRARY";
        private string FieldBook = "BOOK";
        private string FieldChapter = "CHAPTER";
        private string FieldVerse = "VERSE";
        private string FieldWord = "WORD";
        private string FieldSequence = "SEQUENCE";
        private string FieldLanguage = "LANGUAGE";

        #endregion

        #region Constructors

        /// <summary>
        /// dal must exist before InitializeProject queries projects, and the labels must be
        /// localized before InitComboBoxes builds its lookups. The chart pane stays collapsed until
        /// a search fills it.
        /// </summary>
        public SearchWindow() 
        {         
            // Must come first, because every later step touches controls created here.
            InitializeComponent();

            // Mono lays a ToolStripTextBox out at its preferred width, which is none here; the
            // minimum width keeps the designer's 170.
            queryBoxText.TextBox.MinimumSize = new Size(170, 0);

            // The data layer has to exist before InitializeProject below queries projects.
            dal = new DataAccess();

            // resources

            OnCultureRefreshCallback(System.Globalization.CultureInfo.CurrentUICulture.Name);

            // Runs after the culture refresh, so when projects exist their first name replaces the
            // localized "new project" text set in that refresh.
            InitializeProject();

            // Starts in quick mode. ShowQueryBuilder then applies the saved pane setting.
            splitContainer1.Panel1Collapsed = true;
            splitContainerChart.Panel2Collapsed = true;
            // Writes the same setting value back and shows the toolbar buttons that match the
            // mode.
            ShowQueryBuilder(appSettings.ShowAdvancedSearchPane);            
        }

        #endregion

        #region Culture Setup

        /// <summary>
        /// Switches the thread cultures, reloads every label, then rebuilds the lookups last
        /// because they are keyed by those labels. On failure the error is logged, and labels after
        /// the failing one keep their previous text.
        /// </summary>
        public void OnCultureRefreshCallback(string culture)
        {
            // One try covers every label, so an exception from any lookup or assignment skips the
            // rest, InitComboBoxes included.
            try
            {
                // The UI culture decides which resource strings GetString returns.
                // CreateSpecificCulture on the next line turns a neutral name such as "fr" into a
                // specific culture for formatting.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture);
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(culture);

                // These clause labels become the items of the And/Or column and are matched by
                // AdvancedSearch's seed check.
                ClauseOperatorAnd = resourceManager.GetString("SearchWindowClauseOperatorAnd");
                ClauseOperatorOr = resourceManager.GetString("SearchWindowClauseOperatorOr");

                // After this refresh the operator labels serve both as combo items and as
                // operatorLookup keys.
                OperatorEquals = resourceManager.GetString("SearchWindowOperatorEquals");
                OperatorNotEquals = resourceManager.GetString("SearchWindowOperatorNotEquals");
                OperatorContains = resourceManager.GetString("SearchWindowOperatorContains");
                OperatorNotContains = resourceManager.GetString("SearchWindowOperatorNotContains");
                // The resource key for Greater Than uses the "SearchWindowClauseOperator" prefix,
                // unlike the other operator keys.
                OperatorGreaterThan = resourceManager.GetString("SearchWindowClauseOperatorGreaterThan");
                OperatorGreaterThanEquals = resourceManager.GetString("SearchWindowOperatorGreaterThanEquals");
                OperatorLessThan = resourceManager.GetString("SearchWindowOperatorLessThan");
                OperatorLessThanEquals = resourceManager.GetString("SearchWindowOperatorLessThanEquals");

                // Field labels key fieldLookup and drive InitValue, so they must differ from one
                // another.
                FieldLibrary = resourceManager.GetString("SearchWindowFieldLibrary");
                FieldBook = resourceManager.GetString("SearchWindowFieldBook");
                FieldChapter = resourceManager.GetString("SearchWindowFieldChapter");
                FieldVerse = resourceManager.GetString("SearchWindowFieldVerse");
                FieldWord = resourceManager.GetString("SearchWindowFieldWord");
                FieldSequence = resourceManager.GetString("SearchWindowFieldSequence");
                FieldLanguage = resourceManager.GetString("SearchWindowFieldLanguage");


                // Toolbar button texts. These buttons are image-only, so the text appears as their
                // tooltip.
                buttonShowQueryBuilder.Text = resourceManager.GetString("SearchWindowShowQueryBuilder");
                buttonSearch.Text = resourceManager.GetString("SearchWindowSearch");
                buttonAddRow.Text = resourceManager.GetString("SearchWindowAddRow");
                buttonDeleteRow.Text = resourceManager.GetString("SearchWindowDeleteRow");
                buttonMoveRowUp.Text = resourceManager.GetString("SearchWindowMoveRowUp");
                buttonMoveRowDown.Text = resourceManager.GetString("SearchWindowMoveRowDown");
                buttonMakeSiblingOfParent.Text = resourceManager.GetString("SearchWindowMakeSiblingOfParent");
                buttonMakeChildOfAbove.Text = resourceManager.GetString("SearchWindowMakeChildOfAbove");
                buttonViewChart.Text = resourceManager.GetString("SearchWindowViewChart");
                buttonExportSearchQuery.Text = resourceManager.GetString("SearchWindowExportSearchQuery");
                buttonImportSearchQuery.Text = resourceManager.GetString("SearchWindowImportSearchQuery");

                // The grouping column shows its header text as its tooltip as well.
                columnClauseGrouping.HeaderText = resourceManager.GetString("SearchWindowClauseGrouping");
                columnClauseGrouping.ToolTipText = columnClauseGrouping.HeaderText;
                columnClauseOperator.HeaderText = resourceManager.GetString("SearchWindowClauseOperator");
                columnQueryField.HeaderText = resourceManager.GetString("SearchWindowQueryField");
                columnValueOperator.HeaderText = resourceManager.GetString("SearchWindowValueOperator");
                // InitComboBoxes, which runs at the end of this block, clears these items and adds
                // them again in its own order.
                columnValueOperator.Items.AddRange(new object[] {
                    OperatorEquals,OperatorNotEquals,OperatorContains,OperatorNotContains,
                    OperatorGreaterThan, OperatorLessThan,OperatorGreaterThanEquals,OperatorLessThanEquals });

                // Project, options and value column labels.
                buttonAddToProject.Text = resourceManager.GetString("ButtonAddToProject"); ;
                buttonAdvancedSearchOptions.Text = resourceManager.GetString("ButtonAdvancedOptions");
                queryValueColumn.HeaderText = resourceManager.GetString("SearchWindowQueryValueColumn");

                // Context menu entries of the results grid.
                contextAddBookMark.Text = resourceManager.GetString("ContextAddBookMark");
                contextAddCrossReference.Text = resourceManager.GetString("ContextAddCrossReference");
                // Replaced by the first project name whenever InitializeProject finds any
                // projects.
                comboProject.Text = resourceManager.GetString("ComboProjectNewProject");

                // Static caption next to statusResultSetCount, which receives the match count
                // after each search.
                statusQueryCount.Text = resourceManager.GetString("SearchWindowQueryCount");
                resultSetChart.Text = resourceManager.GetString("SearchWindowSearchGraph");

                // Each search overwrites TabText with the query word or highlight token, so this
                // title lasts only until then.
                TabText = resourceManager.GetString("SearchWindowSearchTitle");
                Text = TabText;

                // Must run after the labels above, because it keys both lookups by them.
                InitComboBoxes();
            }
            catch (Exception ex)
            {
                // Labels set before the failure keep their new text. The rest and the lookups keep
                // their earlier state.
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        #endregion


        #region Constructor

        /// <summary>
        /// A null or empty word leaves the search box empty; any other word is trimmed.
        /// </summary>
        public SearchWindow(string word) : this()
        {            
            // Whitespace-only words are trimmed to empty.
            if (!string.IsNullOrEmpty(word))
            {
                queryBoxText.Text = word.Trim();
            }
            else
            {
                queryBoxText.Text = string.Empty;
            }

            // Searches at once in whichever mode the saved setting chose. In advanced mode the
            // builder has no rows yet, because BookSearch_Load runs only when the form first
            // loads.
            SearchButton_Click(this, EventArgs.Empty);
        }

        #endregion

        #region - QueryBuilder -

        /// <summary>
        /// Rebuilds both lookups and the combo lists from the current localized labels. Clearing
        /// first lets this run on every culture change. Dictionary.Add throws if two labels
        /// translate to the same text, and OnCultureRefreshCallback logs that.
        /// </summary>
        void InitComboBoxes()
        {
            // Clearing first lets this method run again on every culture change without
            // duplicate-key exceptions from earlier labels.
            operatorLookup.Clear();
            fieldLookup.Clear();
            columnClauseOperator.Items.Clear();
            columnQueryField.Items.Clear();
            columnValueOperator.Items.Clear();

            // The keys are display labels and the values are SQL fragments. The LIKE entries keep
            // a "{3}" slot that AdvancedSearch fills with the value.
            operatorLookup.Add(OperatorEquals, "=");
            // Plain comparison operators are followed by the value in AdvancedSearch, quoted or
            // unquoted depending on the field.
            operatorLookup.Add(OperatorNotEquals, "<>");
            // N'' marks a Unicode literal, so non-Latin verse text compares as Unicode.
            operatorLookup.Add(OperatorContains, "LIKE N'%{3}%'");
            operatorLookup.Add(OperatorNotContains, "NOT LIKE N'%{3}%'");
            operatorLookup.Add(OperatorGreaterThan, ">");
            operatorLookup.Add(OperatorGreaterThanEquals, ">=");
            operatorLookup.Add(OperatorLessThan, "<");
            operatorLookup.Add(OperatorLessThanEquals, "<=");

            // The table aliases (l, b, ch, v, w, vwm) must match the query the data layer builds
            // around the WHERE clause.
            fieldLookup.Add(FieldLibrary, "l.LibraryId");
            // Book, library and language conditions compare numeric ids, which AdvancedSearch
            // derives from the display names the user picks.
            fieldLookup.Add(FieldBook, "b.BookId");
            fieldLookup.Add(FieldChapter, "ch.ChapterId");
            // Verse conditions compare against the verse's Xml column.
            fieldLookup.Add(FieldVerse, "v.Xml");
            fieldLookup.Add(FieldWord, "w.WordId");
            fieldLookup.Add(FieldSequence, "vwm.Sequence");
            fieldLookup.Add(FieldLanguage, "l.LanguageId");

            // The And/Or column offers exactly these two labels.
            columnClauseOperator.Items.Add(ClauseOperatorAnd);
            columnClauseOperator.Items.Add(ClauseOperatorOr);

            // The order of additions here is the order shown in the field drop-down.
            columnQueryField.Items.Add(FieldLibrary);
            columnQueryField.Items.Add(FieldBook);
            columnQueryField.Items.Add(FieldChapter);
            columnQueryField.Items.Add(FieldVerse);
            columnQueryField.Items.Add(FieldWord);
            columnQueryField.Items.Add(FieldSequence);
            columnQueryField.Items.Add(FieldLanguage);

            // The column-level operator list. InitValue later replaces each row's operator cell
            // with a shorter list suited to its field.
            columnValueOperator.Items.Add(OperatorEquals);
            columnValueOperator.Items.Add(OperatorNotEquals);
            columnValueOperator.Items.Add(OperatorContains);
            columnValueOperator.Items.Add(OperatorNotContains);
            columnValueOperator.Items.Add(OperatorGreaterThan);
            columnValueOperator.Items.Add(OperatorGreaterThanEquals);
            columnValueOperator.Items.Add(OperatorLessThan);
            columnValueOperator.Items.Add(OperatorLessThanEquals);
              
        }

        #endregion

        #region Properties

        /// <summary>
        /// Return runs a search from anywhere in the window, then still goes to the base handling.
        /// Taken as a command key: Mono's tool strip keeps Return from the search box's dialog keys.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // keyData includes modifier keys, so Shift+Return or Ctrl+Return do not match and do
            // not search.
            if (keyData == Keys.Return)
            {
                SearchButton_Click(this, EventArgs.Empty);
            }
            // Returning the base result leaves Return free for other handlers as well.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Reads and writes the search box directly. Unlike the word constructor, the setter does
        /// not trim.
        /// </summary>
        public string Word
        {
            get
            {
                return queryBoxText.Text;
            }
            set
            {
                queryBoxText.Text = value;
            }
        }

        /// <summary>
        /// A query starting with "&lt;" switches to the builder and searches its current rows. Any
        /// other query goes into the quick search box. A null or empty query throws.
        /// </summary>
        public void ExecuteSearch (string query)
        {
            // Both null and empty throw ArgumentNullException, not ArgumentException.
            if (string.IsNullOrEmpty(query))
            {
                throw new ArgumentNullException ("query", "Query is null or empty.");
            }

            // Only the first character is checked. The rest of the query is not parsed; the
            // builder's existing rows are what gets searched.
            if (query.StartsWith("<", StringComparison.OrdinalIgnoreCase))
            {
                // The setting is saved before ShowQueryBuilder runs, which stores the same value
                // again.
                appSettings.ShowAdvancedSearchPane = true;
                ShowQueryBuilder(appSettings.ShowAdvancedSearchPane);
            }
            else
            {
                appSettings.ShowAdvancedSearchPane = false;
                ShowQueryBuilder(appSettings.ShowAdvancedSearchPane);
                // Set after the pane switch so that the quick search below reads this text.
                Word = query;            
            }

            // SearchButton_Click reads the pane state that was just set to choose the search path.
            this.SearchButton_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Forces quick mode and searches with whatever the search box holds.
        /// </summary>
        public void ExecuteSearch()
        {
            // Unlike ExecuteSearch(string), this leaves the box text unchanged.
            appSettings.ShowAdvancedSearchPane = false;
            ShowQueryBuilder(appSettings.ShowAdvancedSearchPane);
            this.SearchButton_Click(this, EventArgs.Empty);
        }

        #endregion

        #region Data Grid View

        /// <summary>
        /// Assumes the five columns set up by SetupSearchColumns: library, book, chapter, verse and
        /// text. The text column takes the remaining width.
        /// </summary>
        public void AutoSizeColumns()
        {
            // Library and book names size to their longest cell, ignoring the header.
            gridSearchResults.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            gridSearchResults.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            // Chapter and verse numbers are short, so the header width sets these two columns.
            gridSearchResults.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            gridSearchResults.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            gridSearchResults.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        #endregion

        /// <summary>
        /// Gives an empty string for any text that is not a current localized operator label,
        /// including an empty cell.
        /// </summary>
        private string GetOperator(string description)
        {
            string op;
            // GetValue never returns null, so a string key always reaches TryGetValue here.
            return operatorLookup.TryGetValue(description, out op) ? op : string.Empty;
        }

        /// <summary>
        /// Gives an empty string for any text that is not a current localized field label.
        /// </summary>
        private string GetFieldName(string description)
        {
            string field;
            return fieldLookup.TryGetValue(description, out field) ? field : string.Empty;
        }

        /// <summary>
        /// Serializes the builder tree as a &lt;searchquery&gt; root holding nested &lt;node&gt;
        /// elements. Children are written inside their parent. The text becomes searchQuery and so
        /// feeds the project record id.
        /// </summary>
        private string NodesToXml(TreeGridNodeCollection nodes, bool isRoot)
        {
            // Written with display labels as they appear in the cells, not SQL fragments, so the
            // XML holds localized text.
            StringBuilder xml = new StringBuilder();
            // Only the outermost call wraps the result. Recursive calls return bare node elements.
            if (isRoot) xml.Append("<searchquery>");

            // Iterates the given level only. Depth comes from the recursion below.
            foreach (TreeGridNode row in nodes)
            {
                // Cells are read by index, so the columns must stay in the order the constants
                // expect.
                string value = GetValue(row.Cells[QueryBuilderColumnValue]);
                string field = GetValue(row.Cells[QueryBuilderColumnField]);
                string and_or = GetValue(row.Cells[QueryBuilderColumnAndOr]);
                string op = GetValue(row.Cells[QueryBuilderColumnOperator]);

                // A row missing any of the four values is dropped together with its whole subtree,
                // because the recursion sits inside this branch.
                if (!(string.IsNullOrEmpty(value) || string.IsNullOrEmpty(field) || string.IsNullOrEmpty(and_or) || string.IsNullOrEmpty(op)))
                {
                    // Example: a row AND, Book, Equals, Genesis becomes <node andor="AND"
                    // field="Book-label" operator="Equals-label" value="Genesis"> in the current
                    // culture's labels.
                    xml.AppendFormat(CultureInfo.InvariantCulture, "<node andor=\"{0}\" field=\"{1}\" operator=\"{2}\" value=\"{3}\">", and_or, field, op, value);

                    // The children's XML is nested before this node's closing tag.
                    if (row.HasChildren) xml.Append(NodesToXml(row.Nodes, false));
                    xml.Append("</node>");
                }
            }

            if (isRoot) xml.Append("</searchquery>");
            return xml.ToString();
        }   

        /// <summary>
        /// Reads the formatted value first, then the text still being edited, then the raw value,
        /// and returns it trimmed. A cell in edit mode may hold the typed text only in
        /// EditedFormattedValue. A null cell or all-empty cell gives an empty string.
        /// </summary>
        private string GetValue(DataGridViewCell cell)
        {
            if (cell == null)
            {
                return string.Empty;
            }

            // FormattedValue is the text the cell shows, so a combo cell gives its display text
            // rather than an underlying item object.
            if (cell.FormattedValue != null && cell.FormattedValue.ToString().Length != 0)
            {
                return cell.FormattedValue.ToString().Trim();
            }
            else if (cell.EditedFormattedValue != null && cell.EditedFormattedValue.ToString().Length != 0)
            {
                // This is the only branch that sees text typed in a cell that is still being
                // edited.
                return cell.EditedFormattedValue.ToString().Trim();
            }
            else if (cell.Value != null && cell.Value.ToString().Length != 0)
            {
                // The raw value is the last fallback, for cells whose formatted value is empty.
                return cell.Value.ToString().Trim();
            }
            else
            {
                return string.Empty;
            }
        }
    
        /// <summary>
        /// Builds the advanced search as a SQL WHERE clause by walking the builder tree
        /// recursively. Only the root call (isRoot true) runs the query and binds the grid and then
        /// returns an empty string. Child calls return their fragment for the parent to splice in.
        /// </summary>
        private string AdvancedSearch(TreeGridNodeCollection nodes, bool isRoot)
        {
            // At the root the builder starts with the seed. Child calls start empty and add only
            // their own conditions.
            StringBuilder sb = new StringBuilder();
            if (isRoot)
            {
                string firstAndOr;
                // BookSearch_Load adds a starter row; with no rows left the clause is "WHERE 1 <> 1"
                // and nothing matches. The AND label (or a literal "AND") selects the
                // "1 = 1" seed.
                firstAndOr = nodes.Count > 0 ? GetValue(nodes[0].Cells[QueryBuilderColumnAndOr]) : string.Empty;

                // The seed is neutral for the first clause. With AND the clause is "WHERE 1 = 1
                // AND l.LibraryId = 3", and with OR it is "WHERE 1 <> 1 OR l.LibraryId = 3".
                // Either way the result is decided by the user's condition alone.
                string conditional = (string.Equals(firstAndOr, ClauseOperatorAnd, StringComparison.OrdinalIgnoreCase) || string.Equals(firstAndOr, "AND", StringComparison.OrdinalIgnoreCase) ? "=" : "<>");
                // The trailing space lets the first condition follow directly: "WHERE 1 = 1 AND
                // ...".
                sb.AppendFormat("WHERE 1 {0} 1 ", conditional);
            }

            // Marks the first filled row of a child collection. Only that row gets the opening " (
            // ", and the matching ") " is appended by the parent after the recursive call.
            // Example: "AND b.BookId = 5 AND  ( ch.ChapterId > 3 OR ch.ChapterId < 1 ) ".
            bool and_or_flag = true;
            // Rows are emitted in their on-screen order at each level, so moving a row up or down
            // changes where its connective applies.
            foreach (TreeGridNode row in nodes)
            {
                // The cells are read in the order operator, field, and/or and value. A row
                // without a known field or operator is skipped by the emptiness check below.
                string op = GetOperator(GetValue(row.Cells[QueryBuilderColumnOperator]));
                string field = GetFieldName(GetValue(row.Cells[QueryBuilderColumnField]));
                string and_or = GetValue(row.Cells[QueryBuilderColumnAndOr]);
                string value = GetValue(row.Cells[QueryBuilderColumnValue]);

                // A row that fails this check is skipped along with its children, because the
                // recursion below is inside this branch.
                if (!(string.IsNullOrEmpty(op) || string.IsNullOrEmpty(field) || string.IsNullOrEmpty(and_or) || string.IsNullOrEmpty(value)))
                {
                    // Root rows never open a parenthesis. Each nested level opens one before its
                    // first filled row only.
                    string and_or_clause_begin = (!isRoot && and_or_flag != false) ? " ( " : string.Empty;
                    // From here on, later rows at this level are joined without a new parenthesis.
                    and_or_flag = false;

                    // Both the localized OR label and a literal "OR" become SQL OR. Any other
                    // text, including the literal "AND" that new rows start with, becomes AND.
                    and_or = (string.Equals(and_or, ClauseOperatorOr, StringComparison.OrdinalIgnoreCase) || string.Equals(and_or, "OR", StringComparison.OrdinalIgnoreCase)) ? "OR" : "AND";

                    // Library, book and language values are display names and are turned into
                    // numeric ids here. The id fields are told apart by substring, so
                    // "l.LibraryId" and "l.LanguageId" do not collide.
                    if (field.Contains("LibraryId"))
                    {
                        // The byte id is written as an invariant decimal, so "Genesis" in a book
                        // row becomes a bare number.
                        byte libraryId = evveliaDefinitions.GetLibraryIdByLongName(value);
                        // InvariantCulture keeps the number free of culture-specific digits or
                        // separators inside SQL.
                        value = libraryId.ToString(CultureInfo.InvariantCulture);
                    }

                    if (field.Contains("BookId"))
                    {
                        byte bookId = evveliaDefinitions.GetBookIdByLongName(value);
                        value = bookId.ToString(CultureInfo.InvariantCulture);
                    }

                    if (field.Contains("LanguageId"))
                    {
                        // Language values come from the LanguageId enum names offered by
                        // InitValue.
                        value = evveliaDefinitions.GetLanguageIdByName(value).ToString(CultureInfo.InvariantCulture);
                    }

                    // Chapter and sequence values must parse as invariant integers. "12" stays
                    // "12", while "twelve" becomes the literal NULL. A comparison with NULL is
                    // never true in SQL, so that condition matches no rows.
                    if (field.Contains("ChapterId") || field.Contains("Sequence"))
                    {
                        int number;
                        // NumberStyles.Integer allows leading and trailing white space and a sign,
                        // so " -3 " parses to "-3".
                        value = int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number.ToString(CultureInfo.InvariantCulture) : "NULL";
                    }

                    // Doubling single quotes keeps the value inside its quoted SQL literal, so
                    // "it's" becomes "it''s".
                    value = value.Replace("'", "''");

                    // The LIKE operators carry their own "{3}" placeholder. The operator text is
                    // concatenated into the format string so that AppendFormat drops the value
                    // into it. Example: "grace" gives "v.Xml LIKE N'%grace%'".
                    if (op.Contains("LIKE"))
                    {
                        // The SQL op text is appended to the format string, so its "{3}" slot
                        // takes the value. Example: AND, Verse, Contains, "grace" gives "AND
                        // v.Xml LIKE N'%grace%' ".
                        sb.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} {2} " + op + " ", and_or, and_or_clause_begin, field, value);
                    }
                    else
                    {
                        // Numeric id columns are compared without quotes. The other fields, verse
                        // and word, have their value wrapped in single quotes.
                        if (field.Contains("LibraryId") || field.Contains("BookId") || field.Contains("ChapterId") || field.Contains("Sequence") || field.Contains("LanguageId"))
                        {
                            // Example: a child row OR, Chapter, Greater Than, "3" at the first
                            // child position gives "OR  ( ch.ChapterId > 3 ".
                            sb.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} ", and_or, and_or_clause_begin, field, op, value);
                        }
                        else 
                        {
                            // Example: AND, Word, Equals, "it's" gives "AND  w.WordId = 'it''s' "
                            // after the quote doubling above.
                            sb.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} {2} {3} '{4}' ", and_or, and_or_clause_begin, field, op, value);
                        }
                    }
                    
                    // Children are spliced in right after their parent's condition and closed with
                    // ") ", so the whole subtree forms one parenthesized group.
                    if (row.HasChildren)
                    {
                        // The child call returns only its fragment; the child level never runs a
                        // query.
                        string children = AdvancedSearch(row.Nodes, false);
                        // An empty fragment means no child row was filled, so no " ( " was opened
                        // and no ")" is appended.
                        if (children.Length > 0)
                        {
                            sb.Append(children);
                            sb.Append(") ");
                        }
                    }
                }
            }

            // Only the root call queries the data layer. The chart is not refreshed here, and
            // ShowQueryBuilder collapses the chart pane whenever the builder is shown.
            if (isRoot)
            {
                // The whole clause, seed included, is passed as text to the data layer.
                Collection<SearchData> results = dal.GetAdvancedSearchDataItems(sb.ToString());
                // Counted before binding so that the status label gets a number in both branches.
                int queryMatchCount = results.Count;
                if (results.Count > 0)
                {
                    // Turning off auto-generation keeps the grid to the five columns defined in
                    // SetupSearchColumns.
                    gridSearchResults.AutoGenerateColumns = false;
                    SetupSearchColumns();
                    // These property names must match the SearchData members, or the columns stay
                    // empty.
                    gridSearchResults.Columns[0].DataPropertyName = "LibraryName";
                    gridSearchResults.Columns[1].DataPropertyName = "BookName";
                    gridSearchResults.Columns[2].DataPropertyName = "ChapterId";
                    gridSearchResults.Columns[3].DataPropertyName = "VerseId";
                    gridSearchResults.Columns[4].DataPropertyName = "Text";
                    // Binding the data layer's collection directly lets the cross-reference action
                    // read each row's SearchData through DataBoundItem.
                    gridSearchResults.DataSource = results;
                    AutoSizeColumns();
                }
                else
                {
                    // Unbinding leaves the columns in place with no rows.
                    gridSearchResults.DataSource = null;
                    gridSearchResults.Refresh();
                }

                statusResultSetCount.Text = queryMatchCount.ToString(CultureInfo.InvariantCulture);
                // The root result is always empty; callers only need the side effects on the grid
                // and status bar.
                return string.Empty;
            }
            else
            {
                return sb.ToString();
            }            
        }

        /// <summary>
        /// Runs the quick search with the saved match, language and testament options. Any failure
        /// is logged and leaves the grid unchanged.
        /// </summary>
        private void BasicSearch()
        {
            // Any exception from the data layer or the binding is logged here, and the count label
            // is not updated.
            try
            {
                int queryMatchCount = 0;

                // The options come from the saved settings that the options window edits, not from
                // controls in this window.
                Collection<SearchData> results =
                            dal.GetSearchDataItems(queryBoxText.Text,
                                appSettings.SearchMatchCase, appSettings.SearchWholeWord,
                                appSettings.SearchEnglish, appSettings.SearchLatin, appSettings.SearchGreek,
                                appSettings.SearchOldTestament, appSettings.SearchNewTestament);

                // Cache query match count
                queryMatchCount = results.Count;

                // searchToken is updated only when there are results. After an empty search it
                // keeps the previous token.
                if (results.Count > 0)
                {
                    // The painter searches the drawn verse text for this token, and
                    // SearchButton_Click copies it to searchQuery.
                    searchToken = Formatting.RemoveDiacritics(queryBoxText.Text.Trim());
                    gridSearchResults.AutoGenerateColumns = false;

                    // Creates the five columns only if the grid has none yet.
                    SetupSearchColumns();     
                    gridSearchResults.Columns[0].DataPropertyName = "LibraryName";
                    gridSearchResults.Columns[1].DataPropertyName = "BookName";
                    gridSearchResults.Columns[2].DataPropertyName = "ChapterId";
                    gridSearchResults.Columns[3].DataPropertyName = "VerseId";
                    gridSearchResults.Columns[4].DataPropertyName = "Text";
                    // The grid shows exactly the collection the data layer returned, in its order.
                    gridSearchResults.DataSource = results;

                    // Sizing runs after binding, so content-based widths see the new rows.
                    AutoSizeColumns();

                    // The chart uses a second query with the same parameters as the grid.
                    ShowChart();                
                }
                else
                {
                    // Clearing the chart too keeps an old histogram from staying next to an empty
                    // result.
                    resultSetChart.DataSource = null;
                    resultSetChart.Refresh();

                    gridSearchResults.DataSource = null;
                    gridSearchResults.Refresh();

                    // The pane is hidden on an empty result even when the histogram setting is on.
                    splitContainerChart.Panel2Collapsed = true;
                }

                // Shows zero when nothing matched.
                statusResultSetCount.Text = queryMatchCount.ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Columns are created only on the first search with results. Later searches rebind the
        /// same five columns.
        /// </summary>
        private void SetupSearchColumns()
        {
            // A grid that already has columns is left as it is, so changed culture headers apply
            // only to a grid without columns.
            if (gridSearchResults.Columns.Count <= 0)
            {
                DataGridViewTextBoxColumn libraryColumn = new DataGridViewTextBoxColumn();
                DataGridViewTextBoxColumn bookColumn = new DataGridViewTextBoxColumn();
                DataGridViewTextBoxColumn chapterColumn = new DataGridViewTextBoxColumn();
                DataGridViewTextBoxColumn verseColumn = new DataGridViewTextBoxColumn();
                DataGridViewTextBoxColumn textColumn = new DataGridViewTextBoxColumn();

                // Clear columns
                gridSearchResults.Columns.Clear();

                // Library column
                libraryColumn.HeaderText = resourceManager.GetString("SearchWindowLibraryColumnHeaderText");
                // Column names are set, but all other code in this class reaches the columns by
                // index.
                libraryColumn.Name = "libraryColumn";
                libraryColumn.ReadOnly = true;

                // Book column
                bookColumn.HeaderText = resourceManager.GetString("SearchWindowBookColumnHeaderText");
                bookColumn.Name = "bookColumn";
                bookColumn.ReadOnly = true;

                // Chapter column
                chapterColumn.HeaderText = resourceManager.GetString("SearchWindowChapterColumnHeaderText");
                chapterColumn.Name = "chapterColumn";
                chapterColumn.ReadOnly = true;

                // Verse column
                verseColumn.HeaderText = resourceManager.GetString("SearchWindowVerseColumnHeaderText");
                verseColumn.Name = "verseColumn";
                verseColumn.ReadOnly = true;

                // Text column
                textColumn.HeaderText = resourceManager.GetString("SearchWindowTextColumnHeaderText");
                textColumn.Name = "textColumn";
                textColumn.ReadOnly = true;

                // The order here fixes the indexes 0 to 4 that the bindings, AutoSizeColumns, the
                // painter and the context actions rely on.
                gridSearchResults.Columns.AddRange(new DataGridViewColumn[] {
                        libraryColumn, 
                        bookColumn, 
                        chapterColumn, 
                        verseColumn, 
                        textColumn });
            }
        }

        /// <summary>
        /// Binds the per-book match frequencies to the chart. The pane is shown only when the
        /// histogram setting is on.
        /// </summary>
        private void ShowChart()
        {
            try
            {
                // A second query with the same text and options as BasicSearch, so the chart
                // counts the same matches as the grid.
                Collection<ChartData> dl =
                    dal.GetChartDataItems(queryBoxText.Text,
                        appSettings.SearchMatchCase, appSettings.SearchWholeWord,
                        appSettings.SearchEnglish, appSettings.SearchLatin, appSettings.SearchGreek,
                        appSettings.SearchOldTestament, appSettings.SearchNewTestament);

                // With no frequencies the chart is cleared and its pane hidden.
                if (dl.Count > 0)
                {
                    // The data source is set before the series members, and DataBind below reads
                    // both.
                    resultSetChart.DataSource = dl;
                    // "Series1" is the name given to the single series in InitializeComponent.
                    resultSetChart.Series["Series1"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
                    resultSetChart.Series["Series1"]["PointWidth"] = "0.6";
                    resultSetChart.Series["Series1"].IsValueShownAsLabel = true;
                    resultSetChart.Series["Series1"]["BarLabelStyle"] = "Center";
                    resultSetChart.ChartAreas[0].Area3DStyle.Enable3D = false;
                    // With IsXValueIndexed false, X values come from the bound BookName member
                    // rather than point positions.
                    resultSetChart.Series["Series1"].IsXValueIndexed = false;
                    resultSetChart.Series["Series1"]["DrawingStyle"] = "Cylinder";
                    // These member names must match the ChartData properties.
                    resultSetChart.Series["Series1"].XValueMember = "BookName";
                    resultSetChart.Series["Series1"].YValueMembers = "Frequency";
                    resultSetChart.Series["Series1"].SmartLabelStyle.Enabled = false;
                    // Fills the series points from the data source with the settings above.
                    resultSetChart.DataBind();
                    
                    // The data is bound even when the pane stays hidden, so turning the histogram
                    // on later shows it at once.
                    splitContainerChart.Panel2Collapsed = !appSettings.SearchShowHistogram;
                }
                else
                {
                    // Unbinding removes any bars from a previous search.
                    resultSetChart.DataSource = null;
                    resultSetChart.Refresh();

                    splitContainerChart.Panel2Collapsed = true;
                }          
            }
            catch (Exception ex)
            {
                // After a failure the pane follows the setting, and the chart keeps whatever it
                // held before.
                splitContainerChart.Panel2Collapsed = !appSettings.SearchShowHistogram;
                // The log call runs after the pane state is set, so a logging error cannot leave
                // the pane state unapplied.
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Rebuilds one editor cell of a builder row from the field chosen in another column. row
        /// and column locate the field cell, and columnEdit is the cell to replace (value or
        /// operator).
        /// </summary>
        private void InitValue(int row, int column, int columnEdit)
        {
            // Reads the committed Value. CellValueChanged, which calls this method, fires after
            // the edit is committed.
            object fieldCellValue = databaseParameterGridView.Rows[row].Cells[column].Value;
            // The field text is compared with the localized labels as it is shown.
            string value = (fieldCellValue == null ? string.Empty : fieldCellValue.ToString());
            // This combo becomes the new cell in the column named by columnEdit, replacing the one
            // the column gave the row.
            DataGridViewComboBoxCell combo;

            // Cache key is "row,column", for example "2,4" for the value cell of the third row.
            string key = string.Format(CultureInfo.InvariantCulture, "{0},{1}", row, columnEdit);

            // The first call for a row and column creates a cell. Later calls build a fresh one
            // but carry over the old selection.
            if (!hashValueComboBox.TryGetValue(key, out combo))
            {
                // DisplayStyle Nothing hides the drop-down arrow until the cell is being edited,
                // matching the designer's combo columns.
                combo = new DataGridViewComboBoxCell();
                combo.AutoComplete = true;
                combo.FlatStyle = FlatStyle.Popup;
                combo.ReadOnly = false;
                combo.Sorted = false;
                combo.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

                // The cache remembers this cell so the next rebuild of the same position can read
                // its selection.
                hashValueComboBox.Add(key, combo);
            }
            else
            {
                // An empty string stands in when the old cell had no value.
                string selectedValue = string.Empty;
                if (combo.Value != null)
                {
                    selectedValue = combo.Value.ToString();
                }

                // A fresh cell is built every time, so items from the previous field choice never
                // carry over.
                combo = new DataGridViewComboBoxCell();
                combo.AutoComplete = true;
                combo.FlatStyle = FlatStyle.Popup;
                combo.ReadOnly = false;
                combo.Sorted = false;
                combo.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                // The carried value is never null, even when empty, so the Equals default below
                // applies only to a cell created for the first time.
                combo.Value = selectedValue;

                // The cache entry is overwritten with the new cell for this position.
                hashValueComboBox[key] = null;
                hashValueComboBox[key] = combo;
            }

            // A field label from another culture matches none of these branches. The cell is
            // cached but never placed in the row, so the row keeps its current cells.
            if (FieldLibrary == value)
            {
                // Library offers the long names that AdvancedSearch later maps back to ids. The
                // operator is limited to Equals / Not Equals.
                if (columnEdit == QueryBuilderColumnValue)
                {
                    // Each library's long name becomes an item. AdvancedSearch maps it back with
                    // GetLibraryIdByLongName.
                    Dictionary<LibraryId, LibraryInformation> libraryInformation = evveliaDefinitions.GetLibraryInformation();
                    foreach (KeyValuePair<LibraryId, LibraryInformation> entry in libraryInformation)
                    {
                        combo.Items.Add(entry.Value.LibraryLongName);
                    }

                    // For Library, the value and operator cells are each placed inside their own
                    // branch.
                    databaseParameterGridView.Rows[row].Cells[columnEdit] = combo;
                }

                if (columnEdit == QueryBuilderColumnOperator)
                {
                    combo.Items.Add(OperatorEquals);
                    combo.Items.Add(OperatorNotEquals);
                    if (combo.Value == null)
                    {
                        combo.Value = OperatorEquals;
                    }

                    // The operator cell of a Library row offers only Equals and Not Equals, since
                    // the value is a name mapped to an id.
                    databaseParameterGridView.Rows[row].Cells[columnEdit] = combo;
                }
            }
            else if (FieldBook == value)
            {
                if (columnEdit == QueryBuilderColumnValue)
                {
                    // Book long names become the items, mapped back to ids in AdvancedSearch.
                    Dictionary<BookId, BookInformation> bookInformation = evveliaDefinitions.GetBookInformation();
                    foreach (KeyValuePair<BookId, BookInformation> entry in bookInformation)
                    {
                        combo.Items.Add(entry.Value.BookLongName);
                    }
                }

                if (columnEdit == QueryBuilderColumnOperator)
                {
                    combo.Items.Add(OperatorEquals);
                    combo.Items.Add(OperatorNotEquals);
                    if (combo.Value == null)
                    {
                        combo.Value = OperatorEquals;
                    }
                }

                // For Book the cell is put into the row for both the value and the operator
                // column.
                databaseParameterGridView.Rows[row].Cells[columnEdit] = combo;
            }
            else if (FieldChapter == value)
            {
                // Chapter ids are numeric, so the ordering operators are offered along with
                // equality.
                if (columnEdit == QueryBuilderColumnOperator)
                {
                    combo.Items.Add(OperatorEquals);
                    combo.Items.Add(OperatorNotEquals);
                    combo.Items.Add(OperatorGreaterThan);
                    combo.Items.Add(OperatorLessThan);
                    combo.Items.Add(OperatorGreaterThanEquals);
                    combo.Items.Add(OperatorLessThanEquals);
                    if (combo.Value == null)
                    {
                        combo.Value = OperatorEquals;
                    }

                    databaseParameterGridView.Rows[row].Cells[columnEdit] = combo;
                }

                else if (columnEdit == QueryBuilderColumnValue)
                {
                    // Chapter, verse, word and sequence values are free text. The empty combo only
                    // hosts typing, and DataGridView_CellValidating adds each typed value to its
                    // items.
                    combo.Items.Clear();

                    // The value cell of a chapter row starts with no items, so the value has to be
                    // typed.
                    databaseParameterGridView.Rows[row].Cells[columnEdit] = combo;
                }
            }
            else if (FieldVerse == value)
            {
                // Verse text supports Contains and Not Contains, which AdvancedSearch turns into
                // LIKE patterns.
                if (columnEdit == QueryBuilderColumnOperator)
                {
                    combo.Items.Add(OperatorEquals);
                    combo.Items.Add(OperatorNotEquals);
                    combo.Items.Add(OperatorContains);
                    combo.Items.Add(OperatorNotContains);
                    if (combo.Value == null)
                    {
                        combo.Value = OperatorEquals;
                    }

                    databaseParameterGridView.Rows[row].Cells[columnEdit] = combo;
                }

                else if (columnEdit == QueryBuilderColumnValue)
                {
                    // Verse values are typed as free text.
                    combo.Items.Clear();
                    databaseParameterGridView.Rows[row].Cells[columnEdit] = combo;
                }
            }
            else if (FieldWord == value)
            {
                // Word rows offer the same four operators as verse rows.
                if (columnEdit == QueryBuilderColumnOperator)
                {
                    combo.Items.Add(OperatorEquals);
                    combo.Items.Add(OperatorNotEquals);
                    combo.Items.Add(OperatorContains);
                    combo.Items.Add(OperatorNotContains);
                    if (combo.Value == null)
                    {
                        combo.Value = OperatorEquals;
                    }
                    databaseParameterGridView.Rows[row].Cells[columnEdit] = combo;
                }
                else if (columnEdit == QueryBuilderColumnValue)
                {
                    // Word values are typed as free text.
                    combo.Items.Clear();
                    databaseParameterGridView.Rows[row].Cells[columnEdit] = combo;

                }
            }
            else if (FieldSequence == value)
            {
                // Sequence is numeric, so it gets the same operator list as chapter.
                if (columnEdit == QueryBuilderColumnOperator)
                {
                    combo.Items.Add(OperatorEquals);
                    combo.Items.Add(OperatorNotEquals);
                    combo.Items.Add(OperatorGreaterThan);
                    combo.Items.Add(OperatorLessThan);
                    combo.Items.Add(OperatorGreaterThanEquals);
                    combo.Items.Add(OperatorLessThanEquals);
                    if (combo.Value == null)
                    {
                        combo.Value = OperatorEquals;
                    }

                    databaseParameterGridView.Rows[row].Cells[columnEdit] = combo;
                }

                else if (columnEdit == QueryBuilderColumnValue)
                {
                    // Sequence values are typed. AdvancedSearch later turns anything that is not
                    // an integer into NULL.
                    combo.Items.Clear();
                    databaseParameterGridView.Rows[row].Cells[columnEdit] = combo;
                }

            }
            else if (FieldLanguage == value)
            {
                if (columnEdit == QueryBuilderColumnValue)
                {
                    // Language values are the LanguageId enum names, which AdvancedSearch turns
                    // back into ids with GetLanguageIdByName.
                    string[] languageNames = Enum.GetNames(typeof(LanguageId));
                    // Items follow the enum's declaration order.
                    foreach (string name in languageNames)
                    {
                        combo.Items.Add(name);
                    }
                }
                if (columnEdit == QueryBuilderColumnOperator)
                {
                    // Language ids are compared only for equality or inequality.
                    combo.Items.Add(OperatorEquals);
                    combo.Items.Add(OperatorNotEquals);
                    if (combo.Value == null)
                    {
                        combo.Value = OperatorEquals;
                    }
                }

                // For Language the cell is placed in the row for both the value and the operator
                // column.
                databaseParameterGridView.Rows[row].Cells[columnEdit] = combo;
            } 
        }

        /// <summary>
        /// Persists the mode and toggles the controls. SearchButton_Click decides quick or advanced
        /// from Panel1Collapsed, so this is the switch between the two searches.
        /// </summary>
        private void ShowQueryBuilder(bool showAdvancedWindow)
        {
            // Persisting here means the chosen mode is also the one restored the next time the
            // window is built.
            appSettings.ShowAdvancedSearchPane = showAdvancedWindow;
            // Panel1 holds the builder grid, so collapsing it means quick mode.
            splitContainer1.Panel1Collapsed = (!appSettings.ShowAdvancedSearchPane);

            // Each mode hides the other mode's tools: the search box for quick mode, the row
            // editing buttons for advanced mode.
            if (splitContainer1.Panel1Collapsed)
            {
                queryBoxText.Visible = true;
                buttonAddRow.Visible = false;
                buttonDeleteRow.Visible = false;
                buttonMoveRowUp.Visible = false;
                buttonMoveRowDown.Visible = false;
                buttonMakeChildOfAbove.Visible = false;
                buttonMakeSiblingOfParent.Visible = false;
                toolStripSeparator3.Visible = false;
                // The histogram toggle is offered only in quick mode, the only mode that fills the
                // chart.
                buttonViewChart.Visible = true;
            }
            else
            {
                queryBoxText.Visible = false;
                buttonAddRow.Visible = true;
                buttonDeleteRow.Visible = true;
                buttonMoveRowUp.Visible = true;
                buttonMoveRowDown.Visible = true;
                buttonMakeChildOfAbove.Visible = true;
                buttonMakeSiblingOfParent.Visible = true;
                toolStripSeparator3.Visible = true;
                buttonViewChart.Visible = false;
                // Hidden when entering advanced mode, because AdvancedSearch never fills the
                // chart.
                splitContainerChart.Panel2Collapsed = true;
            }
        }

        /// <summary>
        /// Fills the project combo with distinct project names and selects the first one. With no
        /// projects the combo keeps its current items and text.
        /// </summary>
        private void InitializeProject()
        {
            // Asks the data layer for records of the Project type. The two null arguments are
            // passed as they stand.
            Collection<Project> projects = dal.GetProjectItems(null, null, (byte)ProjectType.Project);
            // Several records can share a name, so duplicates collapse to one entry.
            List<string> workSpaceNames = projects.Select(n => n.Name).Distinct().ToList();

            if (workSpaceNames.Count > 0)
            {
                // The old items are replaced only when the new list has at least one name.
                comboProject.Items.Clear();
                comboProject.Items.AddRange(workSpaceNames.ToArray());
                // Selecting the first name makes it the default target of
                // AddToProjectButton_Click.
                comboProject.Text = workSpaceNames[0];
            }            
        }

        #region Context Menu

        /// <summary>
        /// Only the first selected row is used. Library and book cells must hold long names, and
        /// chapter and verse cells must fit a byte (0 to 255), or Convert.ToByte throws.
        /// </summary>
        private void AddBookmarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The results grid allows only one selected row, so at most one row is used.
            DataGridViewSelectedRowCollection selectedRows = gridSearchResults.SelectedRows;
            if (selectedRows.Count > 0)
            {
                // The loop exits after its first row, so only one bookmark is created per click.
                foreach (DataGridViewRow dgvr in selectedRows)
                {                    
                    BookMark bm = new BookMark();
                    bm.BookMarkId = Guid.NewGuid();
                    // A range of 1 marks a single verse.
                    bm.Range = 1;
                    bm.UserCreated = true;
                    // Cells 0 to 3 hold library name, book name, chapter and verse, in the order
                    // SetupSearchColumns defined.
                    bm.LibraryId = evveliaDefinitions.GetLibraryIdByLongName (dgvr.Cells[0].Value.ToString());
                    bm.BookId = evveliaDefinitions.GetBookIdByLongName (dgvr.Cells[1].Value.ToString());
                    bm.ChapterId = Convert.ToByte(dgvr.Cells[2].Value.ToString(), CultureInfo.InvariantCulture);
                    bm.VerseId = Convert.ToByte(dgvr.Cells[3].Value.ToString(), CultureInfo.InvariantCulture);
                    // Looks up the full verse so the bookmark carries its Xml and XmlExtra text.
                    Collection<Verse> verseItems = dal.GetVerseExtendedItems(bm.LibraryId, bm.BookId, bm.ChapterId, bm.VerseId, null, null);
                    // When no verse comes back, the bookmark is still added, without verse text.
                    if (verseItems.Count > 0)
                    {
                        bm.Xml = verseItems[0].Xml;
                        bm.XmlExtra = verseItems[0].XmlExtra;
                    }

                    // Opens the bookmark window in the same MDI parent and dock panel as this
                    // window.
                    PanelManager<BookMarkWindow> panelManager = new PanelManager<BookMarkWindow>(MdiParent, dockPanel);

                    // Docked on the right. The second argument is passed to OpenChildWindow as it
                    // stands.
                    BookMarkWindow window = panelManager.OpenChildWindow(WeifenLuo.WinFormsUI.Docking.DockState.DockRight, true);
                    window.AddBookmark(bm);
                    window.Activate();

                    // Stops after the first selected row.
                    break;
                }
            }
        }

        /// <summary>
        /// Opens a new notebook page for the first selected row, with Addendum 0.
        /// </summary>
        private void AddCommentaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selectedRows = gridSearchResults.SelectedRows;
            if (selectedRows.Count > 0)
            {
                // The notebook entry gets its location from the row below and then opens in its
                // own window.
                NoteBook nb = new NoteBook();

                foreach (DataGridViewRow dgvr in selectedRows)
                {
                    nb.LibraryId = evveliaDefinitions.GetLibraryIdByLongName(dgvr.Cells[0].Value.ToString());
                    nb.BookId = evveliaDefinitions.GetBookIdByLongName(dgvr.Cells[1].Value.ToString());
                    nb.ChapterId = Convert.ToByte(dgvr.Cells[2].Value.ToString(), CultureInfo.InvariantCulture);
                    nb.VerseId = Convert.ToByte(dgvr.Cells[3].Value.ToString(), CultureInfo.InvariantCulture);
                    nb.Addendum = 0;
                    // Only the first selected row is read.
                    break;
                }

                // New NoteBook
                PanelManager<NoteBookWindow> panelManager = new PanelManager<NoteBookWindow>(MdiParent, dockPanel);

                // The notebook opens as a document tab rather than a docked side pane.
                NoteBookWindow window = panelManager.OpenChildWindow(WeifenLuo.WinFormsUI.Docking.DockState.Document, true);
                // The true argument is passed to Initialize as it stands.
                window.Initialize(nb, true);
                window.Activate();
            }
        }

        private void AddCrossReferenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Returns without effect when no row is selected.
            DataGridViewSelectedRowCollection dgvsr = gridSearchResults.SelectedRows;
            if (dgvsr.Count <= 0)
            {
                return;
            }

            // The grid is data-bound, so the row's SearchData is its DataBoundItem.
            SearchData selectedRecord = dgvsr[0].DataBoundItem as SearchData;
            // A row that is not bound to SearchData gives null and ends the action.
            if (selectedRecord == null)
            {
                return;
            }            

            // The selected verse becomes the fixed end of the new cross reference.
            IViewState fixedVerse = new ViewState();
            fixedVerse.LibraryId = selectedRecord.LibraryId;
            fixedVerse.BookId = selectedRecord.BookId;
            fixedVerse.ChapterId = selectedRecord.ChapterId;
            fixedVerse.VerseId = selectedRecord.VerseId;
            // Unlike the bookmark and notebook actions, this keeps the record's own Addendum
            // instead of 0.
            fixedVerse.Addendum = selectedRecord.Addendum;            
            // A range of 1 means a single verse.
            fixedVerse.Range = 1;
            
            // The using block disposes the dialog after its Source and Target have been read.
            using (CreateCrossReferenceDialog frmCrossRef = new CreateCrossReferenceDialog(fixedVerse))
            {
                DialogResult drX = frmCrossRef.ShowDialog(this);
                // A cancelled dialog creates nothing and opens no window.
                if (DialogResult.OK == drX)
                {
                    PanelManager<CrossReferenceWindow> panelManager = new PanelManager<CrossReferenceWindow>(MdiParent, dockPanel);
                    CrossReferenceWindow window = panelManager.OpenChildWindow(WeifenLuo.WinFormsUI.Docking.DockState.DockRight, true);
                    // Source and Target come from the dialog, so the window receives both verse
                    // ends.
                    window.AddCrossReference (frmCrossRef.Source, frmCrossRef.Target);                           
                    window.Activate();
                }                                                                                    
            }

        }        

        #endregion

        #region Search Results Data Grid View

        /// <summary>
        /// Opens the first selected verse in a document window, with Addendum 0.
        /// </summary>
        private void GridSearchResults_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking anywhere on the grid uses the current selection, not the clicked
            // point.
            DataGridViewSelectedRowCollection selectedRows = gridSearchResults.SelectedRows;
            if (selectedRows.Count > 0)
            {
                // Only location fields are filled. The rest of the Verse object is not used here.
                Verse v = new Verse();
                foreach (DataGridViewRow dgvr in selectedRows)
                {
                    // Names are turned back into ids, the same way as in the bookmark action.
                    v.LibraryId = evveliaDefinitions.GetLibraryIdByLongName(dgvr.Cells[0].Value.ToString());
                    v.BookId =evveliaDefinitions.GetBookIdByLongName (dgvr.Cells[1].Value.ToString());
                    v.ChapterId = Convert.ToByte(dgvr.Cells[2].Value.ToString(), CultureInfo.InvariantCulture);
                    v.VerseId = Convert.ToByte(dgvr.Cells[3].Value.ToString(), CultureInfo.InvariantCulture);
                    // Addendum 0 opens the main form of the verse.
                    v.Addendum = 0;
                    break;
                }

                // A new verse window is opened through the panel manager for this dock panel.
                PanelManager<VerseWindow> panelManager = new PanelManager<VerseWindow>(MdiParent, dockPanel);

                VerseWindow window = panelManager.OpenChildWindow(WeifenLuo.WinFormsUI.Docking.DockState.Document, true);
                // Navigates the opened window to the selected verse.
                window.GotoVerse(v.LibraryId, v.BookId, v.ChapterId, v.VerseId, v.Addendum);
                window.Activate();                
            }
        }

        /// <summary>
        /// Owner-draws only the Text column (index 4) so matched tokens appear bold red inside the
        /// verse text. Setting e.Handled stops the grid from painting the cell again over this
        /// drawing.
        /// </summary>
        private void GridSearchResults_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Will only stylize the Text column
            try
            {
                // Column 4 is the Text column created by SetupSearchColumns. A row index of -1 is
                // the header row, which is painted normally.
                if (4 == e.ColumnIndex && e.RowIndex >= 0)
                {
                    // Let the DataGridView paint the cell background.
                    e.PaintBackground(e.ClipBounds, true);

                    // The three graphics settings are saved so that each bold red run can switch
                    // them and put them back.
                    SmoothingMode smoothingModeSave = e.Graphics.SmoothingMode;
                    System.Drawing.Text.TextRenderingHint textRenderingHintSave = e.Graphics.TextRenderingHint;
                    int textContrastSave = e.Graphics.TextContrast;

                    // Non-string values fall through with Handled still false, so the grid paints
                    // them itself.
                    if (e.Value != null && e.Value is string)
                    {
                        // matchStartIndex is where the current match begins. currentWordIndex is
                        // the first character not yet drawn.
                        int matchStartIndex = 0;
                        int currentWordIndex = 0;
                        // Text starts 2 pixels inside the cell's left edge, and each drawn run
                        // moves x right by its measured width.
                        float x = (e.CellBounds.X + 2);
                        // Markup is stripped before drawing, so the match indexes below refer to
                        // the plain text actually drawn.
                        string value = Formatting.RemoveHtml(e.Value as string);

                        // The bold font is created per painted cell and disposed at the end of the
                        // block.
                        using (Font searchTokenFont = new Font(e.CellStyle.Font, FontStyle.Bold))
                        {
                            // Quick mode uses the saved whole-word option. In advanced mode the
                            // option of the chosen word replaces it.
                            bool isMatchWholeWord = appSettings.SearchWholeWord;
                            // Invariant comparisons make highlighting independent of the current
                            // culture.
                            StringComparison matchCase = (appSettings.SearchMatchCase ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase);

                            // Each pass finds the next match at or after currentWordIndex. It
                            // draws the plain text before the match, then the match in bold red,
                            // and advances x by the measured widths. A pass with no match draws
                            // the trailing text and ends the loop.
                            do
                            {
                                // Zero doubles as "no candidate yet". In advanced mode the
                                // earliest occurrence among the searchArray words wins, and its
                                // own whole-word flag applies.
                                int nearestMatchIndex = 0;

                                // In quick mode searchArray is empty and this loop does nothing.
                                foreach (BookViewer.SearchRowConfiguration src in searchArray)
                                {
                                    int startingPos = 0;

                                    // Once everything has been drawn there is nothing left to
                                    // search, so no candidate is taken.
                                    if (currentWordIndex < value.Length)
                                    {
                                        // Each word is searched from the same position, so the
                                        // nearest word at this point is chosen.
                                        startingPos = value.IndexOf(src.Word, currentWordIndex, matchCase);

                                        if (startingPos >= 0)
                                        {
                                            if (nearestMatchIndex == 0)
                                            {
                                                nearestMatchIndex = startingPos;
                                                // This writes the shared searchToken field. After
                                                // painting it holds the last word chosen here, which
                                                // later code in this class also reads.
                                                searchToken = src.Word;
                                                isMatchWholeWord = src.MatchWholeWord;
                                            }
                                            else if (startingPos < nearestMatchIndex)
                                            {
                                                nearestMatchIndex = startingPos;
                                                searchToken = src.Word;
                                                isMatchWholeWord = src.MatchWholeWord;
                                            }
                                        }
                                    }
                                }

                                // In quick mode searchArray is empty, so the token and whole-word
                                // flag come from BasicSearch and the saved settings.
                                if (string.IsNullOrEmpty(searchToken))
                                {
                                    // -1 sends this pass to the trailing-text branch, so the whole
                                    // remaining text is drawn plain and the loop ends.
                                    matchStartIndex = -1;
                                }
                                else if (!isMatchWholeWord)
                                {
                                    // Without whole-word matching, any substring counts. Example:
                                    // "love" also matches inside "beloved".
                                    matchStartIndex = value.IndexOf(searchToken, currentWordIndex, matchCase);
                                }
                                else
                                {
                                    // Only the character after the match is checked; the character
                                    // before it is not.
                                    matchStartIndex = value.IndexOf(searchToken, currentWordIndex, matchCase);
                                    // A whole-word match must be followed by the end of the text
                                    // or by one of: space . ! ? , : ;. Example: token "love" in
                                    // "loved much" is rejected because 'd' follows it. A rejection
                                    // ends the loop, so the rest of the cell draws plain.
                                    if (matchStartIndex != -1 && matchStartIndex + searchToken.Length != value.Length && (value[matchStartIndex + searchToken.Length] != ' ' && value[matchStartIndex + searchToken.Length] != '.' && value[matchStartIndex + searchToken.Length] != '!' && value[matchStartIndex + searchToken.Length] != '?' && value[matchStartIndex + searchToken.Length] != ',' && value[matchStartIndex + searchToken.Length] != ':' && value[matchStartIndex + searchToken.Length] != ';'))
                                    {
                                        // The rejected match is not searched past, so later valid
                                        // matches in the same cell are not highlighted.
                                        matchStartIndex = -1;
                                    }
                                }

                                // Draw the match token before   
                                if (matchStartIndex > 0)
                                {
                                    // Draws the plain text between the previous match and this one
                                    // in black.
                                    e.Graphics.DrawString(value.Substring(currentWordIndex, (matchStartIndex - currentWordIndex)), e.CellStyle.Font, Brushes.Black, x, e.CellBounds.Y + 4, StringFormat.GenericDefault);
                                    // MeasureTrailingSpaces counts spaces at the end of the run,
                                    // so the bold token starts after them instead of overlapping.
                                    x += Formatting.MeasureDisplayStringWidth(e.Graphics, value.Substring(currentWordIndex, (matchStartIndex - currentWordIndex)), e.CellStyle.Font, StringFormatFlags.NoClip | StringFormatFlags.MeasureTrailingSpaces);
                                    
                                    // Rendering hints are switched only for the bold token and
                                    // restored right away. The same Graphics is used for the plain
                                    // runs and for other cells.
                                    e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                                    // Anti-aliasing is applied only while the bold token is drawn.
                                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                                    e.Graphics.TextContrast = 4;
                                    // Both runs are drawn 4 pixels below the cell top, so plain
                                    // and bold text share one baseline.
                                    e.Graphics.DrawString(value.Substring(matchStartIndex, searchToken.Length), searchTokenFont, Brushes.Red, x, e.CellBounds.Y + 4, StringFormat.GenericDefault);
                                    e.Graphics.SmoothingMode = smoothingModeSave;
                                    e.Graphics.TextRenderingHint = textRenderingHintSave;
                                    // The saved settings are restored before the next run of plain
                                    // text.
                                    e.Graphics.TextContrast = textContrastSave;
                                    
                                    x += Formatting.MeasureDisplayStringWidth(e.Graphics, value.Substring(matchStartIndex, searchToken.Length), searchTokenFont, StringFormatFlags.NoClip | StringFormatFlags.MeasureTrailingSpaces);

                                    // The next pass searches just past this match, so matches
                                    // never overlap.
                                    currentWordIndex = matchStartIndex + searchToken.Length;
                                }
                                else if (matchStartIndex == 0) 
                                {
                                    // Reached only on the first pass when the text starts with the
                                    // match, since later passes search from a position above zero.
                                    e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                                    e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                                    e.Graphics.TextContrast = 5;

                                    // No prefix is drawn, because the match starts at the first
                                    // character.
                                    e.Graphics.DrawString(value.Substring(matchStartIndex, searchToken.Length), searchTokenFont, Brushes.Red, x, e.CellBounds.Y + 4, StringFormat.GenericDefault);
                                    x += Formatting.MeasureDisplayStringWidth(e.Graphics, value.Substring(matchStartIndex, searchToken.Length), searchTokenFont, StringFormatFlags.NoClip | StringFormatFlags.MeasureTrailingSpaces);

                                    e.Graphics.SmoothingMode = smoothingModeSave;
                                    e.Graphics.TextRenderingHint = textRenderingHintSave;
                                    e.Graphics.TextContrast = textContrastSave;

                                    // Moves past the match, as in the branch above.
                                    currentWordIndex = matchStartIndex + searchToken.Length;
                                }
                                else
                                {
                                    // Draw trailing bit
                                    e.Graphics.DrawString(value.Substring(currentWordIndex), e.CellStyle.Font, Brushes.Black, x, e.CellBounds.Y + 4, StringFormat.GenericDefault);
                                    x += Formatting.MeasureDisplayStringWidth(e.Graphics, value.Substring(currentWordIndex), e.CellStyle.Font, StringFormatFlags.NoClip | StringFormatFlags.MeasureTrailingSpaces);
                                }
                            } while (matchStartIndex >= 0);

                            // Only NullReferenceException is caught below. Any other exception
                            // while painting propagates.
                            e.Handled = true;
                        }
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                // After a NullReferenceException, e.Handled stays false and the grid paints the
                // cell in its default way.
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs the quick or the advanced search depending on whether the builder pane is
        /// collapsed. The index warning does not stop the search; it only informs the user.
        /// </summary>
        private void SearchButton_Click(Object sender, EventArgs e)
        {
            // Only informs the user. The search below runs either way.
            if (appSettings.BravaNexRunning)
            {
                MessageBox.Show("Evvelia Bible Study is currently installing book indexes. " +
                    "The search result completeness and performance depend on this operation completing. " +
                    "Please be patient, and let it complete before executing a search.", "Please be patient...",
                    MessageBoxButtons.OK, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }

            // The builder pane's collapsed state, set by ShowQueryBuilder, is the mode switch.
            if (splitContainer1.Panel1Collapsed)
            {
                // Clearing searchArray makes the painter fall back to searchToken alone in quick
                // mode.
                searchArray.Clear();
                // In quick mode, the match token is set inside BasicSearch and only when there
                // were results.
                BasicSearch();
                // searchQuery is what AddToProject stores and hashes. In quick mode it is the
                // match token, and in advanced mode it is the XML form of the tree.
                searchQuery = searchToken;
                // The tab shows the box text, with a trailing space.
                TabText = this.Word + " ";
            }
            else
            {
                // Rebuilt on every advanced search, so highlighting follows the current rows.
                searchArray.Clear();
                // Every grid row is read here, not just filled ones, but only matching verse and
                // word rows add tokens.
                foreach (DataGridViewRow row in databaseParameterGridView.Rows)
                {
                    // Labels are compared as shown, so rows built under a different culture add no
                    // tokens.
                    string field = GetValue(row.Cells[QueryBuilderColumnField]);
                    string op = GetValue(row.Cells[QueryBuilderColumnOperator]);

                    // Only verse or word rows with CONTAINS or EQUALS produce highlight tokens. An
                    // EQUALS row highlights whole words only.
                    if ((field == FieldVerse || field == FieldWord) && (op == OperatorContains || op == OperatorEquals))
                    {
                        // A verse or word row with an empty value adds an empty word to
                        // searchArray.
                        string value = GetValue(row.Cells[QueryBuilderColumnValue]);
                        // Each matching row overwrites searchToken, so after this loop it holds
                        // the last such row's value.
                        searchToken = Formatting.RemoveDiacritics(value.Trim());
                        // The second argument is the whole-word flag, true for Equals.
                        searchArray.Add(new SearchRowConfiguration(searchToken, (op == OperatorEquals)));
                    }
                }

                // A library, book or language name that is not known throws in its look-up; the
                // search is then logged and the results stay as they were.
                try
                {
                    // The root call binds the grid itself; its empty return value is not needed.
                    AdvancedSearch(this.databaseParameterGridView.Nodes, true);
                }
                catch (KeyNotFoundException ex)
                {
                    log.Write(Log.MsgType.Error, ex.Message, ex);
                }

                // Built even when the search failed, so AddToProject can still save the query.
                searchQuery = NodesToXml(databaseParameterGridView.Nodes, true);
                // The tab shows the last highlight token. With no verse or word rows it keeps the
                // earlier value.
                TabText = this.searchToken + " ";
            }
        }
        
        private void SearchOptionsButton_Click(Object sender, EventArgs e)
        {
            // Show Configuration window
            BookOptionCategory bookOptionCategory = (appSettings.ShowAdvancedSearchPane ? 
                BookOptionCategory.AdvancedSearch : 
                BookOptionCategory.BasicSearch);

            PanelManager<OptionWindow> panelManager = new PanelManager<OptionWindow>(MdiParent, dockPanel);
            OptionWindow window = panelManager.OpenChildWindow(WeifenLuo.WinFormsUI.Docking.DockState.DockRight, true);
            // Focuses the chosen category before showing the window.
            window.SetFocusOnCategory(bookOptionCategory);
            window.Activate();
        }

        private void ShowQueryBuilderButton_Click(object sender, EventArgs e)
        {
            // Toggles the mode and persists it through ShowQueryBuilder.
            ShowQueryBuilder((!appSettings.ShowAdvancedSearchPane));
        }

        /// <summary>
        /// Saves the last search into the named project through the project window. It requires a
        /// search to have run first, since searchQuery starts out empty.
        /// </summary>
        private void AddToProjectButton_Click(object sender, EventArgs e)
        {
            // searchQuery is null or empty until a search has run, so nothing can be saved before
            // then.
            if (!string.IsNullOrEmpty(searchQuery))
            {
                Project searchRecord = new Project();
                
                // An empty project name falls back to the fixed text "New Project", not the
                // localized label.
                if (comboProject.Text.Length == 0)
                {
                    comboProject.Text = "New Project";
                }

                // The record name embeds the raw searchQuery. In advanced mode that is the whole
                // XML of the tree.
                searchRecord.Name = string.Format("Search for '{0}'", searchQuery);
                // Both ids are MD5-derived GUIDs. Project names differing only in case or outer
                // spaces map to the same ProjectId, and the same search text always yields the
                // same RecordId.
                searchRecord.ProjectId = Encryption.GetMD5HashGuid(comboProject.Text.ToUpperInvariant().Trim());
                // Marks this as a search record, separate from the project header added below.
                searchRecord.Type = ProjectType.Search;
                
                // Hashing the query text means the same search saved twice gets the same RecordId.
                searchRecord.RecordId = Encryption.GetMD5HashGuid(searchQuery);

                PanelManager<ProjectWindow> panelManager = new PanelManager<ProjectWindow>(MdiParent, dockPanel);
                // The project window opens docked on the left and receives both records.
                ProjectWindow window = panelManager.OpenChildWindow(WeifenLuo.WinFormsUI.Docking.DockState.DockLeft, true);

                // The project header record (type None, empty RecordId) is added before the search
                // record itself.
                Project projectHeader = new Project();
                // The header shares the ProjectId of the search record, which ties the two records
                // together.
                projectHeader.ProjectId = searchRecord.ProjectId;
                projectHeader.Type = ProjectType.Project;
                projectHeader.Name = comboProject.Text;
                projectHeader.RecordId = Guid.Empty;

                // The header is added before the search record, each with its own call.
                window.AddRecordToProject(projectHeader);

                window.AddRecordToProject(searchRecord);
                window.Activate();
            }
            else
            {
                // Shown when no search has run yet.
                MessageBox.Show("You must first create a search result in order to add it to a project.",
                    string.Empty,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void WorkspaceName_DropDown(object sender, EventArgs e)
        {
            // The project list is reloaded every time the drop-down opens, so projects added
            // elsewhere appear.
            InitializeProject();
        }

        /// <summary>
        /// New rows start as AND, Library, Equals with an empty value. The AND label is what
        /// AdvancedSearch's root seed checks for.
        /// </summary>
        private void AddRowButton_Click(object sender, EventArgs e)
        {
            // The first column stays empty; the tree column draws the grouping.
            databaseParameterGridView.Nodes.Add(new object[] { string.Empty, ClauseOperatorAnd, FieldLibrary, OperatorEquals, string.Empty });
        }

        private void MoveRowUpButton_Click(object sender, EventArgs e)
        {
            // Each row tool acts on the current node and does nothing when there is none.
            if (databaseParameterGridView.CurrentNode != null)
            {
                databaseParameterGridView.CurrentNode.MoveUp();
            }
        }

        private void MoveRowDownButton_Click(object sender, EventArgs e)
        {
            if (databaseParameterGridView.CurrentNode != null)
            {
                databaseParameterGridView.CurrentNode.MoveDown();
            }
        }

        private void DeleteRowButton_Click(object sender, EventArgs e)
        {
            if (databaseParameterGridView.CurrentNode != null)
            {
                // Removal goes through the Nodes collection of the tree grid.
                databaseParameterGridView.Nodes.Remove(databaseParameterGridView.CurrentNode);
            }
        }

        private void MakeChildOfAboveButton_Click(object sender, EventArgs e)
        {
            if (databaseParameterGridView.CurrentNode != null)
            {
                // Nesting under the row above is what makes AdvancedSearch wrap the row in
                // parentheses.
                databaseParameterGridView.CurrentNode.MakeChildOfAboveRow();
            }
        }

        private void MakeSiblingOfParentButton_Click(object sender, EventArgs e)
        {
            if (databaseParameterGridView.CurrentNode != null)
            {
                // Moving out one level takes the row out of its parent's parenthesized group.
                databaseParameterGridView.CurrentNode.MakeSiblingOfParentRow();
            }
        }

        #region Form Events

        /// <summary>
        /// Starts the builder with one row so that AdvancedSearch always finds nodes[0].
        /// </summary>
        private void BookSearch_Load(object sender, EventArgs ev)
        {
            try
            {
                // The starter row uses the labels of the culture current at load time.
                databaseParameterGridView.Nodes.Add(new object[] { string.Empty, ClauseOperatorAnd, FieldLibrary, OperatorEquals, string.Empty }); 
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Registers for culture changes once docked in a ParentWindow. SearchWindow_FormClosing
        /// removes an equal delegate.
        /// </summary>
        private void BookSearch_ParentChanged(object sender, EventArgs e)
        {
            // Runs on every parent change. A host that is not a ParentWindow leaves dockPanel as
            // it was.
            parentApp = DockHandler.Form.ParentForm as ParentWindow;
            if (parentApp != null)
            {
                dockPanel = parentApp.dockPanel;
                // From now on culture changes in the host call OnCultureRefreshCallback on this
                // window.
                parentApp.AddCultureRefreshCallback(new ParentWindow.RefreshCultureCallback(OnCultureRefreshCallback));                
            }
        }    

        /// <summary>
        /// A change in the field column rebuilds the value cell, then the operator cell. A row
        /// index of -1 is the header.
        /// </summary>
        private void DatabaseParameterGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only a change in the field column rebuilds the row's editors. Changes in other
            // columns only resize the grid.
            if (QueryBuilderColumnField == e.ColumnIndex && e.RowIndex >= 0)
            {
                // Each call replaces one cell of the same row, the value cell first.
                InitValue(e.RowIndex, e.ColumnIndex, QueryBuilderColumnValue);
                InitValue(e.RowIndex, e.ColumnIndex, QueryBuilderColumnOperator);
            }

            // Resizes all columns after every cell change so that new labels and values fit.
            databaseParameterGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        /// <summary>
        /// Handling DataError keeps the grid from showing its own error dialog. The event is logged
        /// instead.
        /// </summary>
        private void DatabaseParameterGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Only the event's text is logged, without an exception object.
            log.Write(Log.MsgType.Error, e.ToString());
        }

        /// <summary>
        /// A combo cell rejects a value missing from its Items with a DataError. Adding the typed
        /// text first lets free text be kept as the value.
        /// </summary>
        private void DataGridView_CellValidating(Object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only a combo cell that is being edited is handled. The plain text value column
            // passes through unchanged.
            if (databaseParameterGridView.CurrentCell.IsInEditMode
            && databaseParameterGridView.CurrentCell.GetType() == typeof(DataGridViewComboBoxCell))
            {
                DataGridViewComboBoxCell currentCell =
                    (DataGridViewComboBoxCell)(databaseParameterGridView.
                    Rows[e.RowIndex].Cells[e.ColumnIndex]);
                // The typed text becomes a valid item before it is stored as the value.
                if (!currentCell.Items.Contains(e.FormattedValue))
                {
                    currentCell.Items.Add(e.FormattedValue);
                }

                // Storing the typed text keeps free-text values after editing ends.
                currentCell.Value = e.FormattedValue;
            }
        }

        /// <summary>
        /// DropDown style lets the user type into the combo editor instead of only picking from the
        /// list.
        /// </summary>
        private void DataGridView_EditingControlShowing(object sender,
        DataGridViewEditingControlShowingEventArgs e)
        {
            // Enable drop down editing
            if (e.Control.GetType() == typeof(DataGridViewComboBoxEditingControl))
            {
                // The cast is valid because the combo editing control derives from ComboBox.
                ComboBox editingCell = (ComboBox)(e.Control);
                editingCell.DropDownStyle = ComboBoxStyle.DropDown;
            }
        }

        /// <summary>
        /// Visible only in quick mode, since ShowQueryBuilder hides it in advanced mode.
        /// </summary>
        private void viewChartButton_Click(object sender, EventArgs e)
        {
            // The histogram choice is persisted and also governs ShowChart.
            appSettings.SearchShowHistogram = (!appSettings.SearchShowHistogram);
            // The pane follows the setting, even before any search has filled the chart.
            splitContainerChart.Panel2Collapsed = (!appSettings.SearchShowHistogram);
        }

        #endregion

        #region Additional Grid Rules

        /// <summary>
        /// A click on empty grid area adds a new default row.
        /// </summary>
        private void databaseParameterGridView_MouseClick(object sender, MouseEventArgs e)
        {
            // A hit type of None means the click landed on empty grid area, outside any cell or
            // header.
            DataGridView.HitTestInfo hit = this.databaseParameterGridView.HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.None)
            {
                // Add a new row if we don't hit a valid cell when clicking near the end of the grid view.
                databaseParameterGridView.Nodes.Add(new object[] { string.Empty, ClauseOperatorAnd, FieldLibrary, OperatorEquals, string.Empty });
            }
        }

        private void databaseParameterGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Same action as the Delete Row button, with the same guard.
            if (e.KeyData == Keys.Delete)
            {
                if (databaseParameterGridView.CurrentNode != null)
                {
                    databaseParameterGridView.Nodes.Remove(databaseParameterGridView.CurrentNode);
                }
            }
        }

        #endregion        

        private void SearchWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A new delegate for the same method and target is equal to the registered one, which
            // lets the host remove it.
            if (parentApp != null)
            {
                parentApp.RemoveCultureRefreshCallback(new ParentWindow.RefreshCultureCallback(OnCultureRefreshCallback));
            }
        }

        #endregion

        #region Designer

        private IContainer components;
        private ToolStrip toolStrip1;
        /// <summary>
        /// The quick search box. The Word property reads and writes its text.
        /// </summary>
        private ToolStripTextBox queryBoxText;
        private ToolStripButton buttonSearch;
        /// <summary>
        /// The results grid. Its text column is owner-drawn by GridSearchResults_CellPainting.
        /// </summary>
        private DataGridView gridSearchResults;
        private ToolStripSeparator toolStripSeparator1;
        private ContextMenuStrip bookSearchContextMenuStrip;
        private ToolStripMenuItem contextAddBookMark;
        private ToolStripMenuItem contextAddCrossReference;
        private StatusStrip BookSearchStatusBar;
        private ToolStripStatusLabel statusQueryCount;
        private ToolStripStatusLabel statusResultSetCount;
        private ToolStripButton buttonAdvancedSearchOptions;
        /// <summary>
        /// Panel1 holds the builder grid and Panel2 holds the results and the chart. Collapsing
        /// Panel1 selects quick mode.
        /// </summary>
        private SplitContainer splitContainer1;
        /// <summary>
        /// Its column order must match the QueryBuilderColumn constants.
        /// </summary>
        private TreeGridView databaseParameterGridView;
        private ToolStripButton buttonShowQueryBuilder;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton buttonAddRow;
        private ToolStripButton buttonMoveRowUp;
        private ToolStripButton buttonMoveRowDown;
        private ToolStripButton buttonDeleteRow;
        private ToolStripButton buttonMakeChildOfAbove;
        private ToolStripButton buttonMakeSiblingOfParent;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSplitButton buttonExportSearchQuery;
        private ToolStripButton buttonImportSearchQuery;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton buttonAddToProject;
        private ToolStripComboBox comboProject;
        /// <summary>
        /// Its single series is named "Series1", the name ShowChart uses.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart resultSetChart;
        /// <summary>
        /// Panel1 holds the results grid and Panel2 the chart. Collapsing Panel2 hides the
        /// histogram.
        /// </summary>
        private SplitContainer splitContainerChart;
        private ToolStripButton buttonViewChart;
        /// <summary>
        /// The tree column that draws the nesting. It is read-only and holds no query data.
        /// </summary>
        private TreeGridColumn columnClauseGrouping;
        private DataGridViewComboBoxColumn columnClauseOperator;
        private DataGridViewComboBoxColumn columnQueryField;
        private DataGridViewComboBoxColumn columnValueOperator;
        /// <summary>
        /// A text column, but InitValue replaces its cells with combo cells once a field is picked.
        /// </summary>
        private DataGridViewTextBoxColumn queryValueColumn;

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, which holds the context menu strip.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. The builder columns are added in the order
        /// the QueryBuilderColumn constants assume, and the operator items set here are replaced by
        /// InitComboBoxes during construction.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle alternatingResultRowStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle resultRowStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle alternatingParameterRowStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle clauseGroupingCellStyle = new DataGridViewCellStyle();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SearchWindow));
            toolStrip1 = new ToolStrip();
            buttonShowQueryBuilder = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            queryBoxText = new ToolStripTextBox();
            buttonSearch = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            buttonAddRow = new ToolStripButton();
            buttonDeleteRow = new ToolStripButton();
            buttonMoveRowUp = new ToolStripButton();
            buttonMoveRowDown = new ToolStripButton();
            buttonMakeSiblingOfParent = new ToolStripButton();
            buttonMakeChildOfAbove = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            buttonViewChart = new ToolStripButton();
            buttonAdvancedSearchOptions = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            comboProject = new ToolStripComboBox();
            buttonAddToProject = new ToolStripButton();
            toolStripSeparator5 = new ToolStripSeparator();
            buttonExportSearchQuery = new ToolStripSplitButton();
            buttonImportSearchQuery = new ToolStripButton();
            gridSearchResults = new DataGridView();
            bookSearchContextMenuStrip = new ContextMenuStrip(components);
            contextAddBookMark = new ToolStripMenuItem();
            contextAddCrossReference = new ToolStripMenuItem();
            BookSearchStatusBar = new StatusStrip();
            statusQueryCount = new ToolStripStatusLabel();
            statusResultSetCount = new ToolStripStatusLabel();
            splitContainer1 = new SplitContainer();
            databaseParameterGridView = new TreeGridView();
            columnClauseGrouping = new TreeGridColumn();
            columnClauseOperator = new DataGridViewComboBoxColumn();
            columnQueryField = new DataGridViewComboBoxColumn();
            columnValueOperator = new DataGridViewComboBoxColumn();
            queryValueColumn = new DataGridViewTextBoxColumn();
            splitContainerChart = new SplitContainer();
            resultSetChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            toolStrip1.SuspendLayout();
            ((ISupportInitialize)gridSearchResults).BeginInit();
            bookSearchContextMenuStrip.SuspendLayout();
            BookSearchStatusBar.SuspendLayout();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize)databaseParameterGridView).BeginInit();
            ((ISupportInitialize)splitContainerChart).BeginInit();
            splitContainerChart.Panel1.SuspendLayout();
            splitContainerChart.Panel2.SuspendLayout();
            splitContainerChart.SuspendLayout();
            ((ISupportInitialize)resultSetChart).BeginInit();
            SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] {
                buttonShowQueryBuilder,
                toolStripSeparator2,
                queryBoxText,
                buttonSearch,
                toolStripSeparator3,
                buttonAddRow,
                buttonDeleteRow,
                buttonMoveRowUp,
                buttonMoveRowDown,
                buttonMakeSiblingOfParent,
                buttonMakeChildOfAbove,
                toolStripSeparator1,
                buttonViewChart,
                buttonAdvancedSearchOptions,
                toolStripSeparator4,
                comboProject,
                buttonAddToProject,
                toolStripSeparator5,
                buttonExportSearchQuery,
                buttonImportSearchQuery });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(766, 25);
            toolStrip1.TabIndex = 0;
            toolStrip1.Text = "toolStrip1";
            // 
            // buttonShowQueryBuilder
            // 
            buttonShowQueryBuilder.DisplayStyle = ToolStripItemDisplayStyle.Image;
            buttonShowQueryBuilder.Image = BookViewer.Properties.Resources.AlignObjectsBottomHS;
            buttonShowQueryBuilder.ImageTransparentColor = Color.Magenta;
            buttonShowQueryBuilder.Name = "buttonShowQueryBuilder";
            buttonShowQueryBuilder.Size = new Size(23, 22);
            buttonShowQueryBuilder.Text = "Show Query Builder";
            buttonShowQueryBuilder.Click += new EventHandler(ShowQueryBuilderButton_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 25);
            // 
            // queryBoxText
            // 
            queryBoxText.Name = "queryBoxText";
            queryBoxText.Size = new Size(170, 25);
            // 
            // buttonSearch
            // 
            buttonSearch.DisplayStyle = ToolStripItemDisplayStyle.Image;
            buttonSearch.Image = BookViewer.Properties.Resources.ExecuteSearch;
            buttonSearch.ImageTransparentColor = Color.Magenta;
            buttonSearch.Name = "buttonSearch";
            buttonSearch.Size = new Size(23, 22);
            buttonSearch.Text = "Execute Search";
            buttonSearch.Click += new EventHandler(SearchButton_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 25);
            // 
            // buttonAddRow
            // 
            buttonAddRow.DisplayStyle = ToolStripItemDisplayStyle.Image;
            buttonAddRow.Image = BookViewer.Properties.Resources.AddTableHS;
            buttonAddRow.ImageTransparentColor = Color.Magenta;
            buttonAddRow.Name = "buttonAddRow";
            buttonAddRow.Size = new Size(23, 22);
            buttonAddRow.Text = "Add Row";
            buttonAddRow.TextImageRelation = TextImageRelation.TextBeforeImage;
            buttonAddRow.Click += new EventHandler(AddRowButton_Click);
            // 
            // buttonDeleteRow
            // 
            buttonDeleteRow.DisplayStyle = ToolStripItemDisplayStyle.Image;
            buttonDeleteRow.Image = BookViewer.Properties.Resources.delete;
            buttonDeleteRow.ImageTransparentColor = Color.Magenta;
            buttonDeleteRow.Name = "buttonDeleteRow";
            buttonDeleteRow.Size = new Size(23, 22);
            buttonDeleteRow.Text = "Delete Row";
            buttonDeleteRow.Click += new EventHandler(DeleteRowButton_Click);
            // 
            // buttonMoveRowUp
            // 
            buttonMoveRowUp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            buttonMoveRowUp.Image = BookViewer.Properties.Resources._112_UpArrowLong_Blue_32x32_72;
            buttonMoveRowUp.ImageTransparentColor = Color.Magenta;
            buttonMoveRowUp.Name = "buttonMoveRowUp";
            buttonMoveRowUp.Size = new Size(23, 22);
            buttonMoveRowUp.Text = "Move Up";
            buttonMoveRowUp.Click += new EventHandler(MoveRowUpButton_Click);
            // 
            // buttonMoveRowDown
            // 
            buttonMoveRowDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
            buttonMoveRowDown.Image = BookViewer.Properties.Resources._112_DownArrowLong_Blue_32x32_72;
            buttonMoveRowDown.ImageTransparentColor = Color.Magenta;
            buttonMoveRowDown.Name = "buttonMoveRowDown";
            buttonMoveRowDown.Size = new Size(23, 22);
            buttonMoveRowDown.Text = "Move Down";
            buttonMoveRowDown.Click += new EventHandler(MoveRowDownButton_Click);
            // 
            // buttonMakeSiblingOfParent
            // 
            buttonMakeSiblingOfParent.DisplayStyle = ToolStripItemDisplayStyle.Image;
            buttonMakeSiblingOfParent.Image = BookViewer.Properties.Resources._112_LeftArrowLong_Blue_32x32_72;
            buttonMakeSiblingOfParent.ImageTransparentColor = Color.Magenta;
            buttonMakeSiblingOfParent.Name = "buttonMakeSiblingOfParent";
            buttonMakeSiblingOfParent.Size = new Size(23, 22);
            buttonMakeSiblingOfParent.Text = "Remove Clause Dependency";
            buttonMakeSiblingOfParent.Click += new EventHandler(MakeSiblingOfParentButton_Click);
            // 
            // buttonMakeChildOfAbove
            // 
            buttonMakeChildOfAbove.DisplayStyle = ToolStripItemDisplayStyle.Image;
            buttonMakeChildOfAbove.Image = BookViewer.Properties.Resources._112_RightArrowLong_Blue_32x32_72;
            buttonMakeChildOfAbove.ImageTransparentColor = Color.Magenta;
            buttonMakeChildOfAbove.Name = "buttonMakeChildOfAbove";
            buttonMakeChildOfAbove.Size = new Size(23, 22);
            buttonMakeChildOfAbove.Text = "Add Clause Dependency";
            buttonMakeChildOfAbove.Click += new EventHandler(MakeChildOfAboveButton_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // buttonViewChart
            // 
            buttonViewChart.DisplayStyle = ToolStripItemDisplayStyle.Image;
            buttonViewChart.Image = BookViewer.Properties.Resources.graphhs;
            buttonViewChart.ImageTransparentColor = Color.Magenta;
            buttonViewChart.Name = "buttonViewChart";
            buttonViewChart.Size = new Size(23, 22);
            buttonViewChart.Text = "Histogram";
            buttonViewChart.Click += new EventHandler(viewChartButton_Click);
            // 
            // buttonAdvancedSearchOptions
            // 
            buttonAdvancedSearchOptions.DisplayStyle = ToolStripItemDisplayStyle.Image;
            buttonAdvancedSearchOptions.Image = BookViewer.Properties.Resources.gear_2;
            buttonAdvancedSearchOptions.ImageTransparentColor = Color.Magenta;
            buttonAdvancedSearchOptions.Name = "buttonAdvancedSearchOptions";
            buttonAdvancedSearchOptions.Size = new Size(23, 22);
            buttonAdvancedSearchOptions.Text = "Basic search options.";
            buttonAdvancedSearchOptions.Click += new EventHandler(SearchOptionsButton_Click);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(6, 25);
            // 
            // comboProject
            // 
            comboProject.Name = "comboProject";
            comboProject.Size = new Size(121, 25);
            comboProject.Text = "New Project";
            comboProject.DropDown += new EventHandler(WorkspaceName_DropDown);
            // 
            // buttonAddToProject
            // 
            buttonAddToProject.DisplayStyle = ToolStripItemDisplayStyle.Image;
            buttonAddToProject.Image = BookViewer.Properties.Resources.OpenSelectedItemHS;
            buttonAddToProject.ImageTransparentColor = Color.Magenta;
            buttonAddToProject.Name = "buttonAddToProject";
            buttonAddToProject.Size = new Size(23, 22);
            buttonAddToProject.Text = "Add To Project";
            buttonAddToProject.Click += new EventHandler(AddToProjectButton_Click);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(6, 25);
            // 
            // buttonExportSearchQuery
            // 
            buttonExportSearchQuery.DisplayStyle = ToolStripItemDisplayStyle.Image;
            buttonExportSearchQuery.Image = BookViewer.Properties.Resources.VSProject_generatedfile;
            buttonExportSearchQuery.ImageTransparentColor = Color.Magenta;
            buttonExportSearchQuery.Name = "buttonExportSearchQuery";
            buttonExportSearchQuery.Size = new Size(32, 22);
            buttonExportSearchQuery.Text = "Export Search Query";
            // 
            // buttonImportSearchQuery
            // 
            buttonImportSearchQuery.DisplayStyle = ToolStripItemDisplayStyle.Image;
            buttonImportSearchQuery.Image = BookViewer.Properties.Resources.Webcontrol_Fileupload;
            buttonImportSearchQuery.ImageTransparentColor = Color.Magenta;
            buttonImportSearchQuery.Name = "buttonImportSearchQuery";
            buttonImportSearchQuery.Size = new Size(23, 22);
            buttonImportSearchQuery.Text = "Import Search Query";
            // 
            // gridSearchResults
            // 
            alternatingResultRowStyle.BackColor = Color.AliceBlue;
            gridSearchResults.AlternatingRowsDefaultCellStyle = alternatingResultRowStyle;
            gridSearchResults.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridSearchResults.ContextMenuStrip = bookSearchContextMenuStrip;
            gridSearchResults.Dock = DockStyle.Fill;
            gridSearchResults.EditMode = DataGridViewEditMode.EditProgrammatically;
            gridSearchResults.Location = new Point(0, 0);
            gridSearchResults.MultiSelect = false;
            gridSearchResults.Name = "gridSearchResults";
            gridSearchResults.ReadOnly = true;
            gridSearchResults.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            resultRowStyle.BackColor = Color.White;
            gridSearchResults.RowsDefaultCellStyle = resultRowStyle;
            gridSearchResults.RowTemplate.ReadOnly = true;
            gridSearchResults.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridSearchResults.Size = new Size(766, 121);
            gridSearchResults.TabIndex = 1;
            gridSearchResults.CellPainting += new DataGridViewCellPaintingEventHandler(GridSearchResults_CellPainting);
            gridSearchResults.DoubleClick += new EventHandler(GridSearchResults_DoubleClick);
            // 
            // bookSearchContextMenuStrip
            // 
            bookSearchContextMenuStrip.Items.AddRange(new ToolStripItem[] {
                contextAddBookMark,
                contextAddCrossReference });
            bookSearchContextMenuStrip.Name = "bookSearchContextMenuStrip";
            bookSearchContextMenuStrip.Size = new Size(184, 48);
            // 
            // contextAddBookMark
            // 
            contextAddBookMark.Image = BookViewer.Properties.Resources.bookmark;
            contextAddBookMark.ImageTransparentColor = Color.Fuchsia;
            contextAddBookMark.Name = "contextAddBookMark";
            contextAddBookMark.Size = new Size(183, 22);
            contextAddBookMark.Text = "Add Bookmark";
            contextAddBookMark.Click += new EventHandler(AddBookmarkToolStripMenuItem_Click);
            // 
            // contextAddCrossReference
            // 
            contextAddCrossReference.Image = BookViewer.Properties.Resources.crossreference;
            contextAddCrossReference.ImageTransparentColor = Color.Fuchsia;
            contextAddCrossReference.Name = "contextAddCrossReference";
            contextAddCrossReference.Size = new Size(183, 22);
            contextAddCrossReference.Text = "Add Cross Reference";
            contextAddCrossReference.Click += new EventHandler(AddCrossReferenceToolStripMenuItem_Click);
            // 
            // BookSearchStatusBar
            // 
            BookSearchStatusBar.BackgroundImageLayout = ImageLayout.None;
            BookSearchStatusBar.Items.AddRange(new ToolStripItem[] {
                statusQueryCount,
                statusResultSetCount });
            BookSearchStatusBar.Location = new Point(0, 511);
            BookSearchStatusBar.Name = "BookSearchStatusBar";
            BookSearchStatusBar.Size = new Size(766, 24);
            BookSearchStatusBar.TabIndex = 4;
            BookSearchStatusBar.Text = "statusStrip1";
            // 
            // statusQueryCount
            // 
            statusQueryCount.BorderSides = ToolStripStatusLabelBorderSides.Right;
            statusQueryCount.Name = "statusQueryCount";
            statusQueryCount.Size = new Size(44, 19);
            statusQueryCount.Text = "Count";
            // 
            // statusResultSetCount
            // 
            statusResultSetCount.Name = "statusResultSetCount";
            statusResultSetCount.Size = new Size(13, 19);
            statusResultSetCount.Text = "0";
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 25);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(databaseParameterGridView);
            splitContainer1.Panel2.Controls.Add(splitContainerChart);
            splitContainer1.Size = new Size(766, 486);
            splitContainer1.SplitterDistance = 240;
            splitContainer1.TabIndex = 5;
            // 
            // databaseParameterGridView
            // 
            databaseParameterGridView.AllowUserToAddRows = false;
            databaseParameterGridView.AllowUserToDeleteRows = false;
            databaseParameterGridView.AllowUserToResizeRows = false;
            alternatingParameterRowStyle.BackColor = Color.AliceBlue;
            databaseParameterGridView.AlternatingRowsDefaultCellStyle = alternatingParameterRowStyle;
            databaseParameterGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            databaseParameterGridView.Columns.AddRange(new DataGridViewColumn[] {
                columnClauseGrouping,
                columnClauseOperator,
                columnQueryField,
                columnValueOperator,
                queryValueColumn });
            databaseParameterGridView.Dock = DockStyle.Fill;
            databaseParameterGridView.EditMode = DataGridViewEditMode.EditOnKeystroke;
            databaseParameterGridView.ImageList = null;
            databaseParameterGridView.ImeMode = ImeMode.On;
            databaseParameterGridView.Location = new Point(0, 0);
            databaseParameterGridView.Name = "databaseParameterGridView";
            databaseParameterGridView.ScrollBars = ScrollBars.Vertical;
            databaseParameterGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            databaseParameterGridView.Size = new Size(766, 240);
            databaseParameterGridView.TabIndex = 0;
            databaseParameterGridView.CellValidating += new DataGridViewCellValidatingEventHandler(DataGridView_CellValidating);
            databaseParameterGridView.CellValueChanged += new DataGridViewCellEventHandler(DatabaseParameterGridView_CellValueChanged);
            databaseParameterGridView.DataError += new DataGridViewDataErrorEventHandler(DatabaseParameterGridView_DataError);
            databaseParameterGridView.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(DataGridView_EditingControlShowing);
            databaseParameterGridView.KeyDown += new KeyEventHandler(databaseParameterGridView_KeyDown);
            databaseParameterGridView.MouseClick += new MouseEventHandler(databaseParameterGridView_MouseClick);
            // 
            // columnClauseGrouping
            // 
            columnClauseGrouping.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            clauseGroupingCellStyle.BackColor = SystemColors.Control;
            clauseGroupingCellStyle.ForeColor = SystemColors.HotTrack;
            columnClauseGrouping.DefaultCellStyle = clauseGroupingCellStyle;
            columnClauseGrouping.DefaultNodeImage = null;
            columnClauseGrouping.HeaderText = "Grouping";
            columnClauseGrouping.MaxInputLength = 255;
            columnClauseGrouping.Name = "columnClauseGrouping";
            columnClauseGrouping.ReadOnly = true;
            columnClauseGrouping.Resizable = DataGridViewTriState.True;
            columnClauseGrouping.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnClauseGrouping.Width = 63;
            // 
            // columnClauseOperator
            // 
            columnClauseOperator.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            columnClauseOperator.FlatStyle = FlatStyle.Popup;
            columnClauseOperator.HeaderText = "And / Or";
            columnClauseOperator.Name = "columnClauseOperator";
            columnClauseOperator.Width = 5;
            // 
            // columnQueryField
            // 
            columnQueryField.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            columnQueryField.FlatStyle = FlatStyle.Popup;
            columnQueryField.HeaderText = "Field Name";
            columnQueryField.Name = "columnQueryField";
            columnQueryField.Resizable = DataGridViewTriState.True;
            columnQueryField.Width = 176;
            // 
            // columnValueOperator
            // 
            columnValueOperator.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            columnValueOperator.FlatStyle = FlatStyle.Popup;
            columnValueOperator.HeaderText = "Operator";
            columnValueOperator.Items.AddRange(new object[] {
                "EQUALS",
                "CONTAINS",
                "NEAR",
                "NOT EQUALS",
                "NOT CONTAINS",
                "GREATER THAN",
                "LESS THAN",
                "EXISTS" });
            columnValueOperator.Name = "columnValueOperator";
            columnValueOperator.Width = 54;
            // 
            // queryValueColumn
            // 
            queryValueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            queryValueColumn.HeaderText = "Value";
            queryValueColumn.MaxInputLength = 255;
            queryValueColumn.Name = "queryValueColumn";
            queryValueColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // splitContainerChart
            // 
            splitContainerChart.Dock = DockStyle.Fill;
            splitContainerChart.Location = new Point(0, 0);
            splitContainerChart.Name = "splitContainerChart";
            splitContainerChart.Orientation = Orientation.Horizontal;
            splitContainerChart.Panel1.Controls.Add(gridSearchResults);
            splitContainerChart.Panel2.Controls.Add(resultSetChart);
            splitContainerChart.Panel2MinSize = 100;
            splitContainerChart.Size = new Size(766, 242);
            splitContainerChart.SplitterDistance = 121;
            splitContainerChart.TabIndex = 3;
            // 
            // resultSetChart
            // 
            resultSetChart.BackColor = Color.AliceBlue;
            resultSetChart.BackSecondaryColor = Color.White;
            resultSetChart.BorderlineColor = Color.Black;
            resultSetChart.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.AlignmentOrientation = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations.All;
            chartArea1.Area3DStyle.Inclination = 5;
            chartArea1.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelAutoFitMaxFontSize = 9;
            chartArea1.AxisX.LabelAutoFitMinFontSize = 5;
            chartArea1.AxisX.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.IncreaseFont
                | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.DecreaseFont
                | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.LabelsAngleStep30
                | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.LabelsAngleStep45
                | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.LabelsAngleStep90
                | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.WordWrap;
            chartArea1.AxisX.LabelStyle.Angle = 90;
            chartArea1.AxisX.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisX.LabelStyle.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisX.MajorGrid.Interval = 0D;
            chartArea1.AxisX.MajorGrid.LineColor = Color.DarkGray;
            chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea1.AxisY.LabelAutoFitMaxFontSize = 8;
            chartArea1.AxisY.LabelAutoFitMinFontSize = 5;
            chartArea1.AxisY.MajorGrid.LineColor = Color.DarkGray;
            chartArea1.BackColor = Color.LavenderBlush;
            chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.DiagonalLeft;
            chartArea1.Name = "ChartArea1";
            resultSetChart.ChartAreas.Add(chartArea1);
            resultSetChart.Dock = DockStyle.Fill;
            legend1.Alignment = StringAlignment.Center;
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend1.Name = "Legend1";
            resultSetChart.Legends.Add(legend1);
            resultSetChart.Location = new Point(0, 0);
            resultSetChart.Name = "resultSetChart";
            series1.ChartArea = "ChartArea1";
            series1.Color = Color.CornflowerBlue;
            series1.CustomProperties = "DrawingStyle=Cylinder";
            series1.EmptyPointStyle.IsVisibleInLegend = false;
            series1.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            series1.IsValueShownAsLabel = true;
            series1.IsVisibleInLegend = false;
            series1.LabelForeColor = Color.DarkRed;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series1.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Pastel;
            series1.SmartLabelStyle.AllowOutsidePlotArea = System.Windows.Forms.DataVisualization.Charting.LabelOutsidePlotAreaStyle.No;
            series1.SmartLabelStyle.IsOverlappedHidden = false;
            resultSetChart.Series.Add(series1);
            resultSetChart.Size = new Size(766, 117);
            resultSetChart.TabIndex = 2;
            resultSetChart.Text = "Search Title";
            // 
            // SearchWindow
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(766, 535);
            Controls.Add(splitContainer1);
            Controls.Add(BookSearchStatusBar);
            Controls.Add(toolStrip1);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "SearchWindow";
            TabText = "Search";
            Text = "Search";
            FormClosing += new FormClosingEventHandler(SearchWindow_FormClosing);
            Load += new EventHandler(BookSearch_Load);
            ParentChanged += new EventHandler(BookSearch_ParentChanged);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ((ISupportInitialize)gridSearchResults).EndInit();
            bookSearchContextMenuStrip.ResumeLayout(false);
            BookSearchStatusBar.ResumeLayout(false);
            BookSearchStatusBar.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)databaseParameterGridView).EndInit();
            splitContainerChart.Panel1.ResumeLayout(false);
            splitContainerChart.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainerChart).EndInit();
            splitContainerChart.ResumeLayout(false);
            ((ISupportInitialize)resultSetChart).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
