/*
 * Collects two verse positions from the two book index controls and, when Add is pressed, turns
 * them into a pair of CrossReference objects that point at each other. Each position's library,
 * book, chapter, verse, addendum and range are hashed into a Guid, which becomes one item's own id
 * and the other item's ParentId. Both items are filled from the first verse the data access layer
 * returns for that position. Callers read Source and Target after the dialog closes. Labels are
 * localized when the dialog is built and whenever OnCultureRefreshCallback is called.
 */
namespace Evvelia.Presentation.Dialogs
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;
    using Common.Configuration;
    using Common.Diagnostics;
    using Common.Interfaces.Views;
    using Common.Localize;
    using Common.Types;
    using Common.Utility;
    using Backend.DataAccess;
    using Backend.DataModel.DataObjects;
    using Controls;

    /// <summary>
    /// Create cross reference dialog
    /// </summary>
    public partial class CreateCrossReferenceDialog : Form
    {
        private Log log = Log.Instance;
        private ResourceHelper resourceManager = ResourceHelper.Instance;
        private DataAccess dal;
        /// <summary>
        /// Created in the constructor and filled in AddButton_Click; Source and Target expose these
        /// objects.
        /// </summary>
        private CrossReference sourceNewItem;
        private CrossReference targetNewItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateCrossReferenceDialog"/> class.
        /// </summary>
        /// <param name="state">Book Index</param>
        public CreateCrossReferenceDialog(IViewState state)
        {
            this.dal = new DataAccess();
            // Both items exist before the dialog is shown, so Source and Target are non-null even
            // after Cancel.
            this.sourceNewItem = new CrossReference();
            this.targetNewItem = new CrossReference();
            this.Initialize(state);
        }

        /// <summary>
        /// Gets Source
        /// </summary>
        public CrossReference Source
        {
            get
            {
                return this.sourceNewItem;
            }

            // An item assigned here before Add is pressed is the object that AddButton_Click
            // fills.
            set
            {
                this.sourceNewItem = value;
            }
        }

        /// <summary>
        /// Gets Target
        /// </summary>
        public CrossReference Target
        {
            get
            {
                return this.targetNewItem;
            }

            set
            {
                this.targetNewItem = value;
            }
        }

        private void Initialize(IViewState state)
        {
            // Must run first because it creates the controls used below.
            this.InitializeComponent();
            // Both controls start at the caller's position, replacing the designer's default view
            // states.
            this.sourceBookIndexControl.BookIndex = state;
            this.targetBookIndexControl.BookIndex = state;
            this.OnCultureRefreshCallback(CultureInfo.CurrentUICulture.Name);
        }

        /// <summary>
        /// The Cancel button's DialogResult is Cancel, so ShowDialog returns Cancel.
        /// </summary>
        private void ExitButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        private void AddButton_Click(object sender, EventArgs e)
        {
            IViewState sourceState = this.sourceBookIndexControl.BookIndex;
            IViewState targetState = this.targetBookIndexControl.BookIndex;
            // Equal positions always give equal Guids; for example library 1, book 1, chapter 1,
            // verse 1, addendum 0, range 1 hashes the string "1,1,1,1,0,1".
            Guid sourceId = Encryption.GetMD5HashGuid(
                string.Format(
                    "{0},{1},{2},{3},{4},{5}",
                    sourceState.LibraryId,
                    sourceState.BookId,
                    sourceState.ChapterId,
                    sourceState.VerseId,
                    sourceState.Addendum,
                    sourceState.Range));
            Guid targetId = Encryption.GetMD5HashGuid(
                string.Format(
                    "{0},{1},{2},{3},{4},{5}",
                    targetState.LibraryId,
                    targetState.BookId,
                    targetState.ChapterId,
                    targetState.VerseId,
                    targetState.Addendum,
                    targetState.Range));
            // Only the first returned verse is used; with no match the source item keeps its
            // previous values.
            Collection<Verse> sourceVerses = this.dal.GetVerseExtendedItems(sourceState.LibraryId, sourceState.BookId, sourceState.ChapterId, sourceState.VerseId, sourceState.Addendum, null);
            if (sourceVerses.Count > 0)
            {
                Verse sourceVerse = sourceVerses[0];
                this.sourceNewItem.CrossReferenceId = sourceId;
                // Links the source item to the target's id; the target item mirrors this.
                this.sourceNewItem.ParentId = targetId;
                this.sourceNewItem.LibraryId = sourceVerse.LibraryId;
                this.sourceNewItem.BookId = sourceVerse.BookId;
                this.sourceNewItem.ChapterId = sourceVerse.ChapterId;
                this.sourceNewItem.VerseId = sourceVerse.VerseId;
                this.sourceNewItem.Addendum = sourceVerse.Addendum;
                // Range comes from the selected position, not from the verse record.
                this.sourceNewItem.Range = sourceState.Range;
                this.sourceNewItem.Xml = sourceVerse.Xml;
                this.sourceNewItem.XmlExtra = sourceVerse.XmlExtra;
                this.sourceNewItem.UserCreated = true;
            }

            // Same lookup as for the source, run on the target position.
            Collection<Verse> targetVerses = this.dal.GetVerseExtendedItems(targetState.LibraryId, targetState.BookId, targetState.ChapterId, targetState.VerseId, targetState.Addendum, null);
            if (targetVerses.Count > 0)
            {
                Verse targetVerse = targetVerses[0];
                this.targetNewItem.CrossReferenceId = targetId;
                this.targetNewItem.ParentId = sourceId;
                this.targetNewItem.LibraryId = targetVerse.LibraryId;
                this.targetNewItem.BookId = targetVerse.BookId;
                this.targetNewItem.ChapterId = targetVerse.ChapterId;
                this.targetNewItem.VerseId = targetVerse.VerseId;
                this.targetNewItem.Addendum = targetVerse.Addendum;
                this.targetNewItem.Range = targetState.Range;
                this.targetNewItem.Xml = targetVerse.Xml;
                this.targetNewItem.XmlExtra = targetVerse.XmlExtra;
                this.targetNewItem.UserCreated = true;
            }

            // The Add button's DialogResult is OK, so the caller gets OK even if neither lookup
            // found a verse.
            this.Close();
        }

        /// <summary>
        /// Culture Change callback
        /// </summary>
        /// <param name="culture">Culture abbreviation</param>
        public void OnCultureRefreshCallback(String culture)
        {
            // Any failure, such as an unknown culture name, is logged rather than thrown, leaving
            // the labels it had not reached unchanged.
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                // CreateSpecificCulture turns a neutral name such as "en" into a specific culture,
                // which formatting needs.
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(culture);
                this.buttonAdd.Text = this.resourceManager.GetString("DialogsAdd");
                this.buttonCancel.Text = this.resourceManager.GetString("DialogsCancel");
                this.Text = this.resourceManager.GetString("ContextAddCrossReference");
                this.sourceBookIndexControl.GroupTitle = this.resourceManager.GetString("CrossReferenceWindowSourceVerse");
                this.targetBookIndexControl.GroupTitle = this.resourceManager.GetString("CreateCrossReferenceDialogLinkedVerse");
            }
            catch (Exception ex)
            {
                this.log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }
    }
}
