/*
 * Checks the liturgical calendar in two steps. The first test reads one year's movable feasts from
 * the TableOfMovableFeasts singleton. The second opens CalendarDayWindow and finds its date picker
 * and Calendar control by walking its controls. It sets the picker to load a month from the
 * database, checks the loaded items, and moves to the next month. Finally it calls the private
 * ApplyMoveableFeasts through reflection on a CalendarItem built by hand.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BookViewer;
using Evvelia.Presentation.Controls;
using Evvelia.Presentation.Windows;
using Xunit;

namespace Evvelia.Tests
{
    /// <summary>
    /// The liturgical calendar: the movable feasts of a year, and the month view that
    /// CalendarDayWindow loads from the sample database.
    /// </summary>
    [Collection(DatabaseCollection.Name)]
    public class CalendarTests
    {
        /// <summary>
        /// The fixture parameter only ensures that the shared database exists before the window
        /// loads from it.
        /// </summary>
        public CalendarTests(DatabaseFixture fixture)
        {
        }

        [Fact]
        public void MovableFeastsOf2049FallOnTheirDates()
        {
            FeastInformation feasts = TableOfMovableFeasts.Instance.GetFeastInformationByYear(2049);

            // The dates hold together around Easter: Ash Wednesday is 46 days before it and
            // Septuagesima 63 days before it.
            Assert.Equal(new DateTime(2049, 2, 14), feasts.Septuagesima);
            Assert.Equal(new DateTime(2049, 3, 3), feasts.AshWednesday);
            Assert.Equal(new DateTime(2049, 4, 18), feasts.EasterSunday);
            // Ascension falls 39 days after Easter, Pentecost 49 days after, and Corpus Christi 60
            // days after.
            Assert.Equal(new DateTime(2049, 5, 27), feasts.Ascension);
            Assert.Equal(new DateTime(2049, 6, 6), feasts.Pentecost);
            Assert.Equal(new DateTime(2049, 6, 17), feasts.CorpusChristi);
            Assert.Equal(24, feasts.SundayCountAfterPentecost);
        }

        [Fact]
        public void MonthLoadsItsDaysFromTheDatabaseWithTheMovableFeasts()
        {
            UiThread.Run(() =>
            {
                using (CalendarDayWindow window = new CalendarDayWindow())
                {
                    // StatusStrip derives from ToolStrip, so it is excluded to get the window's
                    // main toolbar.
                    ToolStrip toolStrip = window.Controls.OfType<ToolStrip>().First(strip => !(strip is StatusStrip));
                    // The first hosted control must be the picker; the cast throws if another
                    // control comes first.
                    DateTimePicker picker = (DateTimePicker)toolStrip.Items.OfType<ToolStripControlHost>().First().Control;
                    Calendar calendar = window.Controls.OfType<SplitContainer>().First().Panel1.Controls.OfType<Calendar>().First();

                    // Changing Value is what starts the month load that the asserts below depend
                    // on.
                    picker.Value = new DateTime(2026, 12, 15);

                    // All of December, with 29 February 2027 (a common year) skipped, not ending the load.
                    Assert.Equal(31, calendar.CalendarItems.Count(n => n.StartTime.Year == 2026 && n.StartTime.Month == 12));
                    CalendarItem gaudete = calendar.CalendarItems.Single(n => n.StartTime.Date == new DateTime(2026, 12, 13));
                    Assert.Equal("3rd Sunday of Advent\n(Gaudete Sunday)", gaudete.Description);
                    Assert.True(gaudete.IsHolyDay);
                    CalendarItem emberFriday = calendar.CalendarItems.Single(n => n.StartTime.Date == new DateTime(2026, 12, 18));
                    Assert.True(emberFriday.IsDayOfFast && emberFriday.IsDayOfAbstinence);
                    // The first day of the month carries the dominical letter as the first line of
                    // its description.
                    Assert.StartsWith("Dominical Letter D\n", calendar.CalendarItems.Single(n => n.StartTime.Date == new DateTime(2026, 12, 1)).Description);

                    // The next month is January 2027; its grid still shows 27 to 31 December 2026.
                    toolStrip.Items["buttonNextMonth"].PerformClick();
                    // The calendar keeps the picker's day of the month when it moves forward a
                    // month.
                    Assert.Equal(new DateTime(2027, 1, 15), calendar.StartTime.Date);
                    Assert.Contains(calendar.CalendarItems, n => n.StartTime.Date == new DateTime(2026, 12, 31));

                    // Corpus Christi (27 May 2027; the sample holds December alone) has its own epistle and gospel, not those of Pentecost.
                    CalendarItem corpusChristi = new CalendarItem { StartTime = new DateTime(2027, 5, 27, 12, 0, 0) };
                    // GetMethod finds the private method by name. The method fills the description
                    // and readings into the item passed to it, which the next lines read back.
                    window.GetType().GetMethod("ApplyMoveableFeasts", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { corpusChristi });
                    Assert.Equal("Feast of Corpus Christi", corpusChristi.Description);
                    Assert.Equal(new[] { "1Co 11:23-29", "Jn 6:56-59" }, new[] { corpusChristi.EpistleReading, corpusChristi.GospelReading });
                }
            });
        }
    }
}
