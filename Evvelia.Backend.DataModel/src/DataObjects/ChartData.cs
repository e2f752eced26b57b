using Evvelia.Common.Types;

// ReSharper disable once CheckNamespace
namespace Evvelia.Backend.DataModel.DataObjects {
    /// <summary>
    /// Book row with a search category and frequency, used for charting.
    /// </summary>
    public class ChartData : Book {
        /// <summary>
        ///   Gets the name of the library.
        /// </summary>
        /// <value> The name of the library. </value>
        public string LibraryName { get { return ((Library)this).LongName; } }

        /// <summary>
        ///   Gets the name of the book.
        /// </summary>
        /// <value> The name of the book. </value>
        public string BookName { get { return ShortName; } }
        
        /// <summary>
        ///   Gets or sets the category.
        /// </summary>
        /// <value> The category. </value>
        public SearchCategory Category { get; set; }

        /// <summary>
        ///   Gets or sets the frequency.
        /// </summary>
        /// <value> The frequency. </value>
        public int Frequency { get; set; }
    }
}
