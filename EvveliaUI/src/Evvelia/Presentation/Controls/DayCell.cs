/*
 * Draws one day of a Calendar grid in place of the default text-cell painting. It fills the
 * background according to selection and to whether the date falls in the calendar's current month,
 * then draws the day number. It then looks up the first CalendarItem with the same date and, if
 * there is one, adds the colour letter and class numeral, the description and readings, and a
 * bottom row of up to four 16-pixel-high images. The four images are static and shared by every
 * cell. Clone carries StartTime over so a copied cell keeps its date.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evvelia.Presentation.Controls
{
    /// <summary>
    /// One day of the Calendar. It draws the day number, the colour letter and class of the day
    /// (as the legend reads them), the description and readings, and the holy day, fasting, full
    /// and partial abstinence images of the legend.
    /// </summary>
    public class DayCell : DataGridViewTextBoxCell
    {
        #region Fields

        /// <summary>
        /// Index 0 is empty, so class 0 shows only the colour letter; classes 1 to 4 show as Roman
        /// numerals, and a larger class falls back to its plain number, e.g. 2 gives "II" and 7
        /// gives "7".
        /// </summary>
        private static readonly string[] classNames = { string.Empty, "I", "II", "III", "IV" };

        /// <summary>
        /// Loaded once, on the first paint that finds an item; a null holyDayImage marks all four
        /// as not yet loaded.
        /// </summary>
        private static Image holyDayImage;
        private static Image fastingImage;
        private static Image abstinenceImage;
        private static Image partAbstinenceImage;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the date of the cell.
        /// </summary>
        public DateTime StartTime { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Copies the cell with its date.
        /// </summary>
        /// <returns>the copy</returns>
        public override object Clone()
        {
            // base.Clone copies the base cell's state only; StartTime belongs to this class, so it
            // is copied by hand.
            DayCell cell = (DayCell)base.Clone();
            cell.StartTime = this.StartTime;
            return cell;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Paints the day.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Only cells hosted in a Calendar are drawn; in any other grid nothing is painted, not
            // even the background.
            Calendar calendar = this.DataGridView as Calendar;
            if (calendar == null)
            {
                return;
            }

            // Days outside the calendar's month get a grey background and grey text; selection
            // replaces the background colour only, so the text stays grey.
            bool inMonth = this.StartTime.Month == calendar.StartTime.Month;
            Color back = (cellState & DataGridViewElementStates.Selected) != 0 ? Color.LightSteelBlue : (inMonth ? Color.White : Color.WhiteSmoke);
            Color fore = inMonth ? Color.Black : Color.Gray;
            using (Brush brush = new SolidBrush(back))
            {
                graphics.FillRectangle(brush, cellBounds);
            }

            // The border goes on after the fill so the fill does not cover it.
            this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

            // Insets the content 3 px left and right and 2 px top and bottom.
            Rectangle area = Rectangle.Inflate(cellBounds, -3, -2);
            using (Font bold = new Font(cellStyle.Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(graphics, this.StartTime.Day.ToString(), bold, area, fore, TextFormatFlags.Left | TextFormatFlags.Top);
            }

            // Matching by the Date parts ignores the time of day; if several items share a date,
            // only the first is shown.
            CalendarItem item = calendar.CalendarItems.FirstOrDefault(n => n.StartTime.Date == this.StartTime.Date);
            if (item == null)
            {
                return;
            }

            // Example: a violet day of class 3 gives "V III", while class 0 gives "V " with a
            // trailing space.
            string mark = ColorLetter(item.ColorOfDay) + " " + (item.ClassOfDay < classNames.Length ? classNames[item.ClassOfDay] : item.ClassOfDay.ToString());
            TextRenderer.DrawText(graphics, mark, cellStyle.Font, area, fore, TextFormatFlags.Right | TextFormatFlags.Top);

            // The text box starts one font line plus 1 px below the top and leaves 17 px at the
            // bottom for the 16 px image row and a gap; Math.Max keeps the height at 0 or more in
            // very small cells.
            int line = cellStyle.Font.Height + 1;
            Rectangle text = new Rectangle(area.X, area.Y + line, area.Width, Math.Max(0, area.Height - line - 17));
            string details = item.Description + "\n" + item.EpistleReading + "\n" + item.GospelReading;
            TextRenderer.DrawText(graphics, details, cellStyle.Font, text, fore, TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);

            if (holyDayImage == null)
            {
                holyDayImage = BookViewer.Properties.Resources.papalarms;
                fastingImage = BookViewer.Properties.Resources.fasting;
                abstinenceImage = BookViewer.Properties.Resources.fish;
                partAbstinenceImage = BookViewer.Properties.Resources.halffish;
            }

            // Images run left to right along the bottom; flags that are off are null and skipped,
            // so they leave no gap.
            int x = area.X;
            int y = area.Bottom - 16;
            foreach (Image image in new[]
            {
                item.IsHolyDay ? holyDayImage : null,
                item.IsDayOfFast ? fastingImage : null,
                item.IsDayOfAbstinence ? abstinenceImage : null,
                item.IsDayOfPartAbstinence ? partAbstinenceImage : null
            })
            {
                if (image != null)
                {
                    // The width is scaled to keep the aspect ratio at a height of 16, e.g. 32x32
                    // gives 16 wide and 48x24 gives 32 wide; Math.Max avoids dividing by a zero
                    // height, and the next image starts 2 px further on.
                    graphics.DrawImage(image, new Rectangle(x, y, 16 * image.Width / Math.Max(1, image.Height), 16));
                    x += 16 * image.Width / Math.Max(1, image.Height) + 2;
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The letter the legend gives to a colour.
        /// </summary>
        private static string ColorLetter(LiturgicalColor color)
        {
            // Red and Crimson share "R", and Violet, Purple and BlueViolet share "V"; Rose alone
            // gets two letters, and any colour not listed falls through to "W".
            switch (color)
            {
                case LiturgicalColor.Red:
                case LiturgicalColor.Crimson:
                    return "R";
                case LiturgicalColor.Rose:
                    return "RS";
                case LiturgicalColor.Green:
                    return "G";
                case LiturgicalColor.Violet:
                case LiturgicalColor.Purple:
                case LiturgicalColor.BlueViolet:
                    return "V";
                case LiturgicalColor.Black:
                    return "B";
                default:
                    return "W";
            }
        }

        #endregion
    }
}
