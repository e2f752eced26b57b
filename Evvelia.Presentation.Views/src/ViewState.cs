using System;
using System.Collections.Generic;

using Evvelia.Common.Interfaces.Views;

namespace Evvelia.Presentation.Views
{
    /// <summary>
    /// Holds the reading position; each field is a byte, so ids run from 0 to 255 and larger values
    /// cannot be stored.
    /// </summary>
    public class ViewState : IViewState
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewState"/> class.
        /// </summary>
        public ViewState()
        {
            // A new state points at the first verse of the first chapter of the first book in
            // library 1.
            this.LibraryId = 1;
            
            this.BookId = 1;
            this.ChapterId = 1;
            this.VerseId = 1;
            // Addendum starts at zero while the other position fields start at one.
            this.Addendum = 0;
            // A range of 1 covers the single verse at VerseId; being a byte, it holds at most 255
            // verses.
            this.Range = 1;
            this.Title = string.Empty;
        }

        /// <summary>
        /// Gets or sets the library ids.
        /// </summary>
        /// <value>The library ids.</value>
        public List<byte> LibraryIds { get; set; }

        /// <summary>
        /// Gets or sets the library id.
        /// </summary>
        /// <value>The library id.</value>
        public byte LibraryId { get; set; }

        /// <summary>
        /// Gets or sets the book ID.
        /// </summary>
        /// <value>The book ID.</value>
        public byte BookId { get; set; }

        /// <summary>
        /// Gets or sets the chapter ID.
        /// </summary>
        /// <value>The chapter ID.</value>
        public byte ChapterId { get; set; }

        /// <summary>
        /// Gets or sets the verse ID.
        /// </summary>
        /// <value>The verse ID.</value>
        public byte VerseId { get; set; }

        /// <summary>
        /// Gets or sets the addendum.
        /// </summary>
        /// <value>The addendum.</value>
        public byte Addendum { get; set; }

        /// <summary>
        /// Gets or sets the range of verses.
        /// </summary>
        /// <value>The range.</value>
        public byte Range { get; set; }

        /// <summary>
        /// Gets or sets the view title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; }
    }
}
