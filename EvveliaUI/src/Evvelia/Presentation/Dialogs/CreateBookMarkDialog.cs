namespace Evvelia.Presentation.Dialogs
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Windows.Forms;
    using Common.Diagnostics;
    using Common.Interfaces.Views;
    using Common.Localize;
    using Backend.DataAccess;
    using Backend.DataModel.DataObjects;

    /// <summary>
    /// Create bookmark dialog: a verse picker and a footnote.
    /// </summary>
    public partial class CreateBookMarkDialog : Form
    {
        private Log log = Log.Instance;
        private ResourceHelper resourceManager = ResourceHelper.Instance;
        private DataAccess dal;
        private BookMark selectedBookMark;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateBookMarkDialog"/> class.
        /// </summary>
        /// <param name="state">The verse the picker starts on</param>
        public CreateBookMarkDialog(IViewState state)
        {
            this.dal = new DataAccess();
            this.InitializeComponent();
            this.bookIndexControl.BookIndex = state;
            this.OnCultureRefreshCallback(CultureInfo.CurrentUICulture.Name);
        }

        /// <summary>
        /// Gets the bookmark made by Add, or null when the dialog was cancelled.
        /// </summary>
        public BookMark SelectedBookMark
        {
            get
            {
                return this.selectedBookMark;
            }
        }

        /// <summary>
        /// Makes a new bookmark, with its own id, at the picked verse and range, with the verse
        /// text and the footnote.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            IViewState state = this.bookIndexControl.BookIndex;
            BookMark bookMark = new BookMark();
            bookMark.BookMarkId = Guid.NewGuid();
            bookMark.LibraryId = state.LibraryId;
            bookMark.BookId = state.BookId;
            bookMark.ChapterId = state.ChapterId;
            bookMark.VerseId = state.VerseId;
            bookMark.Addendum = state.Addendum;
            bookMark.Range = state.Range;
            bookMark.UserCreated = true;
            bookMark.Footnote = this.textFootnote.Text;

            Collection<Verse> verses = this.dal.GetVerseExtendedItems(state.LibraryId, state.BookId, state.ChapterId, state.VerseId, state.Addendum, null);
            if (verses.Count > 0)
            {
                bookMark.Xml = verses[0].Xml;
                bookMark.XmlExtra = verses[0].XmlExtra;
            }

            this.selectedBookMark = bookMark;
            this.Close();
        }

        private void ExitButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Culture Change callback
        /// </summary>
        /// <param name="culture">Culture abbreviation</param>
        public void OnCultureRefreshCallback(string culture)
        {
            try
            {
                this.buttonAdd.Text = this.resourceManager.GetString("DialogsAdd");
                this.buttonCancel.Text = this.resourceManager.GetString("DialogsCancel");
                this.Text = this.resourceManager.GetString("ContextAddBookMark");
            }
            catch (Exception ex)
            {
                this.log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }
    }
}
