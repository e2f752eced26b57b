using System;
using Evvelia.Common.Types;

// ReSharper disable once CheckNamespace
namespace Evvelia.Backend.DataModel.DataObjects {
    /// <summary>
    /// A verse hit from a search, with its category, source file and page offset.
    /// </summary>
    public class SearchData : Verse {
        /// <summary>
        ///   Gets or sets the search data id.
        /// </summary>
        /// <value> The search data id. </value>
        public Guid SearchDataId { get; set; }

        /// <summary>
        ///   Gets the name of the library.
        /// </summary>
        /// <value> The name of the library. </value>
        public string LibraryName { get { return ((Library)this).LongName; } }

        /// <summary>
        ///   Gets the name of the book.
        /// </summary>
        /// <value> The name of the book. </value>
        public string BookName { get { return LongName; } }

        /// <summary>
        ///   Gets or sets the category.
        /// </summary>
        /// <value> The category. </value>
        public SearchCategory Category { get; set; }

        /// <summary>
        ///   Gets or sets the name of the file path.
        /// </summary>
        /// <value> The name of the file path. </value>
        public String FilePathName { get; set; }

        /// <summary>
        ///   Gets or sets the page offset.
        /// </summary>
        /// <value> The page offset. </value>
        public int PageOffset { get; set; }
        
        /// <summary>
        /// A free name field, apart from BookName and LibraryName.
        /// </summary>
        public string Name { get; set; }
    }
}
