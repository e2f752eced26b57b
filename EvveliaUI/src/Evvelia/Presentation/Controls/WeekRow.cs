using System.Windows.Forms;

namespace Evvelia.Presentation.Controls
{
    /// <summary>
    /// One week of the Calendar; its cells are the DayCells of the seven WeekDayColumns.
    /// </summary>
    public class WeekRow : DataGridViewRow
    {
    }
}
