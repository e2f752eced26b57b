using System;

namespace Evvelia.Presentation.Controls
{
    /// <summary>
    /// One day of the liturgical calendar as the Calendar control shows it.
    /// </summary>
    public class CalendarItem
    {
        #region Properties

        /// <summary>
        /// Gets or sets the date of the day; the Calendar matches items to its cells by date.
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Gets or sets the class of the day (1 is the highest rank).
        /// </summary>
        public byte ClassOfDay { get; set; }

        /// <summary>
        /// Gets or sets the liturgical colour.
        /// </summary>
        public LiturgicalColor ColorOfDay { get; set; }

        /// <summary>
        /// Gets or sets the name of the day.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the epistle reading.
        /// </summary>
        public string EpistleReading { get; set; }

        /// <summary>
        /// Gets or sets the gospel reading.
        /// </summary>
        public string GospelReading { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the day is a day of fasting.
        /// </summary>
        public bool IsDayOfFast { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the day is a Sunday or holy day.
        /// </summary>
        public bool IsHolyDay { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the day is a feria.
        /// </summary>
        public bool IsFeria { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the day is a day of full abstinence.
        /// </summary>
        public bool IsDayOfAbstinence { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the day is a day of partial abstinence.
        /// </summary>
        public bool IsDayOfPartAbstinence { get; set; }

        #endregion
    }
}
