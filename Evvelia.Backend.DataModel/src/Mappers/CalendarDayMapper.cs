/*
 * Turns one calendar record into a CalendarDay: its date within the year, class, colour, the
 * HolyDay, Feria and Fasting flags, and three texts, each null column taking a default.
 */
using System;
using System.Data;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Mappers
{
    /// <summary>
    /// Maps a CalendarDay row. Texts keep their literal "\n" sequences; the calendar window turns
    /// them into line breaks.
    /// </summary>
    public class CalendarDayMapper : MapperBase<CalendarDay>
    {
        /// <summary>
        /// A null MonthOfYear or DayOfMonth becomes 0, which is not a valid month or day. Each null
        /// flag becomes false and each null text an empty string. Every byte and bool column is
        /// unboxed directly, so its stored type must match exactly.
        /// </summary>
        protected override CalendarDay Map(IDataRecord record)
        {
            return new CalendarDay
            {
                CalendarDayId = (record["CalendarDayId"] == DBNull.Value ? Guid.Empty : Guid.Parse(record["CalendarDayId"].ToString())),
                MonthOfYear = (record["MonthOfYear"] == DBNull.Value ? (byte)0 : (byte)record["MonthOfYear"]),
                DayOfMonth = (record["DayOfMonth"] == DBNull.Value ? (byte)0 : (byte)record["DayOfMonth"]),
                Class = (record["Class"] == DBNull.Value ? (byte)0 : (byte)record["Class"]),
                Color = (record["Color"] == DBNull.Value ? (byte)0 : (byte)record["Color"]),
                HolyDay = (record["HolyDay"] != DBNull.Value ? (bool)record["HolyDay"] : false),
                Feria = (record["Feria"] != DBNull.Value ? (bool)record["Feria"] : false),
                Fasting = (record["Fasting"] != DBNull.Value ? (bool)record["Fasting"] : false),
                Description = (record["Description"] == DBNull.Value ? string.Empty : (string)record["Description"]),
                Epistle = (record["Epistle"] == DBNull.Value ? string.Empty : (string)record["Epistle"]),
                Gospel = (record["Gospel"] == DBNull.Value ? string.Empty : (string)record["Gospel"])
            };
        }
    }
}
