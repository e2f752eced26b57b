using System;
using System.Threading;
using Evvelia.Backend.DataAccess;
using Evvelia.Common.Diagnostics;
using Evvelia.Common.Localize;
using Evvelia.Presentation.Controls;
using WeifenLuo.WinFormsUI.Docking;

namespace Evvelia.Presentation.Windows
{
    /// <summary>
    /// The constructor, the shared helpers and the date arithmetic that ApplyMoveableFeasts uses.
    /// </summary>
    public partial class CalendarDayWindow : DockContent
    {
        #region Fields

        private Log log = Log.Instance;
        private ResourceHelper resourceManager = ResourceHelper.Instance;
        private BookViewer.TableOfMovableFeasts feastTable = BookViewer.TableOfMovableFeasts.Instance;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarDayWindow"/> class
        /// </summary>
        public CalendarDayWindow()
            : base()
        {
            // dal must exist before the date is set, because setting it loads the month.
            InitializeComponent();
            this.dal = new DataAccess();
            this.OnCultureRefreshCallback(Thread.CurrentThread.CurrentUICulture.Name);
            this.goToDatePicker.Value = DateTime.Today;
            this.UpdateCellSelection();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Tells whether the year has a 29 February.
        /// </summary>
        /// <param name="year">the year</param>
        /// <returns>true for a leap year</returns>
        private bool IsLeapYear(int year)
        {
            return DateTime.IsLeapYear(year);
        }

        /// <summary>
        /// Writes the values of a day into the item.
        /// </summary>
        private void AssignValues(byte classOfDay, string epistle, string gospel, bool isDayOfFast, bool isHolyDay, bool isFeria,
            bool isDayOfPartAbstinence, bool isDayOfAbstinence, string description, LiturgicalColor color, CalendarItem item)
        {
            item.ClassOfDay = classOfDay;
            item.EpistleReading = epistle;
            item.GospelReading = gospel;
            item.IsDayOfFast = isDayOfFast;
            item.IsHolyDay = isHolyDay;
            item.IsFeria = isFeria;
            item.IsDayOfPartAbstinence = isDayOfPartAbstinence;
            item.IsDayOfAbstinence = isDayOfAbstinence;
            item.Description = description;
            item.ColorOfDay = color;
        }

        /// <summary>
        /// Finds the nth Sunday on or after a date (the date itself counts when it is a Sunday).
        /// </summary>
        /// <param name="from">first date to look at</param>
        /// <param name="count">1 for the first Sunday</param>
        /// <returns>the date of that Sunday</returns>
        private DateTime FindSundayFromDate(DateTime from, int count)
        {
            return this.FindDayFromDate(from.AddDays(-1), DayOfWeek.Sunday, count);
        }

        /// <summary>
        /// Finds the nth given weekday after a date.
        /// </summary>
        /// <param name="from">the day before the first date to look at</param>
        /// <param name="day">the weekday</param>
        /// <param name="count">1 for the first such weekday</param>
        /// <returns>the date of that weekday</returns>
        private DateTime FindDayFromDate(DateTime from, DayOfWeek day, int count)
        {
            int days = ((int)day - (int)from.DayOfWeek + 6) % 7 + 1;
            return from.Date.AddDays(days + 7 * (count - 1));
        }

        /// <summary>
        /// Finds the last given weekday of a month.
        /// </summary>
        /// <param name="year">the year</param>
        /// <param name="month">the month</param>
        /// <param name="day">the weekday</param>
        /// <returns>the date of that weekday</returns>
        private DateTime FindLastDayOfMonth(int year, int month, DayOfWeek day)
        {
            DateTime last = new DateTime(year, month, DateTime.DaysInMonth(year, month));
            return last.AddDays(-(((int)last.DayOfWeek - (int)day + 7) % 7));
        }

        /// <summary>
        /// Gives the dominical letter of a month: A to G for the first Sunday of the year, counted
        /// without 29 February, so a leap year has one letter for January and February and the
        /// one before it for March to December.
        /// </summary>
        /// <param name="year">the year</param>
        /// <param name="month">the month</param>
        /// <returns>the letter</returns>
        private string Dominical(int year, int month)
        {
            DateTime sunday = this.FindSundayFromDate(new DateTime(year, month, 1), 1);
            int dayOfYear = sunday.DayOfYear;
            if (this.IsLeapYear(year) && month > 2)
            {
                dayOfYear--;
            }

            return ((char)('A' + ((dayOfYear - 1) % 7))).ToString();
        }

        private void LiturgicalCalendar_ParentChanged(object sender, EventArgs e)
        {
            // As in the other windows: the culture callback is registered once the host is the
            // ParentWindow.
            this.parentApp = this.DockHandler.Form.ParentForm as Evvelia.Presentation.UI.ParentWindow;
            if (this.parentApp != null)
            {
                this.dockPanel = this.parentApp.dockPanel;
                this.parentApp.AddCultureRefreshCallback(this.OnCultureRefreshCallback);
            }
        }

        #endregion
    }
}
