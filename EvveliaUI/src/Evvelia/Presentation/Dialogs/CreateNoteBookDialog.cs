namespace Evvelia.Presentation.Dialogs
{
    using System;
    using System.Globalization;
    using System.Windows.Forms;
    using Common.Diagnostics;
    using Common.Interfaces.Views;
    using Common.Localize;
    using Backend.DataModel.DataObjects;

    /// <summary>
    /// Create notebook dialog: the title of a notebook and the verse it refers to.
    /// </summary>
    public partial class CreateNoteBookDialog : Form
    {
        private Log log = Log.Instance;
        private ResourceHelper resourceManager = ResourceHelper.Instance;
        private NoteBook selectedNoteBook;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateNoteBookDialog"/> class.
        /// </summary>
        /// <param name="state">The reference and title the dialog starts with</param>
        public CreateNoteBookDialog(IViewState state)
        {
            this.InitializeComponent();
            this.bookIndexControl.BookIndex = state;
            this.textTitle.Text = state.Title;
            this.OnCultureRefreshCallback(CultureInfo.CurrentUICulture.Name);
        }

        /// <summary>
        /// Gets the notebook reference and title chosen with OK, or null when cancelled.
        /// </summary>
        public NoteBook SelectedNoteBook
        {
            get
            {
                return this.selectedNoteBook;
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            IViewState state = this.bookIndexControl.BookIndex;
            NoteBook noteBook = new NoteBook();
            noteBook.LibraryId = state.LibraryId;
            noteBook.BookId = state.BookId;
            noteBook.ChapterId = state.ChapterId;
            noteBook.VerseId = state.VerseId;
            noteBook.Addendum = state.Addendum;
            noteBook.Range = state.Range;
            noteBook.Title = this.textTitle.Text;
            this.selectedNoteBook = noteBook;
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
                this.buttonCancel.Text = this.resourceManager.GetString("DialogsCancel");
            }
            catch (Exception ex)
            {
                this.log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }
    }
}
