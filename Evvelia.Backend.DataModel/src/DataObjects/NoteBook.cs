/*
 * Holds a notebook that can be anchored to a library, book, chapter, verse, addendum and range,
 * each left null when unset. Author and Title have defaults set when the object is built. Document
 * gives text set in memory first, and otherwise reads the file at PathName.
 */
using System;
using System.IO;
using System.Text;

namespace Evvelia.Backend.DataModel.DataObjects
{
    public sealed class NoteBook
    {
        public Guid NoteBookId { get; set; }
        public byte? LibraryId { get; set; }
        public byte? BookId { get; set; }
        public byte? ChapterId { get; set; }
        public byte? VerseId { get; set; }
        public byte? Addendum { get; set; }
        public byte? Range { get; set; }
        public bool UserCreated { get; set; }

        string author = Environment.UserName;
        public string Author
        {
            get
            {
                return author;
            }

            set
            {
                author = value;
            }
        }

        /// <summary>
        /// The default uses local time at construction, as "Notebook " followed by year-month-day
        /// and a 24-hour hour:minute:second.
        /// </summary>
        string title = "Notebook " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        public string Title
        {
            get
            {
                return title;
            }

            set
            {
                title = value;
            }
        }
        public string PathName { get; set; }

        string document = null;
        public string Document
        {
            get
            {
                // An empty string set through the setter counts as unset, so the file is read
                // instead.
                if (!String.IsNullOrEmpty(document))
                    return document;
                else
                {
                    // File.Exists is false for a null or missing path, so both cases yield an
                    // empty string. The file is decoded as UTF-16 and read again on every get.
                    if (File.Exists(PathName))
                        return File.ReadAllText(PathName, Encoding.Unicode);
                    else
                        return String.Empty;
                }
            }
            set
            {
                document = value;
            }
        }

        public override string ToString()
        {
            return String.Format("\"{0}\" by {1}", Title, Author);
        }
    }
}
