/*
 * Plain record for one calendar entry, keyed by a Guid and placed by month and day, with flag and
 * text fields and no behaviour of its own.
 */
using System;
using Evvelia.Common.Types;

// ReSharper disable once CheckNamespace
namespace Evvelia.Backend.DataModel.DataObjects {
    public class CalendarDay {
        public Guid CalendarDayId { get; set; }
        public byte MonthOfYear { get; set; }
        public byte DayOfMonth { get; set; }
        public byte Class { get; set; }
        public byte Color { get; set; }
        public bool HolyDay { get; set; }
        public bool Feria { get; set; }
        public bool Fasting { get; set; }
        public string Description { get; set; }
        public string Epistle { get; set; }
        public string Gospel { get; set; }
    }
}
