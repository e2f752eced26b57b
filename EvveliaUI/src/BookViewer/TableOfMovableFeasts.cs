/*
 * Builds a fixed, in-memory table that maps each year from 2004 through 2050 to a FeastInformation
 * record and hands it out by year. The single instance is created lazily on first access to
 * Instance, and its constructor fills the dictionary once through InitializeFeasts. After that,
 * callers only read: GetFeastInformationByYear looks a year up directly and does no calculation,
 * so only years with a row written in InitializeFeasts can be answered. Adding coverage means
 * adding rows by hand.
 */
using System;
using System.Collections.Generic;

namespace BookViewer
{
    /// <summary>
    /// Holds one shared, precomputed year table; the constructor is private, so the only way to get
    /// an instance is the Instance property.
    /// </summary>
    public class TableOfMovableFeasts
    {
        #region Fields
        /// <summary>
        /// Keyed by calendar year, and each key equals the year passed as the first argument to its
        /// FeastInformation. It is filled only inside the constructor and never written afterwards,
        /// so once Instance has returned, every caller just reads a fully built table.
        /// </summary>
        private Dictionary<int, FeastInformation> movableFeastsByYear = new Dictionary<int, FeastInformation>();

        #endregion

        #region Singleton

        /// <summary>
        /// Marked volatile so that a thread which sees a non-null reference in the unlocked first
        /// check also sees the constructor's completed writes, including the filled dictionary.
        /// This is what lets the fast path skip the lock.
        /// </summary>
        private static volatile TableOfMovableFeasts instance = null;
        /// <summary>
        /// A private lock object used only by the Instance getter, so no outside code can take the
        /// same lock and block creation.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Runs at most once per successful creation. If InitializeFeasts throws, for example
        /// through a duplicate key or an invalid date, the exception propagates out of Instance,
        /// instance stays null, and the next access tries the whole build again.
        /// </summary>
        private TableOfMovableFeasts()
        {
            InitializeFeasts();
        }

        /// <summary>
        /// Lazy access to the single table; the first call pays the cost of building all rows, and
        /// later calls return the same object without locking.
        /// </summary>
        public static TableOfMovableFeasts Instance
        {
            get
            {
                // Use double-check locking
                if (instance == null)
                {
                    // Only threads that found instance null reach this point, and they are
                    // serialized here so only one of them runs the constructor.
                    lock (syncRoot)
                    {
                        // Needed because another thread may have created the instance while this
                        // one waited on the lock; without this second test, a second table would
                        // be built and would replace the first.
                        if (instance == null)
                            instance = new TableOfMovableFeasts();
                    }
                }
                // Assigned only after the constructor has fully returned, so a non-null value
                // always points to a table with all its rows.
                return instance;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// A direct dictionary lookup with no fallback. The year must be one of the keys added in
        /// InitializeFeasts, which currently run from 2004 to 2050 with none missing. Any other
        /// year, such as 2003 or 2051, throws KeyNotFoundException rather than returning null.
        /// Callers that may pass an out-of-range year must check the range or catch the exception.
        /// </summary>
        public FeastInformation GetFeastInformationByYear(int year)
        {
            // Uses the indexer, not TryGetValue, so a missing year becomes an exception here; the
            // same stored object is returned on every call for that year.
            return movableFeastsByYear[year];
        }

        /// <summary>
        /// Writes one row per year using hand-entered dates rather than any computation, so the
        /// table is only as correct as these literals. Dictionary.Add throws ArgumentException if a
        /// year is added twice, and that failure would abort the singleton's construction. Each row
        /// passes the year, seven DateTime values and a final integer. The meaning of each position
        /// is defined by the FeastInformation constructor, not here, so a new row must keep the
        /// same argument order as the existing ones.
        /// </summary>
        private void InitializeFeasts()
        {
            // Reassigned before each row, so every DateTime in a row takes its year from the same
            // value as the dictionary key. A copied row whose year line is not updated would
            // therefore fail on Add as a duplicate, instead of quietly storing dates from the
            // wrong year.
            int year;

            // The rows keep the same spacing between their date arguments. In the 2004 row, the
            // first date is Feb 8 and the second is Feb 25, which is 17 days later. The third date
            // is Apr 11, 46 days after Feb 25 because 2004 is a leap year with Feb 29, so 63 days
            // after the first date. The fourth is May 20, 39 days after that, then May 30 (+10)
            // and Jun 10 (+11). Comparing a new row with these gaps is a quick check on
            // hand-entered values.
            year = 2004;
            // new DateTime(year, month, day) throws ArgumentOutOfRangeException for a day that
            // does not exist in that month and year, such as Feb 29 in a non-leap year. A mistyped
            // literal therefore fails during construction instead of storing a bad date.
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 8), new DateTime(year, 2, 25), new DateTime(year, 4, 11), new DateTime(year, 5, 20), new DateTime(year, 5, 30), new DateTime(year, 6, 10), new DateTime(year, 11, 28), 25));
            year = 2005;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 1, 23), new DateTime(year, 2, 9), new DateTime(year, 3, 27), new DateTime(year, 5, 5), new DateTime(year, 5, 15), new DateTime(year, 5, 26), new DateTime(year, 11, 27), 27));
            year = 2006;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 12), new DateTime(year, 3, 1), new DateTime(year, 4, 16), new DateTime(year, 5, 25), new DateTime(year, 6, 4), new DateTime(year, 6, 15), new DateTime(year, 12, 3), 25));
            year = 2007;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 4), new DateTime(year, 2, 21), new DateTime(year, 4, 8), new DateTime(year, 5, 17), new DateTime(year, 5, 27), new DateTime(year, 6, 7), new DateTime(year, 12, 2), 26));
            year = 2008;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 1, 20), new DateTime(year, 2, 6), new DateTime(year, 3, 23), new DateTime(year, 5, 1), new DateTime(year, 5, 11), new DateTime(year, 5, 22), new DateTime(year, 11, 30), 28));
            year = 2009;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 8), new DateTime(year, 2, 25), new DateTime(year, 4, 12), new DateTime(year, 5, 21), new DateTime(year, 5, 31), new DateTime(year, 6, 11), new DateTime(year, 11, 29), 25));
            year = 2010;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 1, 31), new DateTime(year, 2, 17), new DateTime(year, 4, 4), new DateTime(year, 5, 13), new DateTime(year, 5, 23), new DateTime(year, 6, 3), new DateTime(year, 11, 28), 26));
            year = 2011;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 20), new DateTime(year, 3, 9), new DateTime(year, 4, 24), new DateTime(year, 6, 2), new DateTime(year, 6, 12), new DateTime(year, 6, 23), new DateTime(year, 11, 27), 23));
            year = 2012;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 5), new DateTime(year, 2, 22), new DateTime(year, 4, 8), new DateTime(year, 5, 17), new DateTime(year, 5, 27), new DateTime(year, 6, 7), new DateTime(year, 12, 2), 26));
            year = 2013;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 1, 27), new DateTime(year, 2, 13), new DateTime(year, 3, 31), new DateTime(year, 5, 9), new DateTime(year, 5, 19), new DateTime(year, 5, 30), new DateTime(year, 12, 1), 27));
            year = 2014;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 16), new DateTime(year, 3, 5), new DateTime(year, 4, 20), new DateTime(year, 5, 29), new DateTime(year, 6, 8), new DateTime(year, 6, 19), new DateTime(year, 11, 30), 24));
            year = 2015;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 1), new DateTime(year, 2, 18), new DateTime(year, 4, 5), new DateTime(year, 5, 14), new DateTime(year, 5, 24), new DateTime(year, 6, 4), new DateTime(year, 11, 29), 26));
            year = 2016;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 1, 24), new DateTime(year, 2, 10), new DateTime(year, 3, 27), new DateTime(year, 5, 5), new DateTime(year, 5, 15), new DateTime(year, 5, 26), new DateTime(year, 11, 27), 27));

            // Rows continue one year at a time with no gaps; GetFeastInformationByYear depends on
            // that, because a skipped year would make lookups for it throw.
            year = 2017;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 12), new DateTime(year, 3, 1), new DateTime(year, 4, 16), new DateTime(year, 5, 25), new DateTime(year, 6, 4), new DateTime(year, 6, 15), new DateTime(year, 12, 3), 25));
            year = 2018;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 1, 28), new DateTime(year, 2, 14), new DateTime(year, 4, 1), new DateTime(year, 5, 10), new DateTime(year, 5, 20), new DateTime(year, 5, 31), new DateTime(year, 12, 2), 27));
            year = 2019;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 17), new DateTime(year, 3, 6), new DateTime(year, 4, 21), new DateTime(year, 5, 30), new DateTime(year, 6, 9), new DateTime(year, 6, 20), new DateTime(year, 12, 1), 24));
            year = 2020;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 9), new DateTime(year, 2, 26), new DateTime(year, 4, 12), new DateTime(year, 5, 21), new DateTime(year, 5, 31), new DateTime(year, 6, 11), new DateTime(year, 11, 29), 25));
            year = 2021;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 1, 31), new DateTime(year, 2, 17), new DateTime(year, 4, 4), new DateTime(year, 5, 13), new DateTime(year, 5, 23), new DateTime(year, 6, 3), new DateTime(year, 11, 28), 26));
            year = 2022;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 13), new DateTime(year, 3, 2), new DateTime(year, 4, 17), new DateTime(year, 5, 26), new DateTime(year, 6, 5), new DateTime(year, 6, 16), new DateTime(year, 11, 27), 24));
            year = 2023;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 5), new DateTime(year, 2, 22), new DateTime(year, 4, 9), new DateTime(year, 5, 18), new DateTime(year, 5, 28), new DateTime(year, 6, 8), new DateTime(year, 12, 3), 26));
            year = 2024;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 1, 28), new DateTime(year, 2, 14), new DateTime(year, 3, 31), new DateTime(year, 5, 9), new DateTime(year, 5, 19), new DateTime(year, 5, 30), new DateTime(year, 12, 1), 27));
            year = 2025;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 16), new DateTime(year, 3, 5), new DateTime(year, 4, 20), new DateTime(year, 5, 29), new DateTime(year, 6, 8), new DateTime(year, 6, 19), new DateTime(year, 11, 30), 24));
            year = 2026;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 1), new DateTime(year, 2, 18), new DateTime(year, 4, 5), new DateTime(year, 5, 14), new DateTime(year, 5, 24), new DateTime(year, 6, 4), new DateTime(year, 11, 29), 26));
            year = 2027;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 1, 24), new DateTime(year, 2, 10), new DateTime(year, 3, 28), new DateTime(year, 5, 6), new DateTime(year, 5, 16), new DateTime(year, 5, 27), new DateTime(year, 11, 28), 27));
            year = 2028;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 13), new DateTime(year, 3, 1), new DateTime(year, 4, 16), new DateTime(year, 5, 25), new DateTime(year, 6, 4), new DateTime(year, 6, 15), new DateTime(year, 12, 3), 25));
            year = 2029;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 1, 28), new DateTime(year, 2, 14), new DateTime(year, 4, 1), new DateTime(year, 5, 10), new DateTime(year, 5, 20), new DateTime(year, 5, 31), new DateTime(year, 12, 2), 27));
            year = 2030;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 17), new DateTime(year, 3, 6), new DateTime(year, 4, 21), new DateTime(year, 5, 30), new DateTime(year, 6, 9), new DateTime(year, 6, 20), new DateTime(year, 12, 1), 24));

            // The last stretch of rows runs through 2050; this final year is the upper bound of
            // what lookups can return.
            year = 2031;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 9), new DateTime(year, 2, 26), new DateTime(year, 4, 13), new DateTime(year, 5, 22), new DateTime(year, 6, 1), new DateTime(year, 6, 12), new DateTime(year, 11, 30), 25));
            year = 2032;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 1, 25), new DateTime(year, 2, 11), new DateTime(year, 3, 28), new DateTime(year, 5, 6), new DateTime(year, 5, 16), new DateTime(year, 5, 27), new DateTime(year, 11, 28), 27));
            year = 2033;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 13), new DateTime(year, 3, 2), new DateTime(year, 4, 17), new DateTime(year, 5, 26), new DateTime(year, 6, 5), new DateTime(year, 6, 16), new DateTime(year, 11, 27), 24));
            year = 2034;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 5), new DateTime(year, 2, 22), new DateTime(year, 4, 9), new DateTime(year, 5, 18), new DateTime(year, 5, 28), new DateTime(year, 6, 8), new DateTime(year, 12, 3), 26));
            year = 2035;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 1, 21), new DateTime(year, 2, 7), new DateTime(year, 3, 25), new DateTime(year, 5, 3), new DateTime(year, 5, 13), new DateTime(year, 5, 24), new DateTime(year, 12, 2), 28));
            year = 2036;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 10), new DateTime(year, 2, 27), new DateTime(year, 4, 13), new DateTime(year, 5, 22), new DateTime(year, 6, 1), new DateTime(year, 6, 12), new DateTime(year, 11, 30), 25));
            year = 2037;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 1), new DateTime(year, 2, 18), new DateTime(year, 4, 5), new DateTime(year, 5, 14), new DateTime(year, 5, 24), new DateTime(year, 6, 4), new DateTime(year, 11, 29), 26));
            year = 2038;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 21), new DateTime(year, 3, 10), new DateTime(year, 4, 25), new DateTime(year, 6, 3), new DateTime(year, 6, 13), new DateTime(year, 6, 24), new DateTime(year, 11, 28), 23));
            year = 2039;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 6), new DateTime(year, 2, 23), new DateTime(year, 4, 10), new DateTime(year, 5, 19), new DateTime(year, 5, 29), new DateTime(year, 6, 9), new DateTime(year, 11, 27), 25));
            year = 2040;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 1, 29), new DateTime(year, 2, 15), new DateTime(year, 4, 1), new DateTime(year, 5, 10), new DateTime(year, 5, 20), new DateTime(year, 5, 31), new DateTime(year, 12, 2), 27));
            year = 2041;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 17), new DateTime(year, 3, 6), new DateTime(year, 4, 21), new DateTime(year, 5, 30), new DateTime(year, 6, 9), new DateTime(year, 6, 20), new DateTime(year, 12, 1), 24));
            year = 2042;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 2), new DateTime(year, 2, 19), new DateTime(year, 4, 6), new DateTime(year, 5, 15), new DateTime(year, 5, 25), new DateTime(year, 6, 5), new DateTime(year, 11, 30), 26));
            year = 2043;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 1, 25), new DateTime(year, 2, 11), new DateTime(year, 3, 29), new DateTime(year, 5, 7), new DateTime(year, 5, 17), new DateTime(year, 5, 28), new DateTime(year, 11, 29), 27));
            year = 2044;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 14), new DateTime(year, 3, 2), new DateTime(year, 4, 17), new DateTime(year, 5, 26), new DateTime(year, 6, 5), new DateTime(year, 6, 16), new DateTime(year, 11, 27), 24));
            year = 2045;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 5), new DateTime(year, 2, 22), new DateTime(year, 4, 9), new DateTime(year, 5, 18), new DateTime(year, 5, 28), new DateTime(year, 6, 8), new DateTime(year, 12, 3), 26));
            year = 2046;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 1, 21), new DateTime(year, 2, 7), new DateTime(year, 3, 25), new DateTime(year, 5, 3), new DateTime(year, 5, 13), new DateTime(year, 5, 24), new DateTime(year, 12, 2), 28));
            year = 2047;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 10), new DateTime(year, 2, 27), new DateTime(year, 4, 14), new DateTime(year, 5, 23), new DateTime(year, 6, 2), new DateTime(year, 6, 13), new DateTime(year, 12, 1), 25));
            year = 2048;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 2), new DateTime(year, 2, 19), new DateTime(year, 4, 5), new DateTime(year, 5, 14), new DateTime(year, 5, 24), new DateTime(year, 6, 4), new DateTime(year, 11, 29), 26));
            year = 2049;
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 14), new DateTime(year, 3, 3), new DateTime(year, 4, 18), new DateTime(year, 5, 27), new DateTime(year, 6, 6), new DateTime(year, 6, 17), new DateTime(year, 11, 28), 24));
            year = 2050;
            // The final row added; any year after 2050 needs a new row appended here in the same
            // form, since nothing else extends the table.
            movableFeastsByYear.Add(year, new FeastInformation(year, new DateTime(year, 2, 6), new DateTime(year, 2, 23), new DateTime(year, 4, 10), new DateTime(year, 5, 19), new DateTime(year, 5, 29), new DateTime(year, 6, 9), new DateTime(year, 11, 27), 25));

        }

        #endregion
    }
}
