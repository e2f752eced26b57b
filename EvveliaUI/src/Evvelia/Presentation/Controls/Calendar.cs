using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Evvelia.Presentation.Controls
{
    /// <summary>
    /// Month view of the liturgical calendar: one WeekRow per week of the month of StartTime, one
    /// DayCell per day, and each cell shows the CalendarItem of its date.
    /// </summary>
    public class Calendar : DataGridView
    {
        #region Fields

        private DateTime startTime = DateTime.Today;
        private Collection<CalendarItem> calendarItems = new Collection<CalendarItem>();

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Calendar"/> class
        /// </summary>
        public Calendar()
        {
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeColumns = false;
            this.AllowUserToResizeRows = false;
            this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.MultiSelect = false;
            this.ReadOnly = true;
            this.RowHeadersVisible = false;
            this.ScrollBars = ScrollBars.None;
            this.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.RowTemplate = new WeekRow();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the date whose month is shown; setting it lays out the weeks of that month.
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                return this.startTime;
            }

            set
            {
                this.startTime = value;
                this.FillWeeks();
            }
        }

        /// <summary>
        /// Gets the days shown in the cells, matched to them by date.
        /// </summary>
        public Collection<CalendarItem> CalendarItems
        {
            get { return this.calendarItems; }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Shares the width and the height among the days and the weeks.
        /// </summary>
        /// <param name="e">event data</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.SizeWeeks();
        }

        /// <summary>
        /// The grid makes its first cell current when its handle is made; the day of StartTime is
        /// made current again.
        /// </summary>
        /// <param name="e">event data</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            this.SelectStartDay();
        }

        /// <summary>
        /// As OnHandleCreated: the grid makes its first cell current when it is bound again.
        /// </summary>
        /// <param name="e">event data</param>
        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);
            this.SelectStartDay();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Makes the cell of StartTime the current (selected) cell.
        /// </summary>
        private void SelectStartDay()
        {
            if (this.Rows.Count == 0)
            {
                return;
            }

            DateTime first = new DateTime(this.startTime.Year, this.startTime.Month, 1);
            int start = (this.startTime.Date - first.AddDays(-(int)first.DayOfWeek)).Days;
            this.CurrentCell = this.Rows[start / 7].Cells[start % 7];
        }

        /// <summary>
        /// Adds one WeekRow for each week that holds a day of the month, from its first Sunday.
        /// </summary>
        private void FillWeeks()
        {
            this.Rows.Clear();
            if (this.ColumnCount < 7)
            {
                return;
            }

            DateTime first = new DateTime(this.startTime.Year, this.startTime.Month, 1);
            DateTime next = first.AddMonths(1);
            DateTime day = first.AddDays(-(int)first.DayOfWeek);
            while (day < next)
            {
                WeekRow week = new WeekRow();
                week.CreateCells(this);
                foreach (DayCell cell in week.Cells)
                {
                    cell.StartTime = day;
                    day = day.AddDays(1);
                }

                this.Rows.Add(week);
            }

            this.SelectStartDay();
            this.SizeWeeks();
            this.Invalidate();
        }

        /// <summary>
        /// Makes the days share the width and the weeks fill the height below the column headers.
        /// The widths are rounded down, so the grid never has a column to scroll to.
        /// </summary>
        private void SizeWeeks()
        {
            foreach (DataGridViewColumn day in this.Columns)
            {
                day.Width = Math.Max(20, this.ClientSize.Width / 7);
            }

            if (this.Rows.Count == 0)
            {
                return;
            }

            int height = Math.Max(20, (this.ClientSize.Height - this.ColumnHeadersHeight - 1) / this.Rows.Count);
            foreach (DataGridViewRow week in this.Rows)
            {
                week.Height = height;
            }
        }

        #endregion
    }
}
