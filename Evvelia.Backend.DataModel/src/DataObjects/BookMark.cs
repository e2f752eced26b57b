using System;

// ReSharper disable once CheckNamespace
namespace Evvelia.Backend.DataModel.DataObjects {
    /// <summary>
    /// A verse with a bookmark id, a range and a user flag. The class is sealed, so nothing can
    /// derive from it.
    /// </summary>
    public sealed class BookMark : Verse {
        /// <summary>
        ///   Gets or sets the book mark id.
        /// </summary>
        /// <value> The book mark id. </value>
        public Guid BookMarkId { get; set; }

        /// <summary>
        ///   Gets or sets the range.
        /// </summary>
        /// <value> The range. </value>
        public byte Range { get; set; }

        /// <summary>
        ///   Gets or sets a value indicating whether [user created].
        /// </summary>
        /// <value>
        ///   <c> true </c> if [user created]; otherwise, <c> false </c>.
        /// </value>
        public bool UserCreated { get; set; }
        
        /// <summary>
        /// A footnote text attached to the bookmark.
        /// </summary>
        public string Footnote { get; set; }
    }
}
