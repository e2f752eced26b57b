/*
 * Holds one book's long and short name lists, its numeric id and sort rank, and returns one long
 * and one short name chosen by the current naming scheme. The scheme's numeric value is the index
 * into both lists, so each list needs an entry for every scheme value that gets used.
 */
using Evvelia.Common.Types;
using System.Collections.Generic;

namespace Evvelia.Common.Resources
{
    public class BookInformation
    {
        private List<string> bookLongName;
        private List<string> bookShortName;
        private byte bookId;
        private int sortRank;
        private BookNamingScheme namingScheme;

        /// <summary>
        /// The lists are stored as given, not copied, and the naming scheme is not set here, so it
        /// starts at the enum's default value.
        /// </summary>
        public BookInformation(BookId bookId, List<string> longName, List<string> shortName, int sortRank)
        {
            this.bookLongName = longName;
            this.bookShortName = shortName;
            this.bookId = (byte)bookId;
            this.sortRank = sortRank;
        }

        public List<string> LongNameList
        {
            get
            {
                return bookLongName;
            }
        }

        public List<string> ShortNameList
        {
            get
            {
                return bookShortName;
            }
        }

        public BookNamingScheme NamingScheme
        {
            get
            {
                return namingScheme;
            }
            set
            {
                namingScheme = value;
            }
        }

        public byte BookId
        {
            get
            {
                return bookId;
            }
            set
            {
                bookId = value;
            }
        }

        public int SortRank
        {
            get
            {
                return sortRank;
            }
            set
            {
                sortRank = value;
            }
        }

        public string BookLongName
        {
            get
            {
                // A scheme with numeric value 1 reads the second entry; a list shorter than that
                // throws ArgumentOutOfRangeException.
                return bookLongName[(byte)NamingScheme];
            }
        }

        public string BookShortName
        {
            get
            {
                // Same indexing as BookLongName, applied to the short names.
                return bookShortName[(byte)NamingScheme];
            }
        }
    }
}
