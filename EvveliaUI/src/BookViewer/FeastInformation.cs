/*
 * Holds the dates of one year's movable feasts together with a count of Sundays after Pentecost.
 * The constructor fills every field at once and each property reads or writes its field directly.
 * Nothing here computes these values or checks that they fit the year or each other, so whoever
 * builds an instance must supply consistent dates.
 */
using System;
using BookViewer;

namespace BookViewer
{
    /// <summary>
    /// Diese Klasse enhält Informationen über die beweglichen Feste eines Jahres
    /// </summary>
    public class FeastInformation
    {
        // Die Privatvariablen der Klasse.
        private int year;
        /// <summary>
        /// Exposed through the property Septuagesima, whose spelling differs from this field name.
        /// </summary>
        private DateTime septuaGesima;
        private DateTime ashWednesday;
        private DateTime easterSunday;
        private DateTime ascension;
        private DateTime pentecost;
        private DateTime corpusChristi;
        private DateTime firstSundayAdvent;
        /// <summary>
        /// Stored as a byte, so any count from 0 to 255 fits.
        /// </summary>
        private byte sundayCountAfterPentecost;
        
        /// <summary>
        /// Arguments are stored unchanged, with no check of their order or year, so a caller can
        /// pass dates from different years without an error.
        /// </summary>
        public FeastInformation(int year,DateTime septuaGesima,DateTime ashWednesday,DateTime easterSunday,
            DateTime ascension,DateTime pentecost,DateTime corpusChristi,DateTime firstSundayAdvent,
            byte sundayCountAfterPentecost)
        {
            this.year = year;
            this.septuaGesima = septuaGesima;
            this.ashWednesday = ashWednesday;
            this.easterSunday = easterSunday;
            this.ascension = ascension;
            this.pentecost = pentecost;
            this.corpusChristi = corpusChristi;
            this.firstSundayAdvent = firstSundayAdvent;
            this.sundayCountAfterPentecost = sundayCountAfterPentecost;
        }

        public int Year
        {
            get {return this.year;}
            // Changing Year leaves the stored dates untouched, so they can then belong to a
            // different year than Year reports.
            set {this.year = value;}
        }

        public DateTime Septuagesima
        {
            get {return this.septuaGesima;}
            set {this.septuaGesima = value;}
        }

        public DateTime AshWednesday
        {
            get { return this.ashWednesday; }
            set { this.ashWednesday = value; }
        }

        public DateTime EasterSunday
        {
            get { return this.easterSunday; }
            set { this.easterSunday = value; }
        }

        public DateTime Ascension
        {
            get { return this.ascension; }
            set { this.ascension = value; }
        }

        public DateTime Pentecost
        {
            get { return this.pentecost; }
            set { this.pentecost = value; }
        }

        public DateTime CorpusChristi
        {
            get { return this.corpusChristi; }
            set { this.corpusChristi = value; }
        }

        public DateTime FirstSundayAdvent
        {
            get { return this.firstSundayAdvent; }
            set { this.firstSundayAdvent = value; }
        }

        /// <summary>
        /// The setter accepts any byte value and does not recompute or compare it with Pentecost or
        /// FirstSundayAdvent.
        /// </summary>
        public byte SundayCountAfterPentecost
        {
            get { return this.sundayCountAfterPentecost; }
            set { this.sundayCountAfterPentecost = value; }
        }
    }
}
