namespace Evvelia.Backend.DataModel.Readers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;

    using Evvelia.Backend.DataModel.DataObjects;
    using Evvelia.Backend.DataModel.Mappers;

    /// <summary>
    /// Reads calendar days. For the month view (all) these are the days of the start month and
    /// of the two months on either side, which the calendar window places in the year before or
    /// after across a new year; otherwise the one day of the start date.
    /// </summary>
    public class CalendarDayReader : ObjectReader<CalendarDay>
    {
        bool all;
        DateTime start;

        public CalendarDayReader(bool all, DateTime start)
        {
            this.all = all;
            this.start = start;
        }

        protected override string CommandText
        {
            get
            {
                StringBuilder commandText = new StringBuilder();
                commandText.Append("SELECT * FROM CalendarDay ");
                if (this.all)
                {
                    commandText.Append("WHERE MonthOfYear IN (@Month0, @Month1, @Month2, @Month3, @Month4) ");
                }
                else
                {
                    commandText.Append("WHERE MonthOfYear=@Month0 AND DayOfMonth=@DayOfMonth ");
                }
                commandText.Append("ORDER BY MonthOfYear, DayOfMonth");

                return commandText.ToString();
            }
        }

        protected override CommandType CommandType { get { return CommandType.Text; } }

        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parameters = new List<IDataParameter>();

            // Months from two before to two after the start month, wrapping over the year end.
            int count = this.all ? 5 : 1;
            for (int i = 0; i < count; i++)
            {
                int offset = this.all ? i - 2 : 0;
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = string.Format("@Month{0}", i);
                parameter.DbType = DbType.Byte;
                parameter.Value = (byte)(((this.start.Month - 1 + offset + 12) % 12) + 1);
                parameters.Add(parameter);
            }

            if (!this.all)
            {
                DbParameter parameter = base.DatabaseAdapter.CreateParameter();
                parameter.ParameterName = "@DayOfMonth";
                parameter.DbType = DbType.Byte;
                parameter.Value = (byte)this.start.Day;
                parameters.Add(parameter);
            }

            return parameters;
        }

        protected override MapperBase<CalendarDay> GetMapper()
        {
            MapperBase<CalendarDay> mapper = new CalendarDayMapper();
            return mapper;
        }
    }
}
