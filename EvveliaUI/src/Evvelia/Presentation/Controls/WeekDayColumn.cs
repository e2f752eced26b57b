using System.Windows.Forms;

namespace Evvelia.Presentation.Controls
{
    /// <summary>
    /// A day-of-week column of the Calendar; its cells are DayCells.
    /// </summary>
    public class WeekDayColumn : DataGridViewColumn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WeekDayColumn"/> class
        /// </summary>
        public WeekDayColumn()
            : base(new DayCell())
        {
            this.SortMode = DataGridViewColumnSortMode.NotSortable;
        }
    }
}
