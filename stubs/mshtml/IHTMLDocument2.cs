// Stand-in for the mshtml COM interop (Microsoft.mshtml, Windows-only): only the members the
// program calls. Answered by Evvelia.Presentation.Controls.HypertextBox through Document.DomDocument.
namespace mshtml
{
    /// <summary>
    /// The document of an HTML view (mshtml IHTMLDocument2): its current selection.
    /// </summary>
    public interface IHTMLDocument2
    {
        /// <summary>
        /// Gets the current selection of the document.
        /// </summary>
        IHTMLSelectionObject selection { get; }
    }

    /// <summary>
    /// A selection (mshtml IHTMLSelectionObject).
    /// </summary>
    public interface IHTMLSelectionObject
    {
        /// <summary>
        /// Gets the selection type: "None" when nothing is selected, "Text" otherwise.
        /// </summary>
        string type { get; }

        /// <summary>
        /// Creates a text range (IHTMLTxtRange) over the selection.
        /// </summary>
        /// <returns>the range</returns>
        object createRange();
    }

    /// <summary>
    /// A range of text (mshtml IHTMLTxtRange).
    /// </summary>
    public interface IHTMLTxtRange
    {
        /// <summary>
        /// Gets or sets the plain text of the range.
        /// </summary>
        string text { get; set; }
    }
}
