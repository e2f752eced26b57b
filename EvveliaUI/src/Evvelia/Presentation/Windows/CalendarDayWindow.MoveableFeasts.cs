/*
 * Fills in the liturgical details of one CalendarItem for the moveable part of the year, writing
 * its class, readings, description, colour and its fast, abstinence, holy-day and feria flags in
 * place. ApplyMoveableFeasts looks up the year's FeastInformation from feastTable and then runs a
 * long, fixed sequence of independent if blocks. Most blocks match the item by comparing month and
 * day with a date derived from the season anchors: Advent, Septuagesima, Ash Wednesday, Easter,
 * Ascension and Pentecost. On a match they call AssignValues with that day's data. Every block
 * writes onto the same item, so when two blocks match one day the later call is the last applied,
 * and the order of blocks is the precedence order. The early range rules read IsFeria and
 * ClassOfDay as the item arrives, and the last steps add Friday abstinence, Sunday holy-day status
 * and a first-of-month prefix on top of everything else.
 */
using System;
using System.Windows.Forms;
using Evvelia.Presentation.Controls;
using WeifenLuo.WinFormsUI.Docking;
using System.Globalization;
using Evvelia.Common.Resources;

namespace Evvelia.Presentation.Windows
{
	public partial class CalendarDayWindow : DockContent
	{
		//parameter as calendar item day
		private void ApplyMoveableFeasts(CalendarItem itemDay)
		{
            // Every anchor date used below comes from this single lookup for the item's own year.
            // Most later blocks compare only Month and Day, so a derived date that rolled into
            // another year would still match the same month and day of this year. Range tests, by
            // contrast, compare whole DateTime values.
            BookViewer.FeastInformation fi = feastTable.GetFeastInformationByYear(itemDay.StartTime.Year);

            //if year is a leap year the date may be 29th may be 24 th
            if (IsLeapYear(itemDay.StartTime.Year) &&
                itemDay.StartTime.Month == 2 &&
                itemDay.StartTime.Day == 24)
            {
                // In a leap year, 24 February is reset to an empty feria: description and both
                // readings cleared, white, IsFeria true and class 4. AssignValues is then called
                // with the same class, colour and empty texts.
                itemDay.Description = String.Empty;
                itemDay.EpistleReading = String.Empty;
                itemDay.GospelReading = String.Empty;
                itemDay.ColorOfDay = LiturgicalColor.White;
                itemDay.IsFeria = true;
                itemDay.ClassOfDay = 4;

                AssignValues(4, "", "", false, false, true, false, false, "", LiturgicalColor.White, itemDay);
            }
            //if year is not leap year, it is the 25th feb
            if (!IsLeapYear(itemDay.StartTime.Year) &&
                itemDay.StartTime.Month == 2 &&
                itemDay.StartTime.Day == 25)
            {
                // The common-year counterpart of the block above. The same reset falls on 25
                // February when IsLeapYear is false, so the cleared day sits one date later than
                // in a leap year.
                itemDay.Description = String.Empty;
                itemDay.EpistleReading = String.Empty;
                itemDay.GospelReading = String.Empty;
                itemDay.ColorOfDay = LiturgicalColor.White;
                itemDay.IsFeria = true;
                itemDay.ClassOfDay = 4;
                AssignValues(4, "", "", false, false, true, false, false, "", LiturgicalColor.White, itemDay);
            }
            //if year is leap the day is 27th
            if (IsLeapYear(itemDay.StartTime.Year) &&
                itemDay.StartTime.Month == 2 &&
                itemDay.StartTime.Day == 27)
            {
                // A second leap/common pair: 27 February in a leap year and, in the next block, 28
                // February in a common year. All four dates are distinct and each pair is split by
                // IsLeapYear, so at most one of these four blocks matches a given day.
                itemDay.Description = String.Empty;
                itemDay.EpistleReading = String.Empty;
                itemDay.GospelReading = String.Empty;
                itemDay.ColorOfDay = LiturgicalColor.White;
                itemDay.IsFeria = true;
                itemDay.ClassOfDay = 4;
                AssignValues(4, "", "", false, false, true, false, false, "", LiturgicalColor.White, itemDay);
            }
            //if year is not a leap, 28th
            if (!IsLeapYear(itemDay.StartTime.Year) &&
                itemDay.StartTime.Month == 2 &&
                itemDay.StartTime.Day == 28)
            {
                // Common-year partner of the 27 February block; same class 4, white, empty texts
                // and the same AssignValues arguments.
                itemDay.Description = String.Empty;
                itemDay.EpistleReading = String.Empty;
                itemDay.GospelReading = String.Empty;
                itemDay.ColorOfDay = LiturgicalColor.White;
                itemDay.ClassOfDay = 4;
                AssignValues(4, "", "", false, false, true, false, false, "", LiturgicalColor.White, itemDay);
            }

            //advent days from 17th to 23rd december
            //therefore highest class is 2
            if (itemDay.IsFeria && itemDay.StartTime.Month == 12 &&
                (itemDay.StartTime.Day >= 17 && itemDay.StartTime.Day <= 23)
                && itemDay.ClassOfDay > 2)
            {
                // The ClassOfDay > 2 test means only ferias with a class number above 2 are
                // changed, so a day already at 1 or 2 keeps both its class and its colour.
                // Example: a class 4 feria on 20 December becomes class 2 and purple, while a
                // class 1 day on 20 December is left as it was.
                itemDay.ClassOfDay = 2;
                itemDay.ColorOfDay = LiturgicalColor.Purple;
            }

            // dec16 is built at midnight, and the test below compares full DateTime values. So 16
            // December counts as inside the window only when StartTime carries no later time of
            // day. The window opens at fi.FirstSundayAdvent.
            DateTime dec16 = new DateTime(itemDay.StartTime.Year, 12, 16);

            if (itemDay.IsFeria &&
                itemDay.StartTime <= dec16 &&
                itemDay.StartTime >= fi.FirstSundayAdvent && itemDay.ClassOfDay > 3)
            {
                // Ferias from the First Sunday of Advent through 16 December get their class
                // capped at 3 and turn purple. 17 to 23 December are handled by the cap of 2 above
                // and lie outside this window, so the two caps never act on the same day. Example:
                // with Advent starting 1 December, a class 4 feria on 10 December becomes class 3.
                itemDay.ClassOfDay = 3;
                itemDay.ColorOfDay = LiturgicalColor.Purple;
            }

            if (itemDay.IsFeria &&
                itemDay.StartTime < fi.EasterSunday &&
                itemDay.StartTime >= fi.AshWednesday && itemDay.ClassOfDay > 3)
            {
                // Ferias from Ash Wednesday up to, but not including, Easter Sunday are capped at
                // class 3. Colour is not touched here; these days get purple from the Septuagesima
                // rule further down.
                itemDay.ClassOfDay = 3;
            }

            // jan13 is an exclusive bound, and so is Septuagesima in the test below. A feria on 13
            // January, or on Septuagesima Sunday itself, is not turned green here.
            DateTime jan13 = new DateTime(itemDay.StartTime.Year, 1, 13);

            if (itemDay.IsFeria &&
                itemDay.StartTime > jan13 &&
                itemDay.StartTime < (fi.Septuagesima)
                )
            {
                // Only the colour changes; the feria's class, readings and flags are left as they
                // came in.
                itemDay.ColorOfDay = LiturgicalColor.Green;
            }
            //after pent before advent
            if (itemDay.IsFeria && itemDay.StartTime > fi.Pentecost && itemDay.StartTime < fi.FirstSundayAdvent)
            {
                // Both ends are excluded, so Pentecost and the First Sunday of Advent keep their
                // own colours. The Pentecost week days get red from their explicit blocks later
                // on.
                itemDay.ColorOfDay = LiturgicalColor.Green;
            }
            //from sept to easter sunday
            //days are purple
            if (itemDay.IsFeria && itemDay.StartTime >= fi.Septuagesima
                && itemDay.StartTime < fi.EasterSunday)
            {
                // Runs after both green rules, but its range starts exactly at Septuagesima, where
                // the January green range stops. The two ranges never share a day, and ferias from
                // Septuagesima to Holy Saturday end up purple.
                itemDay.ColorOfDay = LiturgicalColor.Purple;
            }

            if (itemDay.StartTime.Month == 4 &&
                itemDay.StartTime.Day == 13 &&
                (fi.EasterSunday.Month < 4 ||
                (fi.EasterSunday.Month == 4 &&
                fi.EasterSunday.Day < 13)))
            {
                // 13 April gets these readings only when Easter falls before 13 April that year:
                // either Easter is in March, or it is in April with a day below 13. Example:
                // Easter on 31 March passes the first clause; Easter on 20 April fails both, and
                // the day keeps its readings.
                itemDay.EpistleReading = "Wis 5:1-5";
                itemDay.GospelReading = "Lk 14:26-33";
            }

            if (itemDay.StartTime.Month == 5 &&
                itemDay.StartTime.Day == 3 &&
                (fi.EasterSunday.Month < 5 ||
                (fi.EasterSunday.Month == 5 &&
                fi.EasterSunday.Day < 13)))
            {
                // 3 May takes these readings when Easter's month is before May, or when Easter is
                // in May before the 13th. Only the two readings change; class, colour and
                // description stay as they were.
                itemDay.EpistleReading = "1Pt 1:3-7";
                itemDay.GospelReading = "Jn 15:5-11";
            }

            if (itemDay.StartTime.Month == 5 &&
                itemDay.StartTime.Day == 18 &&
                (fi.EasterSunday.Month < 5 ||
                (fi.EasterSunday.Month == 5 &&
                fi.EasterSunday.Day < 13)))
            {
                itemDay.EpistleReading = "Wis 5:1-5";
                itemDay.GospelReading = "Jn 15:1-7";
            }
            if (itemDay.StartTime.Month == 5 &&
                itemDay.StartTime.Day == 18 &&
                (fi.EasterSunday.Month < 5 ||
                (fi.EasterSunday.Month == 5 &&
                fi.EasterSunday.Day < 13)))
            {
                itemDay.EpistleReading = "1Pt 1:3-7";
                itemDay.GospelReading = "Mt 11:25-30";
            }

            // The four Advent Sundays match by month and day against fi.FirstSundayAdvent and its
            // 7, 14 and 21 day offsets, with no weekday test. Each calls AssignValues with class
            // 1, after the Advent class caps above.
            if (fi.FirstSundayAdvent.Month == itemDay.StartTime.Month &&
                fi.FirstSundayAdvent.Day == itemDay.StartTime.Day)
            {
                AssignValues(1, "Ro 13:11-14", "Lk 21:25-33", false, true, false, false, false, "1st Sunday of Advent", LiturgicalColor.Purple, itemDay);
            }
            // Example: a First Sunday of Advent on 1 December gives 8 December here, then 15
            // December for the third Sunday and 22 December for the fourth.
            var second = fi.FirstSundayAdvent.AddDays(7);
            if (second.Month == itemDay.StartTime.Month &&
                second.Day == itemDay.StartTime.Day)
            {
                AssignValues(1, "Ro 15:4-13", "Mt 11:2-10", false, true, false, false, false, "2nd Sunday of Advent", LiturgicalColor.Purple, itemDay);
            }
            var third = fi.FirstSundayAdvent.AddDays(14);
            if (third.Month == itemDay.StartTime.Month &&
                third.Day == itemDay.StartTime.Day)
            {
                // The third Sunday is the only Advent Sunday passed Rose instead of Purple. The
                // "\n" in the description puts the second name on a line of its own.
                AssignValues(1, "Php 4:4-7", "Jn 1:19-28", false, true, false, false, false, "3rd Sunday of Advent\n(Gaudete Sunday)", LiturgicalColor.Rose, itemDay);
            }
            var fourth = fi.FirstSundayAdvent.AddDays(21);
            if (fourth.Month == itemDay.StartTime.Month &&
                fourth.Day == itemDay.StartTime.Day)
            {
                // With Advent starting between late November and early December, this date falls
                // in mid to late December. It can therefore also fall inside the 17 to 23 December
                // window whose cap ran earlier; this class 1 call comes after that cap.
                AssignValues(1, "1Co 4:1-5", "Lk 3:1-6", false, true, false, false, false, "4th Sunday of Advent\n(Rorate Sunday)", LiturgicalColor.Purple, itemDay);
            }
            // The strict comparisons limit this window to the six days between the third and
            // fourth Sundays, excluding both Sundays. Inside it, the weekday test picks Wednesday.
            // Example: third Sunday on 15 December and fourth on 22 December put the Ember
            // Wednesday on 18 December.
            if (third < itemDay.StartTime && fourth > itemDay.StartTime)
            {


                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Wednesday)
                {
                    // Class 2 matches the cap already applied to 17 to 23 December. An Ember
                    // Wednesday that falls in that span is therefore at the same class the cap
                    // set.
                    AssignValues(2, "Is 7:10-15", "Lk 1:26-38", true, false, true, true, false, "Ember Wednesday", LiturgicalColor.Purple, itemDay);
                }

            }
            // The same window test is repeated for Friday. Example: with the third Sunday on 15
            // December, this gives Ember Friday on 20 December.
            if (third < itemDay.StartTime && fourth > itemDay.StartTime)
            {


                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Friday)
                {
                    AssignValues(2, "Is 11:1-5", "Lk 1:37-47", true, false, true, false, true, "Ember Friday", LiturgicalColor.Purple, itemDay);
                }

            }
            // The Saturday pass of the same window; with the third Sunday on 15 December it lands
            // on 21 December. The three weekday tests exclude each other, so at most one of the
            // three Ember blocks applies to a day.
            if (third < itemDay.StartTime && fourth > itemDay.StartTime)
            {


                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Saturday)
                {
                    AssignValues(2, "2Th 2:1-8", "Lk 3:1-6", true, false, true, false, true, "Ember Saturday", LiturgicalColor.Purple, itemDay);

                }
            }

            // christmasFrom and christmasTo are at midnight and the test is inclusive, covering 26
            // to 31 December. In a year where 25 December is a Sunday, these six days run Monday
            // to Saturday and none gets the octave Sunday values.
            DateTime christmasFrom = new DateTime(itemDay.StartTime.Year, 12, 26);
            DateTime christmasTo = new DateTime(itemDay.StartTime.Year, 12, 31);
            if (itemDay.StartTime >= christmasFrom &&
                itemDay.StartTime <= christmasTo)
            {
                // Example: when 25 December falls on a Saturday, 26 December is the Sunday and
                // receives these class 2 white values.
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "Gal 4:1-7", "Lk 2:33-40", false, true, false, false, true, "Sunday within octave of the\nNativity of our Lord",
                        LiturgicalColor.White, itemDay);
                }
            }

            // These three dates choose where Most Holy Name goes. If 1, 6 or 7 January is a
            // Sunday, it goes to 2 January; otherwise it goes to the Sunday among 1 to 7 January.
            // The two conditions are exact negations, so a year uses one placement, never both.
            var jan1 = new DateTime(itemDay.StartTime.Year, 1, 1);
            var jan6 = new DateTime(itemDay.StartTime.Year, 1, 6);
            var jan7 = new DateTime(itemDay.StartTime.Year, 1, 7);
            if (jan1.DayOfWeek == DayOfWeek.Sunday ||
                jan6.DayOfWeek == DayOfWeek.Sunday ||
                jan7.DayOfWeek == DayOfWeek.Sunday)
            {
                if (itemDay.StartTime.Month == 1 &&
                    itemDay.StartTime.Day == 2)
                {
                    // The 2 January placement applies whatever weekday 2 January is. Example: when
                    // 1 January is a Sunday, this matches Monday 2 January.
                    AssignValues(2, "Ac 4:8-12", "Lk 2:21", false, true, false, false, false, "Most Holy Name of Jesus",
                           LiturgicalColor.White, itemDay);
                }
            }
            // This outer test only narrows the item to the first week of January; the real choice
            // is the weekday condition inside.
            if (itemDay.StartTime.Month == 1 && itemDay.StartTime.Day <= 7)
            {
                // When 1, 6 and 7 January are all weekdays, the one Sunday of 1 to 7 January must
                // fall on the 2nd, 3rd, 4th or 5th. Example: if 1 January is a Wednesday, the
                // feast goes to Sunday 5 January.
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday
                    && (jan1.DayOfWeek != DayOfWeek.Sunday &&
                    jan6.DayOfWeek != DayOfWeek.Sunday
                    && jan7.DayOfWeek != DayOfWeek.Sunday))
                {
                    AssignValues(2, "Ac 4:8-12", "Lk 2:21", false, true, false, false, false, "Most Holy Name of Jesus",
                           LiturgicalColor.White, itemDay);
                }
            }
            if (jan1.DayOfWeek == DayOfWeek.Sunday ||
                jan6.DayOfWeek == DayOfWeek.Sunday ||
                jan7.DayOfWeek == DayOfWeek.Sunday)
            {
                // Years using the 2 January placement still give 5 January the Holy Name readings.
                // This block changes only the two readings; class, description, colour and flags
                // stay as they were.
                if (itemDay.StartTime.Month == 1 &&
                    itemDay.StartTime.Day == 5)
                {
                    itemDay.EpistleReading = "Ac 4:8-12";
                    itemDay.GospelReading = "Lk 2:21";
                }
            }

            // The match below fixes the month at 1 and compares only the day number of the
            // computed date. The inner weekday test then requires the item itself to be a Sunday
            // before AssignValues runs.
            DateTime firstSundayAfterEpiphany = FindSundayFromDate(new DateTime(itemDay.StartTime.Year, 1, 7), 1);

            if (itemDay.StartTime.Month == 1 &&
                itemDay.StartTime.Day == firstSundayAfterEpiphany.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    // Class 3 white values for the First Sunday after Epiphany. The block that
                    // follows matches the same day, so this call can be superseded on that Sunday.
                    AssignValues(3, "Ro 12:1-5", "Lk 2:42-52", false, true, false, false, false, "First Sunday after Epiphany", LiturgicalColor.White, itemDay);
                }
            }

            //before setting values make sure the day is a sunday

            DateTime secondSndDayRangeStart = FindSundayFromDate(new DateTime(itemDay.StartTime.Year, 1, 7), 1);

            // secondSndDayRangeStart is computed with the same arguments as
            // firstSundayAfterEpiphany, so this block matches the same Sunday. It runs second, so
            // The Holy Family is the call applied last on that day.
            if (itemDay.StartTime.Month == 1 &&
                itemDay.StartTime.Day == secondSndDayRangeStart.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "Col 3:12-17", "Lk 2:42-52", false, true, false, false, false, "The Holy Family", LiturgicalColor.White, itemDay);
                }
            }

            // Each later Sunday after Epiphany is the one before it plus seven days. Example: if
            // the Holy Family Sunday is 12 January, the second is 19 January, the third 26
            // January, the fourth 2 February, the fifth 9 February and the sixth 16 February.
            DateTime secondSndDay = secondSndDayRangeStart.AddDays(7);

            if (itemDay.StartTime.Month == 1 &&
                itemDay.StartTime.Day == secondSndDay.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    // The Sundays from the second onward pass Green, unlike the white First Sunday
                    // and Holy Family before them.
                    AssignValues(2, "Ro 12:6-16", "Jn 2:1-11", false, true, false, false, false, "Second Sunday after Epiphany", LiturgicalColor.Green, itemDay);
                }
            }

            DateTime thirdSndDay = secondSndDay.AddDays(7);

            // From the third Sunday onward, the test compares the computed month as well, because
            // these dates can run into February, as the 2 February fourth Sunday in the example
            // above shows.
            if (itemDay.StartTime.Month == thirdSndDay.Month && itemDay.StartTime.Day == thirdSndDay.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    // The third Sunday's readings reappear on the fifth-from-last Sunday after
                    // Pentecost near the end of the method.
                    AssignValues(2, "Ro 12:16-21", "Mt 8:1-13", false, true, false, false, false, "Third Sunday after Epiphany",
                        LiturgicalColor.Green, itemDay);
                }
            }

            DateTime fourthSndDay = thirdSndDay.AddDays(7);

            if (itemDay.StartTime.Month == fourthSndDay.Month && itemDay.StartTime.Day == fourthSndDay.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    // The same readings are reused for the fourth-from-last Sunday after Pentecost
                    // further down.
                    AssignValues(2, "Ro 13:8-10", "Mt 8:23-27", false, true, false, false, false, "Fourth Sunday after Epiphany",
                        LiturgicalColor.Green, itemDay);
                }

            }

            DateTime fifthSndDay = fourthSndDay.AddDays(7);

            // This chain has no upper bound tied to Septuagesima. If a computed Sunday coincides
            // with fi.Septuagesima, the Septuagesima block below runs later, and its call is the
            // last applied to that day.
            if (itemDay.StartTime.Month == fifthSndDay.Month && itemDay.StartTime.Day == fifthSndDay.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    // Col 3:12-17 is also the Holy Family epistle above; the same pair of readings
                    // is used again for the third-from-last Sunday after Pentecost.
                    AssignValues(2, "Col 3:12-17", "Mt 13:24-30", false, true, false, false, false, "Fifth Sunday after Epiphany",
                        LiturgicalColor.Green, itemDay);
                }
            }


            DateTime sixthSndDay = fifthSndDay.AddDays(7);

            if (itemDay.StartTime.Month == sixthSndDay.Month && itemDay.StartTime.Day == sixthSndDay.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    // The sixth Sunday is the Holy Family Sunday plus 35 days and is always tested
                    // last in the Epiphany chain. It comes before the pre-Lent Sundays, so those
                    // win on any shared date.
                    AssignValues(2, "1Th 3:12-17", "Mt 13:31-35", false, true, false, false, false, "Sixth Sunday after Epiphany",
                        LiturgicalColor.Green, itemDay);
                }
            }

            //if easter is not in march pre septuagesima need to follow second table
            if (fi.Septuagesima.Month == itemDay.StartTime.Month &&
                fi.Septuagesima.Day == itemDay.StartTime.Day)
            {
                // Septuagesima is matched by month and day against fi.Septuagesima, and also
                // requires the item to be a Sunday. These Sundays pass Purple, in line with the
                // Septuagesima-to-Easter colour rule above.
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "1Co 9:24-27;10:1-5", "Mt 20:1-16", false, true, false, false, false, "Septuagesima Sunday", LiturgicalColor.Purple, itemDay);

                }
            }
            // Sexagesima and Quinquagesima are Septuagesima plus 7 and plus 14 days. Example:
            // Septuagesima on 28 January gives Sexagesima on 4 February and Quinquagesima on 11
            // February.
            var sexagessimaSnd = fi.Septuagesima.AddDays(7);
            if (sexagessimaSnd.Month == itemDay.StartTime.Month &&
                sexagessimaSnd.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "2Co 11:19-33;12:1-9", "Lk 8:4-15", false, true, false, false, false, "Sexagesima Sunday",
                        LiturgicalColor.Purple, itemDay);
                }
            }
            var quiquagesimaSnd = fi.Septuagesima.AddDays(14);
            if (quiquagesimaSnd.Month == itemDay.StartTime.Month &&
                quiquagesimaSnd.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "1Co 13:1-13", "Lk 18:31-43", false, true, false, false, false, "Quinquagesima Sunday",
                        LiturgicalColor.Purple, itemDay);
                }
            }

            // Ash Wednesday matches by month and day only, with no weekday test, and gets class 1.
            // The Lent-wide fast rule after Holy Week starts at fi.AshWednesday, so it also marks
            // this day as a fast day.
            if (fi.AshWednesday.Month == itemDay.StartTime.Month &&
                fi.AshWednesday.Day == itemDay.StartTime.Day)
            {
                AssignValues(1, "Joe 2:12-19", "Mt 6:16-21", true, false, true, false, true, "Ash Wednesday", LiturgicalColor.Purple, itemDay);
                //ash wednesday
            }
            //after ash wednesday
            var thursdayAfterAshWednesday = fi.AshWednesday.AddDays(1);
            // The three days after Ash Wednesday are offsets 1, 2 and 3. Each block also requires
            // the matching weekday, so its values apply only when the offset lands on that
            // weekday. Example: Ash Wednesday on 14 February gives 15, 16 and 17 February.
            if (thursdayAfterAshWednesday.Month == itemDay.StartTime.Month &&
                thursdayAfterAshWednesday.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Thursday)
                {
                    AssignValues(3, "Is 38:1-6", "Mt 8:5-13", true, false, false, true,
                        false, "Thursday after Ash Wednesday", LiturgicalColor.Purple, itemDay);
                }
            }
            var fridayAfterAshWednesday = fi.AshWednesday.AddDays(2);
            if (fridayAfterAshWednesday.Month == itemDay.StartTime.Month &&
                fridayAfterAshWednesday.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Friday)
                {
                    // The Friday after Ash Wednesday takes class 3 like the Thursday and Saturday
                    // around it. Its Gospel reading spans two chapters, written with a semicolon.
                    AssignValues(3, "Is 58:1-9", "Mt 5:43-48;6:1-4", true, false, false, false, true,
                        "Friday after Ash Wednesday", LiturgicalColor.Purple, itemDay);
                }
            }
            var saturdayAfterAshWednesday = fi.AshWednesday.AddDays(3);
            if (saturdayAfterAshWednesday.Month == itemDay.StartTime.Month &&
                saturdayAfterAshWednesday.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Saturday)
                {
                    AssignValues(3, "Is 58:9-14", "Mk 6:47-56", true, false, false, true, false, "Saturday after Ash Wednesday",
                        LiturgicalColor.Purple, itemDay);
                }
            }

            // Each Sunday of Lent comes from FindSundayFromDate(fi.AshWednesday, n), with n from 1
            // to 5. The weekdays of each week are chained from that week's Sunday one day at a
            // time, and each is guarded by its own DayOfWeek test.
            DateTime firstSundayOfLent = FindSundayFromDate(fi.AshWednesday, 1);

            if (firstSundayOfLent.Month == itemDay.StartTime.Month &&
                firstSundayOfLent.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    // The Sundays of Lent pass false as their second flag, whereas the Advent,
                    // Epiphany and post-Pentecost Sundays pass true.
                    AssignValues(1, "2Co 6:1-10", "Mt 4:1-11", false, false, false, false, false, "First Sunday of Lent",
                        LiturgicalColor.Purple, itemDay);
                }
            }

            var mondayInLentweek1 = firstSundayOfLent.AddDays(1);
            // Monday and Tuesday of week one take class 3, while the Ember days later in the same
            // week take class 2.
            if (mondayInLentweek1.Month == itemDay.StartTime.Month &&
                mondayInLentweek1.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Monday)
                {
                    AssignValues(3, "Ez 34:11-16", "Mt 25:31-46", true, false, false, true, false, "Monday after Ash Wednesday", LiturgicalColor.Purple, itemDay);
                }
            }

            var tuesdayInLentweek1 = mondayInLentweek1.AddDays(1);
            if (tuesdayInLentweek1.Month == itemDay.StartTime.Month &&
                tuesdayInLentweek1.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Tuesday)
                {
                    AssignValues(3, "Is 55:6-11", "Mt 21:10-17", true, false, false, true, false, "Tuesday after Ash Wednesday", LiturgicalColor.Purple, itemDay);
                }
            }

            // Week one's Wednesday is the Sunday plus 3, and the following days chain from it:
            // Thursday is Wednesday plus 1, Friday plus 2, Saturday Friday plus 1. Example: a
            // first Sunday of Lent on 18 February gives 19, 20, 21, 22, 23 and 24 February for
            // Monday to Saturday.
            var wednesdayInLentweek1 = firstSundayOfLent.AddDays(3);
            if (wednesdayInLentweek1.Month == itemDay.StartTime.Month &&
                wednesdayInLentweek1.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Wednesday)
                {
                    AssignValues(2, "1Ki 19:3-8", "Mt 12:38-50", true, false, true, true, false, "Ember Wednesday", LiturgicalColor.Purple, itemDay);
                }
            }

            var thursdayInLentweek1 = wednesdayInLentweek1.AddDays(1);
            if (thursdayInLentweek1.Month == itemDay.StartTime.Month &&
                thursdayInLentweek1.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Thursday)
                {
                    // The Thursday between the Ember Wednesday and Ember Friday is given class 2,
                    // the same as the Ember days, rather than the class 3 used on the other Lenten
                    // weekdays.
                    AssignValues(2, "Ez 18:1-9", "Mt 15:21-28", true, false, false,
                        true, false, "Thursday of the First Week in Lent", LiturgicalColor.Purple, itemDay);
                }
            }

            var fridayInLentweek1 = wednesdayInLentweek1.AddDays(2);
            if (fridayInLentweek1.Month == itemDay.StartTime.Month &&
                fridayInLentweek1.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Friday)
                {
                    AssignValues(2, "Ez 18:20-28", "Jn 5:1-15", true, false, true,
                        false, true, "Ember Friday", LiturgicalColor.Purple, itemDay);
                }
            }

            var saturdayInLentweek1 = fridayInLentweek1.AddDays(1);
            if (saturdayInLentweek1.Month == itemDay.StartTime.Month &&
                saturdayInLentweek1.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Saturday)
                {
                    // Ember Saturday repeats the Gospel later passed for the Second Sunday of
                    // Lent.
                    AssignValues(2, "1Th 5:14-23", "Mt 17:1-9", true, false, true, true, false, "Ember Saturday", LiturgicalColor.Purple, itemDay);
                }
            }
            //end of lent week one

            //lent week two
            DateTime sundayInLentweek2 = FindSundayFromDate(fi.AshWednesday, 2);

            // Week two starts from a fresh FindSundayFromDate call with n = 2 instead of adding 7
            // to the first Sunday. Weeks three to five do the same with 3, 4 and 5.
            if (sundayInLentweek2.Month == itemDay.StartTime.Month &&
                sundayInLentweek2.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(1, "1Th 4:1-7", "Mt 17:1-9", false, false, false, false, false, "Second Sunday of Lent",
                        LiturgicalColor.Purple, itemDay);
                }
            }
            //monday of lent
            var mondayInLentweek2 = sundayInLentweek2.AddDays(1);
            // Weekdays Monday to Saturday of week two are the Sunday plus 1 to 6, each step built
            // from the previous day. All six take class 3 and purple.
            if (mondayInLentweek2.Month == itemDay.StartTime.Month &&
                mondayInLentweek2.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Monday)
                {
                    AssignValues(3, "Dan 9:15-19", "Jn 8:21-29", true, false, false, true,
                        false, "Monday of Second Week of Lent", LiturgicalColor.Purple, itemDay);
                }
            }

            var tuesdayInLentweek2 = mondayInLentweek2.AddDays(1);
            if (tuesdayInLentweek2.Month == itemDay.StartTime.Month &&
                tuesdayInLentweek2.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Tuesday)
                {
                    AssignValues(3, "1Ki 17:8-16", "Mt 23:1-12", true, false, false,
                        true, false, "Tuesday of Second Week of Lent", LiturgicalColor.Purple, itemDay);
                }
            }

            var wednesdayInLntweek2 = tuesdayInLentweek2.AddDays(1);
            if (wednesdayInLntweek2.Month == itemDay.StartTime.Month &&
                wednesdayInLntweek2.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Wednesday)
                {
                    // The epistle reference carries a semicolon inside the string; it is passed
                    // through as a single reading text.
                    AssignValues(3, "Es 13:8-11;15-17", "Mt 20:17-28", true, false, false,
                        true, false, "Wednesday of Second Week of Lent", LiturgicalColor.Purple, itemDay);
                }
            }

            var thursdayInLentweek2 = wednesdayInLntweek2.AddDays(1);
            if (thursdayInLentweek2.Month == itemDay.StartTime.Month &&
                thursdayInLentweek2.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Thursday)
                {
                    AssignValues(3, "Jr 17:5-10", "Lk 16:19-31", true, false,
                        false, true, false, "Thursday of Second Week of Lent", LiturgicalColor.Purple, itemDay);
                }
            }

            var fridayInLentweek2 = thursdayInLentweek2.AddDays(1);
            if (fridayInLentweek2.Month == itemDay.StartTime.Month &&
                  fridayInLentweek2.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Friday)
                {
                    AssignValues(3, "Gen 37:6-22", "Mt 21:33-46", true, false, false,
                        false, true, "Friday of Second Week of Lent", LiturgicalColor.Purple, itemDay);
                }
            }

            var saturdayInLentweek2 = fridayInLentweek2.AddDays(1);
            if (saturdayInLentweek2.Month == itemDay.StartTime.Month &&
                saturdayInLentweek2.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Saturday)
                {
                    AssignValues(3, "Gen 27:6-40", "Lk 15:11-32", true, false,
                        false, true, false, "Saturday of Second Week of Lent", LiturgicalColor.Purple, itemDay);
                }
            }
            //end lent week 2

            //start lent week 3
            var sundayInLentWeek3 = FindSundayFromDate(fi.AshWednesday, 3);
            // Week three follows the same pattern: a class 1 Sunday from FindSundayFromDate, then
            // six class 3 purple weekdays, each chained by one day and guarded by its weekday.
            if (sundayInLentWeek3.Month == itemDay.StartTime.Month &&
                sundayInLentWeek3.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(1, "Eph 5:1-9", "Lk 11:14-28", false,
                        false, false, false, false, "Third Sunday of Lent",
                        LiturgicalColor.Purple, itemDay);
                }
            }
            //monday of 3rd week of lent
            var mondaylentweek3 = sundayInLentWeek3.AddDays(1);
            if (mondaylentweek3.Month == itemDay.StartTime.Month &&
                mondaylentweek3.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Monday)
                {
                    AssignValues(3, "2Ki 5:1-15", "Lk 4:23-30", true, false, false,
                        true, false, "Monday of Third Week of Lent", LiturgicalColor.Purple, itemDay);
                }
            }

            var tuesdaylentweek3 = mondaylentweek3.AddDays(1);
            if (tuesdaylentweek3.Month == itemDay.StartTime.Month &&
                tuesdaylentweek3.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Tuesday)
                {
                    AssignValues(3, "2Ki 4:1-7", "Mt 18:15-22", true, false, false,
                        true, false, "Tuesday of Third Week of Lent", LiturgicalColor.Purple, itemDay);
                }
            }

            var wednesdayInLentweek3 = tuesdaylentweek3.AddDays(1);
            if (wednesdayInLentweek3.Month == itemDay.StartTime.Month &&
                wednesdayInLentweek3.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Wednesday)
                {
                    AssignValues(3, "Ex 20:12-24", "Mt 15:1-20", true, false,
                        false, true, false, "Wednesday of Third Week of Lent", LiturgicalColor.Purple, itemDay);
                }
            }

            var thursdayInLentweek3 = wednesdayInLentweek3.AddDays(1);
            if (thursdayInLentweek3.Month == itemDay.StartTime.Month &&
                thursdayInLentweek3.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Thursday)
                {
                    AssignValues(3, "Jr 7:1-7", "Lk 4:38-44", true, false,
                        false, true, false, "Thursday of Third Week of Lent", LiturgicalColor.Purple, itemDay);
                }
            }

            var fridayInLentweek3 = thursdayInLentweek3.AddDays(1);
            if (fridayInLentweek3.Month == itemDay.StartTime.Month &&
                fridayInLentweek3.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Friday)
                {
                    AssignValues(3, "Num 20:1-3;6-13", "Jn 4:5-42", true, false,
                        false, false, true, "Friday of Third Week of Lent", LiturgicalColor.Purple, itemDay);
                }
            }

            var saturdayInLentweek3 = fridayInLentweek3.AddDays(1);
            if (saturdayInLentweek3.Month == itemDay.StartTime.Month &&
                saturdayInLentweek3.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Saturday)
                {
                    // The longest reference string here, with comma-separated verse ranges, is
                    // still passed as a single epistle text.
                    AssignValues(3, "Dan 13:1-9,15-17,19-30,33-62", "Jn 8:1-11", true,
                        false, false, true, false, "Saturday of Third Week of Lent", LiturgicalColor.Purple, itemDay);
                }
            }
            //end lent week 3

            //lent week 4 start
            var lentWeek4Sunday = FindSundayFromDate(fi.AshWednesday, 4);

            // The Fourth Sunday of Lent is the only Lenten Sunday passed Rose. Like the third
            // Sunday of Advent, its description is split over two lines with "\n".
            if (lentWeek4Sunday.Month == itemDay.StartTime.Month &&
                lentWeek4Sunday.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(1, "Ga 4:22-31", "Jn 6:1-15", false, false,
                        false, false, false, "Fourth Sunday of Lent\nLaetare Sunday", LiturgicalColor.Rose, itemDay);
                }
            }

            // The week four weekdays wk4mon to wk4sat are each the previous one plus a day, so an
            // error in lentWeek4Sunday shifts the whole week together.
            var wk4mon = lentWeek4Sunday.AddDays(1);
            if (wk4mon.Month == itemDay.StartTime.Month &&
                wk4mon.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Monday)
                {
                    AssignValues(3, "1Ki 3:16-28", "Jn 2:13-25", true, false,
                        false, true, false, "Monday of Fourth Week of Lent", LiturgicalColor.Purple, itemDay);
                }
            }

            var wk4tue = wk4mon.AddDays(1);
            if (wk4tue.Month == itemDay.StartTime.Month &&
                wk4tue.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Tuesday)
                {
                    AssignValues(3, "Ex 32:7-14", "Jn 7:14-31", true, false,
                        false, true, false, "Tuesday of Fourth Week of Lent", LiturgicalColor.Purple, itemDay);
                }
            }

            var wk4wed = wk4tue.AddDays(1);
            if (wk4wed.Month == itemDay.StartTime.Month &&
                wk4wed.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Wednesday)
                {
                    AssignValues(3, "Is 1:16-19", "Jn 9:1-38", true, false, false,
                        true, false, "Wednesday of Fourth Week of Lent", LiturgicalColor.Purple, itemDay);
                }
            }
            var wk4thur = wk4wed.AddDays(1);
            if (wk4thur.Month == itemDay.StartTime.Month &&
               wk4thur.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Thursday)
                {
                    AssignValues(3, "2Ki 4:25-38", "Lk 7:11-16", true, false, false,
                        true, false, "Thursday of Fourth Week of Lent", LiturgicalColor.Purple, itemDay);
                }
            }


            var wk4fri = wk4thur.AddDays(1);
            if (wk4fri.Month == itemDay.StartTime.Month &&
               wk4fri.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Friday)
                {
                    AssignValues(3, "1Ki 17:17-24", "Jn 11:1-45", true, false, false,
                        true, false, "Friday of Fourth Week of Lent", LiturgicalColor.Purple, itemDay);
                }
            }

            var wk4sat = wk4fri.AddDays(1);
            if (wk4sat.Month == itemDay.StartTime.Month &&
                wk4sat.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Saturday)
                {
                    AssignValues(3, "Is 49:8-15", "Jn 8:12-20", true, false, false,
                        true, false, "Saturday of Fourth Week of Lent", LiturgicalColor.Purple, itemDay);
                }
            }

            //end week4

            //week 5

            var wk5sun = FindSundayFromDate(fi.AshWednesday, 5);
            // Week five, the Passion week, starts from FindSundayFromDate(fi.AshWednesday, 5). Its
            // six weekdays keep the class 3 purple pattern of the earlier weeks.
            if (wk5sun.Month == itemDay.StartTime.Month &&
                wk5sun.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(1, "Heb 9:11-15", "Jn 8:46-59", false, false, false,
                        false, false, "Passion Sunday", LiturgicalColor.Purple, itemDay);
                }
            }

            DateTime wk5mon = wk5sun.AddDays(1);
            if (wk5mon.Month == itemDay.StartTime.Month
                && wk5mon.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Monday)
                {
                    AssignValues(3, "Jon 3:1-10", "Jn 7:32-39", true, false, false, true, false, "Monday in Passion Week", LiturgicalColor.Purple, itemDay);
                }
            }

            DateTime wk5tue = wk5mon.AddDays(1);
            if (wk5tue.Month == itemDay.StartTime.Month
                && wk5tue.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Tuesday)
                {
                    AssignValues(3, "Dn 14:27-42", "Jn 7:1-13", true, false, false,
                        true, false, "Tuesday in Passion Week", LiturgicalColor.Purple, itemDay);
                }
            }

            DateTime wk5wed = wk5tue.AddDays(1);
            if (wk5wed.Month == itemDay.StartTime.Month && wk5wed.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Wednesday)
                {
                    AssignValues(3, "Lv 19:1,2,11-19", "Jn 10:22-38", true, false, false,
                        true, false, "Wednesday in Passion Week", LiturgicalColor.Purple, itemDay);
                }
            }

            DateTime wk5thur = wk5wed.AddDays(1);
            if (wk5thur.Month == itemDay.StartTime.Month &&
                wk5thur.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Thursday)
                {
                    AssignValues(3, "Dn 3:25,34-45", "Lk 7:36-50", true, false, false,
                        true, false, "Thursday in Passion Week", LiturgicalColor.Purple, itemDay);
                }
            }

            DateTime wk5fri = wk5thur.AddDays(1);
            if (wk5fri.Month == itemDay.StartTime.Month && wk5fri.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Friday)
                {
                    AssignValues(3, "Jr 17:13-18", "Jn 11:47-54", true, false, false,
                        true, false, "Friday in Passion Week", LiturgicalColor.Purple, itemDay);
                }
            }

            DateTime wk5sat = wk5fri.AddDays(1);
            if (wk5sat.Month == itemDay.StartTime.Month && wk5sat.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Saturday)
                {
                    AssignValues(3, "Jr 18:18-23", "Jn 12:10-36", true, false, false, true, false, "Saturday in Passion Week", LiturgicalColor.Purple, itemDay);
                }
            }
            //end week5
            //start holyweek

            DateTime palmWeekSun = wk5sat.AddDays(1);
            // Palm Sunday is the Passion-week Saturday plus one day. Holy Week therefore chains
            // from week five rather than from a new Sunday lookup. Example: Saturday in Passion
            // Week on 23 March gives Palm Sunday on 24 March and Good Friday on 29 March.
            if (palmWeekSun.Month == itemDay.StartTime.Month && palmWeekSun.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    // Every day of Holy Week gets class 1, and each day passes its own colour:
                    // Crimson here, Purple Monday to Wednesday, Violet, Black and DullGold for the
                    // last three days.
                    AssignValues(1, "Php 2:5-11", "Mt 26:36-75;27:1-60", false, false, false,
                        false, false, "Palm Sunday", LiturgicalColor.Crimson, itemDay);
                }
            }
            var monHolyWeek = palmWeekSun.AddDays(1);
            if (monHolyWeek.Month == itemDay.StartTime.Month && monHolyWeek.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Monday)
                {
                    AssignValues(1, "Is 50:5-10", "Jn 12:1-9", true, false, true, true,
                        false, "Monday in Holy Week", LiturgicalColor.Purple, itemDay);
                }
            }

            var tuesHolyWeek = monHolyWeek.AddDays(1);
            if (tuesHolyWeek.Month == itemDay.StartTime.Month && tuesHolyWeek.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Tuesday)
                {
                    AssignValues(1, "Jr 11:18-20", "Mk 14:32-72;15:1-46", true, false, true,
                        true, false, "Tuesday in Holy Week", LiturgicalColor.Purple, itemDay);
                }
            }

            var wedHolyWeek = tuesHolyWeek.AddDays(1);
            if (wedHolyWeek.Month == itemDay.StartTime.Month && wedHolyWeek.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Wednesday)
                {
                    AssignValues(1, "Is 53:1-12", "Lk 22:39-71;23:1-53", true, false, true,
                        true, false, "Wednesday in Holy Week", LiturgicalColor.Purple, itemDay);
                }
            }

            var thursHolyWeek = wedHolyWeek.AddDays(1);
            if (thursHolyWeek.Month == itemDay.StartTime.Month &&
                thursHolyWeek.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Thursday)
                {
                    // Holy Thursday is passed Violet, unlike the Purple used for Monday to
                    // Wednesday of this week.
                    AssignValues(1, "1Co 11:20-32", "Jn 13:1-15", true, false, true, true, false, "Holy Thursday", LiturgicalColor.Violet, itemDay);
                }
            }

            var friHolyWeek = thursHolyWeek.AddDays(1);
            if (friHolyWeek.Month == itemDay.StartTime.Month && friHolyWeek.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Friday)
                {
                    // Good Friday passes an empty epistle string, so only a Gospel reading is
                    // supplied for the day.
                    AssignValues(1, "", "Jn 18:1-40;19:1-42", true, false, true, true, false, "Good Friday", LiturgicalColor.Black, itemDay);
                }
            }

            var satHolyweek = friHolyWeek.AddDays(1);
            if (satHolyweek.Month == itemDay.StartTime.Month && satHolyweek.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Saturday)
                {
                    // Holy Saturday is the last day before fi.EasterSunday, so it is still inside
                    // the Lent fast range that follows.
                    AssignValues(1, "Col 3:1-4", "Mt 28:1-7", true, false, true, false, true, "Holy Saturday", LiturgicalColor.DullGold, itemDay);
                }
            }
            //end holy week

            //lent days are days of fast
            if (itemDay.StartTime >= fi.AshWednesday && itemDay.StartTime < fi.EasterSunday)
            {
                //day of abstinence
                if (itemDay.StartTime.DayOfWeek != DayOfWeek.Sunday)
                {
                    // Every non-Sunday from Ash Wednesday through Holy Saturday becomes a fast
                    // day, and partial abstinence is set as the opposite of full abstinence. A day
                    // already marked with full abstinence is therefore not marked partial as well.
                    // This runs after the Lent blocks, so it sees the abstinence they left, and
                    // before the Friday rule at the end, which resets both abstinence flags again.
                    if (itemDay.IsDayOfAbstinence)
                    {
                        itemDay.IsDayOfPartAbstinence = false;
                    }
                    else
                    {
                        itemDay.IsDayOfPartAbstinence = true;
                    }
                    // The Sunday test above leaves the Sundays of Lent out entirely: neither their
                    // fast flag nor their abstinence flags are touched here.
                    itemDay.IsDayOfFast = true;
                }
            }

            //two days before ash wednesday
            //assign color purple
            if (itemDay.IsFeria)
            {
                if (itemDay.StartTime >= fi.AshWednesday.AddDays(-2)
                        && itemDay.StartTime < fi.AshWednesday
                    )
                {
                    // AddDays(-2) is inclusive and Ash Wednesday exclusive, so this covers exactly
                    // the two days before it. Example: Ash Wednesday on 14 February colours ferias
                    // on 12 and 13 February.
                    itemDay.ColorOfDay = LiturgicalColor.Purple;
                }
            }

            //Easter week
            //easter sunday
            if (fi.EasterSunday.Month == itemDay.StartTime.Month &&
                    fi.EasterSunday.Day == itemDay.StartTime.Day)
            {
                // Easter Sunday sets its fields directly instead of calling AssignValues. It
                // clears IsDayOfFast and IsFeria and marks a holy day. The fast rule above stops
                // at < fi.EasterSunday, so it never reaches this day anyway.
                itemDay.ClassOfDay = 1;
                itemDay.EpistleReading = "1Co 5:7-8";
                itemDay.GospelReading = "Mk 16:1-7";
                itemDay.IsDayOfFast = false;
                itemDay.IsHolyDay = true;
                itemDay.IsFeria = false;
                itemDay.Description = "Easter Sunday";
                itemDay.ColorOfDay = LiturgicalColor.White;
            }

            // The days of Easter week are Easter plus 1 to 6, chained one day at a time. Each also
            // requires the matching weekday, and all six pass class 1, white and all five flags
            // false.
            var eastersunmon = fi.EasterSunday.AddDays(1);
            if (eastersunmon.Month == itemDay.StartTime.Month &&
                   eastersunmon.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Monday)
                {
                    AssignValues(1, "Ac 10:37-43", "Lk 24:13-35", false, false, false,
                        false, false, "Easter Monday", LiturgicalColor.White, itemDay);
                }
            }

            var eastersuntue = eastersunmon.AddDays(1);
            if (eastersuntue.Month == itemDay.StartTime.Month &&
                eastersuntue.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Tuesday)
                {
                    AssignValues(1, "Ac 13:16,26-33", "Lk 24:36-47", false, false, false,
                        false, false, "Easter Tuesday", LiturgicalColor.White, itemDay);
                }
            }
            var eastersunwed = eastersuntue.AddDays(1);
            if (eastersunwed.Month == itemDay.StartTime.Month &&
                   eastersunwed.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Wednesday)
                {
                    AssignValues(1, "Ac 3:13-15,17-19", "Jn 21:1-14", false, false, false,
                        false, false, "Easter Wednesday", LiturgicalColor.White, itemDay);
                }
            }

            var eastersunthur = eastersunwed.AddDays(1);
            if (eastersunthur.Month == itemDay.StartTime.Month &&
                eastersunthur.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Thursday)
                {
                    AssignValues(1, "Ac 8:26-40", "Jn 20:11-18", false, false,
                        false, false, false, "Easter Thursday", LiturgicalColor.White, itemDay);
                }
            }

            var eastersunfri = eastersunthur.AddDays(1);
            if (eastersunfri.Month == itemDay.StartTime.Month &&
                eastersunfri.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Friday)
                {
                    AssignValues(1, "1Pt 3:18-22", "Mt 28:16-20", false, false, false,
                        false, false, "Easter Friday", LiturgicalColor.White, itemDay);
                }
            }

            var eastersunsat = eastersunfri.AddDays(1);
            if (eastersunsat.Month == itemDay.StartTime.Month &&
                eastersunsat.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Saturday)
                {
                    AssignValues(1, "1Pt 2:1-10", "Jn 20:1-9", false, false, false,
                        false, false, "Saturday in Easter Week", LiturgicalColor.White, itemDay);
                }
            }

            //begin second sunday--low sunday
            DateTime sndsunday = fi.EasterSunday.AddDays(7);
            // The Sundays after Easter step by seven from Easter: Low Sunday at plus 7, then plus
            // 14, 21, 28 and 35. Example: Easter on 31 March gives 7, 14, 21 and 28 April and 5
            // May.
            if (sndsunday.Month == itemDay.StartTime.Month &&
                    sndsunday.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    // Low Sunday is the only Sunday of this chain passed class 1; the four that
                    // follow pass class 2.
                    AssignValues(1, "1Jn 5:4-10", "Jn 20:19-31", false, true, false, false, false, "Low Sunday\nThe Octave Day of Easter", LiturgicalColor.White, itemDay);
                }
            }

            var trdsunday = sndsunday.AddDays(7);
            if (trdsunday.Month == itemDay.StartTime.Month && trdsunday.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "1Pt 2:21-25", "Jn 10:11-16", false, true, false, false, false, "Good Sheppard Sunday", LiturgicalColor.White, itemDay);
                }
            }
            var fthsunday = trdsunday.AddDays(7);
            if (fthsunday.Month == itemDay.StartTime.Month && fthsunday.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "1Pt 2:11-19", "Jn 16:16-22", false, true, false, false, false, "Third Sunday after Easter", LiturgicalColor.White, itemDay);
                }
            }
            var fiftsunday = fthsunday.AddDays(7);
            if (fiftsunday.Month == itemDay.StartTime.Month && fiftsunday.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "Jas 1:17-21", "Jn 16:5-14", false, true, false, false, false, "Fourth Sunday after Easter", LiturgicalColor.White, itemDay);
                }
            }
            var sixsunday = fiftsunday.AddDays(7);
            if (sixsunday.Month == itemDay.StartTime.Month && sixsunday.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "Jas 1:22-27", "Jn 16:23-30", false, true, false, false, false, "Fifth Sunday after Easter", LiturgicalColor.White, itemDay);
                }
            }
            //end easter octave

            //days before ascension day-rogation days
            var rogationMonday = fi.Ascension.AddDays(-3);
            // The Rogation days are fi.Ascension minus 3, 2 and 1 days, each checked against its
            // weekday. Example: Ascension on Thursday 9 May gives 6, 7 and 8 May.
            if (rogationMonday.Month == itemDay.StartTime.Month && rogationMonday.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Monday)
                {
                    AssignValues(2, "Jas 5:16-20", "Lk 11:5-13", false, false, false, false, false, "Monday of the Rogation Days", LiturgicalColor.White, itemDay);
                }
            }
            var rogationTuesday = fi.Ascension.AddDays(-2);
            if (rogationTuesday.Month == itemDay.StartTime.Month && rogationTuesday.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Tuesday)
                {
                    // Rogation Tuesday repeats Monday's readings exactly; only the description
                    // differs.
                    AssignValues(2, "Jas 5:16-20", "Lk 11:5-13", false, false, false, false, false, "Tuesday of the Rogation Days", LiturgicalColor.White, itemDay);
                }
            }
            var rogationWednesday = fi.Ascension.AddDays(-1);
            if (rogationWednesday.Month == itemDay.StartTime.Month && rogationWednesday.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Wednesday)
                {
                    // The Wednesday carries two titles in one description, split by "\n", and has
                    // its own readings.
                    AssignValues(2, "Eph 4:7-13", "Jn 17:1-11", false, false, false, false, false, "Vigil of the Ascension\nWednesday of the Rogation Days", LiturgicalColor.White, itemDay);
                }
            }
            //ascension thursday
            if (fi.Ascension.Month == itemDay.StartTime.Month
                && fi.Ascension.Day == itemDay.StartTime.Day)
            {
                // Like Easter Sunday, Ascension is written field by field with no weekday test:
                // class 1, white, holy day, not a feria, not a fast day.
                itemDay.ClassOfDay = 1;
                itemDay.EpistleReading = "Ac 1:1-11";
                itemDay.GospelReading = "Mk 16:14-20";
                itemDay.IsDayOfFast = false;
                itemDay.IsHolyDay = true;
                itemDay.IsFeria = false;
                itemDay.Description = "Ascension of our Lord";
                itemDay.ColorOfDay = LiturgicalColor.White;
            }

            // The Sunday after Ascension comes from FindSundayFromDate(fi.Ascension, 1) and is
            // applied only when the item is a Sunday.
            var sAftAscThur = FindSundayFromDate(fi.Ascension, 1);
            if (sAftAscThur.Month == itemDay.StartTime.Month &&
                sAftAscThur.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "1Pt 4:7-11", "Jn 15:26,27;16:1-4", false, true, false,
                        false, false, "Sunday after Ascension", LiturgicalColor.White, itemDay);
                }
            }

            //day before pentecost
            var penEve = fi.Pentecost.AddDays(-1);
            // The Vigil is Pentecost minus one day and must be a Saturday. It is the only block
            // here passed BlueViolet.
            if (penEve.Month == itemDay.StartTime.Month &&
                penEve.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Saturday)
                {
                    AssignValues(1, "Ac 19:1-8", "Jn 14:15-21", true, false, false, true, false, "Vigil of Pentecost", LiturgicalColor.BlueViolet, itemDay);
                }
            }

            if (fi.Pentecost.Month == itemDay.StartTime.Month &&
                fi.Pentecost.Day == itemDay.StartTime.Day)
            {
                // Pentecost is set field by field like Easter and Ascension, but in red. The "\n"
                // puts its second name on its own line.
                itemDay.ClassOfDay = 1;
                itemDay.EpistleReading = "Ac 2:1-11";
                itemDay.GospelReading = "Jn 14:23-31";
                itemDay.IsDayOfFast = false;
                itemDay.IsHolyDay = true;
                itemDay.IsFeria = false;
                itemDay.Description = "Pentecost\n(Whitsunday)";
                itemDay.ColorOfDay = LiturgicalColor.Red;
            }
            // The Pentecost weekdays are Pentecost plus 1 to 6, chained a day at a time. All pass
            // class 1 and red, including the three Ember days.
            var pentMon = fi.Pentecost.AddDays(1);
            if (pentMon.Month == itemDay.StartTime.Month &&
                pentMon.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Monday)
                {
                    AssignValues(1, "Ac 10:34,42-48", "Jn 3:16-21", false, false, false, false, false, "Pentecost Monday",
                        LiturgicalColor.Red, itemDay);

                }
            }
            var pentTue = pentMon.AddDays(1);
            if (pentTue.Month == itemDay.StartTime.Month && pentTue.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Tuesday)
                {
                    AssignValues(1, "Ac 8:14-17", "Jn 10:1-10", false, false, false,
                        false, false, "Pentecost Tuesday", LiturgicalColor.Red, itemDay);
                }
            }
            var pentWed = pentTue.AddDays(1);
            if (pentWed.Month == itemDay.StartTime.Month && pentWed.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Wednesday)
                {
                    AssignValues(1, "Ac 2:14-21", "Jn 6:44-52", true, false, false,
                        true, false, "Ember Wednesday after Pentecost", LiturgicalColor.Red, itemDay);
                }
            }
            var pentThur = pentWed.AddDays(1);
            if (pentThur.Month == itemDay.StartTime.Month && pentThur.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Thursday)
                {
                    AssignValues(1, "Ac 8:5-8", "Lk 9:1-6", false, false, false, false, false, "Pentecost Thursday", LiturgicalColor.Red, itemDay);
                }
            }
            var pentFri = pentThur.AddDays(1);
            if (pentFri.Month == itemDay.StartTime.Month && pentFri.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Friday)
                {
                    AssignValues(1, "Joe 2:23,24,26,27", "Lk 5:17-26", true, false, false, false, true, "Ember Friday after Pentecost", LiturgicalColor.Red, itemDay);
                }
            }
            var pentSat = pentFri.AddDays(1);
            if (pentSat.Month == itemDay.StartTime.Month && pentSat.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Saturday)
                {
                    // The Ember Saturday after Pentecost has the same readings that the Corpus
                    // Christi block below writes directly.
                    AssignValues(1, "1Co 11:23-29", "Jn 6:56-59", true, false, false, true, false, "Ember Saturday after Pentecost", LiturgicalColor.Red, itemDay);
                }
            }
            // Trinity Sunday is pentSat plus one day, which is Pentecost plus 7. The numbered
            // Sundays after Pentecost below count on from this date.
            var trinitySunday = pentSat.AddDays(1);
            if (trinitySunday.Month == itemDay.StartTime.Month && trinitySunday.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(1, "Ro 11:33-36", "Mt 28:18-20", false, false, false, false, false, "Trinity Sunday", LiturgicalColor.White, itemDay);
                }
            }
            // Example: Pentecost on 19 May gives Trinity Sunday on 26 May, so the weekday range
            // below runs from Monday 27 May to Saturday 1 June.
            var mondayAfterTrinity = trinitySunday.AddDays(1);

            if (itemDay.StartTime >= mondayAfterTrinity &&
                itemDay.StartTime <= mondayAfterTrinity.AddDays(5) && itemDay.IsFeria)
            {
                // This covers Monday to Saturday after Trinity Sunday, that is mondayAfterTrinity
                // plus 0 to 5 days. It touches only days still marked as ferias, so a day an
                // earlier block took off the feria list keeps its values.
                AssignValues(2, "1Jn 4:8-21", "Lk 6:36-42", false, false, true, false, false, "Weekday after Trinity Sunday", LiturgicalColor.Green, itemDay);
            }

            // Sacred Heart comes from FindDayFromDate(fi.Pentecost, DayOfWeek.Friday, 3) and needs
            // the item to be a Friday. It runs after the post-Trinity weekday block, so if both
            // matched a day, this call would be the last applied.
            DateTime sacredHeart = FindDayFromDate(fi.Pentecost, DayOfWeek.Friday, 3);
            if (sacredHeart.Month == itemDay.StartTime.Month &&
                sacredHeart.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Friday)
                {
                    AssignValues(1, "Eph 3:8-12,14-19", "Jn 19:31-37", false, false, false, false, true, "Sacred Heart of Jesus", LiturgicalColor.White, itemDay);
                }
            }

            //corpus christi
            if (fi.CorpusChristi.Month == itemDay.StartTime.Month &&
                fi.CorpusChristi.Day == itemDay.StartTime.Day)
            {
                // Corpus Christi is written field by field and only when the item is a Thursday.
                // Unlike Easter, Ascension and Pentecost, it sets IsHolyDay to false. If it lands
                // on the Thursday after Trinity, these writes come after that week's AssignValues
                // call.
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Thursday)
                {
                    itemDay.ClassOfDay = 1;
                    itemDay.EpistleReading = "1Co 11:23-29";
                    itemDay.GospelReading = "Jn 6:56-59";
                    itemDay.IsDayOfFast = false;
                    itemDay.IsHolyDay = false;
                    itemDay.IsFeria = false;
                    itemDay.Description = "Feast of Corpus Christi";
                    itemDay.ColorOfDay = LiturgicalColor.White;
                }
            }

            // The numbered Sundays after Pentecost count from Trinity: Trinity plus 7 is labelled
            // the 2nd, and each following block adds seven more days. Example: Trinity on 26 May
            // gives the 2nd Sunday on 2 June, the 17th on 15 September and the 23rd on 27 October.
            var sndSunAfterPenet = trinitySunday.AddDays(7);
            if (sndSunAfterPenet.Month == itemDay.StartTime.Month &&
                sndSunAfterPenet.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "1Jn 3:13-18", "Lk 14:16-24", false, true, false, false, false, "2nd Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }
            var trdSunAfterPent = sndSunAfterPenet.AddDays(7);
            if (trdSunAfterPent.Month == itemDay.StartTime.Month &&
                trdSunAfterPent.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "1Pt 5:6-11", "Lk 15:1-10", false, true, false, false, false, "3rd Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }
            var fourthSunAfterPent = trdSunAfterPent.AddDays(7);
            if (fourthSunAfterPent.Month == itemDay.StartTime.Month && fourthSunAfterPent.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "Ro 8:18-23", "Lk 5:1-11", false, true, false, false, false, "4th Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }

            // These fixed Sundays do not check fi.SundayCountAfterPentecost. In a year with fewer
            // Sundays, the later ones in this chain can land on dates past the end of the season;
            // the weekday guard only confirms the date is a Sunday.
            var fiftSunAfterPent = fourthSunAfterPent.AddDays(7);
            if (fiftSunAfterPent.Month == itemDay.StartTime.Month &&
                fiftSunAfterPent.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "1Pt 3:8-15", "Mt 5:20-24", false, true, false, false, false, "5th Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }

            var sixthSunAfterPent = fiftSunAfterPent.AddDays(7);
            if (sixthSunAfterPent.Month == itemDay.StartTime.Month &&
                sixthSunAfterPent.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "Ro 6:3-11", "Mk 8:1-9", false, true, false, false, false, "6th Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }

            var sevthSunAfterPent = sixthSunAfterPent.AddDays(7);
            if (sevthSunAfterPent.Month == itemDay.StartTime.Month &&
                sevthSunAfterPent.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "Ro 6:19-23", "Mt 7:15-21", false, true, false, false, false, "7th Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }

            var eighthSunAfterPent = sevthSunAfterPent.AddDays(7);
            if (eighthSunAfterPent.Month == itemDay.StartTime.Month && eighthSunAfterPent.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "Ro 8:12-17", "Lk 16:1-9", false, true, false, false, false, "8th Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }
            var ninthSunAfterPent = eighthSunAfterPent.AddDays(7);
            if (ninthSunAfterPent.Month == itemDay.StartTime.Month && ninthSunAfterPent.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "1Co 10:6-13", "Lk 19:41-47", false, true, false, false, false, "9th Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }
            var tenthSunAfterPent = ninthSunAfterPent.AddDays(7);
            if (tenthSunAfterPent.Month == itemDay.StartTime.Month && tenthSunAfterPent.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "1Co 12:2-11", "Lk 18:9-14", false, true, false, false, false, "10th Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }
            var elevenSunAfterPent = tenthSunAfterPent.AddDays(7);
            if (elevenSunAfterPent.Month == itemDay.StartTime.Month &&
                elevenSunAfterPent.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "1Co 15:1-10", "Mk 7:31-37", false, true, false, false, false, "11th Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }
            var twelthSunAfterPent = elevenSunAfterPent.AddDays(7);
            if (twelthSunAfterPent.Month == itemDay.StartTime.Month && twelthSunAfterPent.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "2Co 3:4-9", "Lk 10:23-37", false, true, false, false, false, "12th Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }
            var thirteenSunAfterPent = twelthSunAfterPent.AddDays(7);
            if (thirteenSunAfterPent.Month == itemDay.StartTime.Month && thirteenSunAfterPent.Day == itemDay.StartTime.Day)
			{
                if(itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "Ga 3:16-22", "Lk 17:11-19", false, true, false, false, false, "13th Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }
            var fourteenSunAfterPent = thirteenSunAfterPent.AddDays(7);
            if (fourteenSunAfterPent.Month == itemDay.StartTime.Month && fourteenSunAfterPent.Day == itemDay.StartTime.Day)
            {
                if(itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "Ga 5:16-24", "Mt 6:24-33", false, true, false, false, false, "14th Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }
            var fifteenSndAfterPent = fourteenSunAfterPent.AddDays(7);
            if (fifteenSndAfterPent.Month == itemDay.StartTime.Month && fifteenSndAfterPent.Day == itemDay.StartTime.Day)
			{
                if(itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "Ga 5:25,26;6:1-10", "Lk 7:11-16", false, true, false, false, false, "15th Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }
            var sixteenSndAfterPent = fifteenSndAfterPent.AddDays(7);
            if (sixteenSndAfterPent.Month == itemDay.StartTime.Month && sixteenSndAfterPent.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "Eph 3:13-21", "Lk 14:1-11", false, true, false, false, false, "16th Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }
            var sevTeSndAftrPent = sixteenSndAfterPent.AddDays(7);
            if (sevTeSndAftrPent.Month == itemDay.StartTime.Month && sevTeSndAftrPent.Day == itemDay.StartTime.Day)
			{
                if(itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "Eph 4:1-6", "Mt 22:34-46", false, true, false, false, false, "17th Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }
            //september ember days
            DateTime thirdSundayOfSeptember = FindSundayFromDate(new DateTime(itemDay.StartTime.Year, 9, 1), 3);

            // The September Ember days start from the third Sunday found from 1 September:
            // Wednesday is that Sunday plus 3, Friday plus 5, Saturday plus 6. These blocks test
            // weekdays other than Sunday, so they cannot clash with the Sunday blocks around them.
            DateTime septemberEmberWednesday = thirdSundayOfSeptember.AddDays(3);

            if (septemberEmberWednesday.Month == itemDay.StartTime.Month &&
                septemberEmberWednesday.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Wednesday)
                {
                    // All three September Ember days pass class 2 and Purple, although they fall
                    // in the green season after Pentecost.
                    AssignValues(2, "Neh 8:1-10", "Mk 9:16-28", true, false, true, true, false,
                        "Ember Wednesday", LiturgicalColor.Purple, itemDay);
                }
            }
            var septemberEmberFriday = septemberEmberWednesday.AddDays(2);

            if (septemberEmberFriday.Month == itemDay.StartTime.Month && septemberEmberFriday.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Friday)
                {
                    AssignValues(2, "Hos 14:2-10", "Lk 7:36-50", true, false, true, true, false,
                        "Ember Friday", LiturgicalColor.Purple, itemDay);
                }
            }
            var septemberEmberSaturday = septemberEmberFriday.AddDays(1);

            if (septemberEmberSaturday.Month == itemDay.StartTime.Month && septemberEmberSaturday.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Saturday)
                {
                    AssignValues(2, "Heb 9:2-12", "Lk 13:6-17", true, false, true, true,
                        false, "Ember Saturday", LiturgicalColor.Purple, itemDay);
                }
            }

            //start 18th sunday
            var eigtSndAftrPent = sevTeSndAftrPent.AddDays(7);
            // The chain resumes after the Ember days: the 18th Sunday is the 17th plus 7,
            // continuing to the 23rd Sunday at Trinity plus 154 days.
            if (eigtSndAftrPent.Month == itemDay.StartTime.Month && eigtSndAftrPent.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "1Co 1:4-8", "Mt 9:1-8", false, true, false, false,
                        false, "18th Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }

            var ninSndAftrPent = eigtSndAftrPent.AddDays(7);
            if (ninSndAftrPent.Month == itemDay.StartTime.Month && ninSndAftrPent.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "Eph 4:23-28", "Mt 22:1-14", false, true, false,
                        false, false, "19th Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }

            var twentiethSunAfterPent = ninSndAftrPent.AddDays(7);
            if (twentiethSunAfterPent.Month == itemDay.StartTime.Month && twentiethSunAfterPent.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "Eph 5:15-21", "Jn 4:46-53", false, true, false,
                        false, false, "20th Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }
            var twentyFirstSunAfterPent = twentiethSunAfterPent.AddDays(7);
            if (twentyFirstSunAfterPent.Month == itemDay.StartTime.Month && twentyFirstSunAfterPent.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "Eph 6:10-17", "Mt 18:23-35", false, true, false, false,
                        false, "21st Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }
            var twentySecondSunAfterPent = twentyFirstSunAfterPent.AddDays(7);
            if (twentySecondSunAfterPent.Month == itemDay.StartTime.Month && twentySecondSunAfterPent.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "Php 1:6-11", "Mt 22:15-21", false, true, false,
                        false, false, "22nd Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }

            // The 23rd is the last Sunday placed by the weekly chain. Later Sunday numbers are
            // counted back from the end of the season instead.
            var twentyThirdSunAfterPent = twentySecondSunAfterPent.AddDays(7);
            if (twentyThirdSunAfterPent.Month == itemDay.StartTime.Month && twentyThirdSunAfterPent.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(2, "Php 3:17-21;4:1-3", "Mt 9:18-26", false, true, false,
                        false, false, "23rd Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                }
            }

            //twnty fourth sdAftrPent
            DateTime fifthLastSundayAfterPentecost = FindSundayFromDate(fi.Pentecost.AddDays(1), fi.SundayCountAfterPentecost - 4);

            // The last five Sundays after Pentecost are placed using fi.SundayCountAfterPentecost.
            // The thresholds 28, 27, 26, 25 and 24 keep each Sunday number at 24 or more, so these
            // blocks never reuse a number from the fixed 2nd-to-23rd chain. Example: with a count
            // of 27, this block is skipped, the next three produce the 24th, 25th and 26th, and
            // the 27th is labelled Last Sunday.
            if (fi.SundayCountAfterPentecost >= 28)
            {
                if (fifthLastSundayAfterPentecost.Month == itemDay.StartTime.Month &&
                    fifthLastSundayAfterPentecost.Day == itemDay.StartTime.Day)
                {
                    if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                    {
                        // The description is built from the count; a count of 28 gives "24th
                        // Sunday after Pentecost". The readings are the Third Sunday after
                        // Epiphany pair.
                        AssignValues(2, "Ro 12:16-21", "Mt 8:1-13", false, true, false, false,
                            false, (fi.SundayCountAfterPentecost - 4).ToString() + "th Sunday after Pentecost",
                            LiturgicalColor.Green, itemDay);
                    }
                }
            }

            //twnty fifth sdAftrPent
            DateTime fourthLastSundayAfterPentecost = FindSundayFromDate(fi.Pentecost.AddDays(1), fi.SundayCountAfterPentecost - 3);

            if (fi.SundayCountAfterPentecost >= 27)
            {
                if (fourthLastSundayAfterPentecost.Month == itemDay.StartTime.Month &&
                    fourthLastSundayAfterPentecost.Day == itemDay.StartTime.Day)
                {
                    if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                    {
                        // With a count of 27 this yields the 24th Sunday. It reuses the Fourth
                        // Sunday after Epiphany readings.
                        AssignValues(2, "Ro 13:8-10", "Mt 8:23-27", false, true, false, false, false,
                            (fi.SundayCountAfterPentecost - 3).ToString() + "th Sunday after Pentecost",
                            LiturgicalColor.Green, itemDay);
                    }
                }
            }
            //twnty sixth sd
            DateTime thirdLastSundayAfterPentecost = FindSundayFromDate(fi.Pentecost.AddDays(1), fi.SundayCountAfterPentecost - 2);

            if (fi.SundayCountAfterPentecost >= 26)
            {
                if (thirdLastSundayAfterPentecost.Month == itemDay.StartTime.Month && thirdLastSundayAfterPentecost.Day == itemDay.StartTime.Day)
                {
                    if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                    {
                        // With a count of 26 this is the 24th; with 28 it is the 26th. The
                        // readings repeat those of the Fifth Sunday after Epiphany.
                        AssignValues(2, "Col 3:12-17", "Mt 13:24-30", false, true, false, false, false,
                            (fi.SundayCountAfterPentecost - 2).ToString() + "th Sunday after Pentecost",
                            LiturgicalColor.Green, itemDay);
                    }
                }
            }
            //twnty senth
            DateTime secondLastSundayAfterPentecost = FindSundayFromDate(fi.Pentecost.AddDays(1), fi.SundayCountAfterPentecost - 1);

            if (fi.SundayCountAfterPentecost >= 25)
            {
                if (secondLastSundayAfterPentecost.Month == itemDay.StartTime.Month && secondLastSundayAfterPentecost.Day == itemDay.StartTime.Day)
                {
                    if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                    {
                        // The Gospel is the one passed for the Sixth Sunday after Epiphany. This
                        // label formats the number with CultureInfo.InvariantCulture.
                        AssignValues(2, "1Th 1:2-10", "Mt 13:31-35", false, true, false, false, false,
                            (fi.SundayCountAfterPentecost - 1).ToString(CultureInfo.InvariantCulture) +
                            "th Sunday after Pentecost", LiturgicalColor.Green, itemDay);
                    }
                }
            }

            //twnty eight
            DateTime lastSundayAfterPentecost = FindSundayFromDate(fi.Pentecost.AddDays(1), fi.SundayCountAfterPentecost);

            if (fi.SundayCountAfterPentecost >= 24)
            {
                if (lastSundayAfterPentecost.Month == itemDay.StartTime.Month && lastSundayAfterPentecost.Day == itemDay.StartTime.Day)
                {
                    if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                    {
                        // The very last Sunday gets a fixed label instead of a number. With the
                        // minimum count of 24 it is also the 24th Sunday.
                        AssignValues(2, "Col 1:9-14", "Mt 24:13-25", false, true, false, false, false, "Last Sunday after Pentecost",
                            LiturgicalColor.Green, itemDay);
                    }
                }
            }

            //last sundday of oct
            DateTime lastSndOFOct = FindLastDayOfMonth(itemDay.StartTime.Year, 10, DayOfWeek.Sunday);
            // This date comes from FindLastDayOfMonth for October and applies only to a Sunday. It
            // runs after every Pentecost Sunday block, so when it coincides with a numbered
            // Sunday, the Kingship call is the last applied.
            if (lastSndOFOct.Month == itemDay.StartTime.Month && lastSndOFOct.Day == itemDay.StartTime.Day)
            {
                if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
                {
                    AssignValues(1, "Col 1:12-20", "Jn 18:33-37", false, true, false, false, false,
                        "Kingship of Our Lord Jesus Christ", LiturgicalColor.White, itemDay);
                }
            }

            //friday and sundays
            if (itemDay.StartTime.DayOfWeek == DayOfWeek.Friday)
            {

                // This runs after every feast block and after the Lent fast rule. Each Friday
                // therefore ends with full abstinence and no partial abstinence, whatever was set
                // earlier; IsDayOfFast is left as it was.
                itemDay.IsDayOfPartAbstinence = false;
                itemDay.IsDayOfAbstinence = true;

            }
            if (itemDay.StartTime.DayOfWeek == DayOfWeek.Sunday)
            {
                // Each Sunday ends as a holy day, including Sundays whose block passed other
                // values. This step only sets IsHolyDay to true and never clears it.
                itemDay.IsHolyDay = true;
            }

            if (itemDay.StartTime.Day == 1)
            {
                // On the first of each month, "Dominical Letter ", Dominical(year, month) and a
                // line break are placed in front of the description built by all earlier steps.
                // The step must stay last, or a later block setting Description would drop the
                // prefix.
                itemDay.Description = "Dominical Letter " + Dominical(itemDay.StartTime.Year, itemDay.StartTime.Month) + "\n" + itemDay.Description;
            }
        }
	}
}
