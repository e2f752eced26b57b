/*
 * Handles the events of the calendar docking window. The day and month buttons move the date
 * picker, and the picker's ValueChanged handler reloads the calendar items from the data access
 * object for the new start date. Each button handler then reselects the grid cell for the picked
 * date. The load handler fills the status bar from the loaded items, and the culture callback
 * reloads the labels from resources. The picker, the calendar control and the logger are shared by
 * all handlers.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Evvelia.Backend.DataAccess;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Common.Localize;
using Evvelia.Common.Diagnostics;
using Evvelia.Presentation.Controls;
using Calendar = Evvelia.Presentation.Controls.Calendar;
using WeifenLuo.WinFormsUI.Docking;



namespace Evvelia.Presentation.Windows
{
    /// <summary>
    /// This is the docking window containing the Calendar Control. We fill the Calendar with the days around the
    /// chosen date and show the liturgical details of today in the status bar.
    /// </summary>
    public partial class CalendarDayWindow : DockContent
    {
        /// <summary>
        /// Only defers to the base class and adds no wheel behaviour of its own.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            
        }
       

        /// <summary>
        /// Every cell in the week rows is treated as a DayCell. Cells are matched on month and day
        /// only, so the year is never compared.
        /// </summary>
        private void UpdateCellSelection()
        {
            // Clear selection or you end up with multiple cells highlighted
            calendarControl.ClearSelection();

            // Iterate all week rows
            foreach(WeekRow rv in calendarControl.Rows)
            {
                foreach (DataGridViewCell dvc in rv.Cells)
                {
                    // We check both the month and the day in case we are in December
                    if ((dvc as DayCell).StartTime.Month == goToDatePicker.Value.Month && (dvc as DayCell).StartTime.Day == goToDatePicker.Value.Day)
                    {
                        // Select the cell
                        dvc.Selected = true;
                    }
                }
            }

        }

        private void toggleLegendToolStripButton_Click(object sender, EventArgs e)
        {
            // Shows or hides the legend panel by flipping its collapsed state.
            splitContainer1.Panel2Collapsed = !splitContainer1.Panel2Collapsed;
        }

        private void previousMonthToolStripButton_Click(object sender, EventArgs e)
        {
            // AddMonths clamps to the end of the target month, so 31 March becomes 28 or 29
            // February.
            goToDatePicker.Value = goToDatePicker.Value.AddMonths(-1);
            // Runs after the Value assignment, so the match uses the new picker date.
            UpdateCellSelection();

        }

        private void previousDayToolStripButton_Click(object sender, EventArgs e)
        {
            goToDatePicker.Value = goToDatePicker.Value.AddDays(-1);
            UpdateCellSelection();
        }

        private void nextDayToolStripButton_Click(object sender, EventArgs e)
        {
            goToDatePicker.Value = goToDatePicker.Value.AddDays(1);
            UpdateCellSelection();
        }

        private void nextMonthToolStripButton_Click(object sender, EventArgs e)
        {
            goToDatePicker.Value = goToDatePicker.Value.AddMonths(1);
            UpdateCellSelection();
        }

        /// <summary>
        /// Replaces all calendar items with rows for the new start date. Each row carries a month
        /// and day but no year, so the year is worked out from the start month.
        /// </summary>
        private void goToDatePicker_ValueChanged(object sender, EventArgs ev)
        {
            try
            {
                // StartTime is set first because both the query and the year logic below read it.
                calendarControl.StartTime = goToDatePicker.Value;
                calendarControl.CalendarItems.Clear();
                Collection<CalendarDay> calendarCollection = dal.GetCalendarDayItems(calendarControl.StartTime);
                log.Write(Log.MsgType.Detail, "Calendar rows returned {0}", calendarCollection.Count);
                foreach (CalendarDay calendarDay in calendarCollection)
                {
                    CalendarItem item = new CalendarItem();
                    item.ClassOfDay = calendarDay.Class;
                    // The stored text holds literal backslash-n sequences, which are turned into
                    // real line breaks here and in the description.
                    item.EpistleReading = calendarDay.Epistle.Replace("\\n", "\n");
                    item.GospelReading = calendarDay.Gospel.Replace("\\n", "\n");
                    item.IsDayOfFast = calendarDay.Fasting;
                    item.IsHolyDay = calendarDay.HolyDay;
                    item.IsFeria = calendarDay.Feria;
                    item.Description = calendarDay.Description.Replace("\\n", "\n");
                    // The numeric colour from the row is cast straight to the LiturgicalColor
                    // enum.
                    item.ColorOfDay = (Controls.LiturgicalColor)calendarDay.Color;
                    int month = calendarDay.MonthOfYear;
                    int day = calendarDay.DayOfMonth;
                    // Rows can spill across the turn of the year. With a December 2023 start, a
                    // January row gets 2024. With a January 2024 start, a November or December row
                    // gets 2023. Rows for March to October keep the start year.
                    int year = calendarControl.StartTime.Year;
                    if (calendarControl.StartTime.Month >= 11)
                    {
                        if (month == 1 || month == 2)
                        {
                            year++;
                        }
                    }
                    if (calendarControl.StartTime.Month <= 2)
                    {
                        if (month == 12 || month == 11)
                        {
                            year--;
                        }
                    }
                    

                    // A day that doesn't exist in that year, such as 29 February outside a leap year,
                    // makes the constructor throw. The error is logged and the item is skipped.
                    try
                    {
                        // Each item is set to noon on its day.
                        item.StartTime = new DateTime(year, month, day, 12, 0, 0);
                    }
                    catch (Exception ex)
                    {
                        log.Write(Log.MsgType.Error, ex.Message, ex);
                        continue;
                    }

                    // Runs only once StartTime holds the resolved year.
                    ApplyMoveableFeasts(item);
                    

                    calendarControl.CalendarItems.Add(item);
                }
            }
            catch (Exception ex)
            {
                // A failure part-way through leaves the items added so far in the control.
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }

        private void CalendarDayWindow_Load(object sender, EventArgs e)
        {
            try
            {
                log.Write(Log.MsgType.Detail, "CalendarItems  count {0}", calendarControl.CalendarItems.Count);

                // When we open the calendar window, we set the Secular date and set the Liturgical date by
                // fetching the CalendarItem pertaining to today.
                secularDateToolStripStatusLabel.Text = DateTime.Now.ToString("dddd, dd MMMM yyyy");
                // The match uses month and day only, and First throws when no item matches today.
                // That exception is caught below, which leaves the secular date set but the
                // liturgical labels unchanged.
                CalendarItem ci = calendarControl.CalendarItems.Where(n => n.StartTime.Month == DateTime.Now.Month && n.StartTime.Day == DateTime.Now.Day).First();

                // Line breaks become " - " so the description fits on one status bar line.
                liturgicalDateToolStripStatusLabel.Text = ci.Description.Replace("\n", " - ");
                holyDayToolStripStatusLabel.Visible = ci.IsHolyDay;
                fastingToolStripStatusLabel.Visible = ci.IsDayOfFast;
                fullAbstinenceToolStripStatusLabel.Visible = ci.IsDayOfAbstinence;
                partialAbstinenceToolStripStatusLabel.Visible = ci.IsDayOfPartAbstinence;
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }


        /// <summary>
        /// Sets the thread's UI culture for resource lookup and a specific culture for formatting.
        /// A neutral name such as "fr" is widened by CreateSpecificCulture. An unknown name throws,
        /// and the error is logged with the labels left in their old language.
        /// </summary>
        public void OnCultureRefreshCallback(string culture)
        {
            try
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture);
                Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(culture);

                labelLegendColor.Text = resourceManager.GetString("CalendarDayWindowColorLegend");
                labelFasting.Text = resourceManager.GetString("CalendarDayWindowFasting");
                labelFullAbstinence.Text = resourceManager.GetString("CalendarDayWindowFullAbstinence");
                labelHalfAbstinence.Text = resourceManager.GetString("CalendarDayWindowHalfAbstinence");
                labelHolyDay.Text = resourceManager.GetString("CalendarDayWindowHolyDay");
                labelToday.Text = resourceManager.GetString("CalendarDayWindowToday");
                buttonPreviousMonth.Text = resourceManager.GetString("CalendarDayWindowPreviousMonth");
                buttonPreviousDay.Text = resourceManager.GetString("CalendarDayWindowPreviousDay");
                buttonNextDay.Text = resourceManager.GetString("CalendarDayWindowNextDay");
                buttonNextMonth.Text = resourceManager.GetString("CalendarDayWindowNextMonth");
                buttonToggleLegend.Text = resourceManager.GetString("CalendarDayWindowToggleMapLegend");
                // The window caption is kept the same as the tab text.
                TabText = resourceManager.GetString("CalendarDayWindowTitle");
                Text = TabText;
            }
            catch(Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
        }
    }
}
