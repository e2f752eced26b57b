using Evvelia.Common.Utility;

namespace Evvelia.Backend.DataModel.DataObjects
{
    /// <summary>
    /// A verse with its text. Xml holds the marked-up text (XmlExtra what passed 450 characters);
    /// Text is the plain text.
    /// </summary>
    public class Verse : Chapter
    {
        #region Public Properties

        public byte VerseId { get; set; }

        public byte Addendum { get; set; }

        public string Xml { get; set; }

        public string XmlExtra { get; set; }

        /// <summary>
        /// The verse's plain text, without markup.
        /// </summary>
        public string Text
        {
            get { return Formatting.RemoveHtml(this.Xml + this.XmlExtra); }
        }

        /// <summary>
        /// This verse seen as its library, whose members the Book and Chapter levels hide.
        /// </summary>
        public Library Library
        {
            get { return this; }
        }

        /// <summary>
        /// This verse seen as its book.
        /// </summary>
        public Book Book
        {
            get { return this; }
        }

        /// <summary>
        /// This verse seen as its chapter.
        /// </summary>
        public Chapter Chapter
        {
            get { return this; }
        }

        #endregion

        public override string ToString()
        {
            return string.Format("({0}) {1} {2}:{3}", ((Library)this).ShortName, this.ShortName, this.ChapterId, this.VerseId);
        }
    }
}
