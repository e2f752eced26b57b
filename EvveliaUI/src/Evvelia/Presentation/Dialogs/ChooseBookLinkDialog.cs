namespace Evvelia.Presentation.Dialogs
{
    using System.Collections.Generic;
    using Backend.DataModel.DataObjects;

    /// <summary>
    /// Choose one of several book links of a verse.
    /// </summary>
    public class ChooseBookLinkDialog : ChooseItemDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChooseBookLinkDialog"/> class.
        /// </summary>
        /// <param name="bookLinks">The links to choose from</param>
        public ChooseBookLinkDialog(List<BookLink> bookLinks)
            : base("Book Links", bookLinks)
        {
        }

        /// <summary>
        /// Gets the chosen link.
        /// </summary>
        public BookLink BookLink
        {
            get
            {
                return this.SelectedItem as BookLink;
            }
        }

        /// <summary>
        /// A link is listed by its title and author.
        /// </summary>
        protected override string GetItemText(object item)
        {
            BookLink bookLink = item as BookLink;
            return bookLink == null ? base.GetItemText(item) : string.Format("{0} ({1})", bookLink.Title, bookLink.Author);
        }
    }
}
