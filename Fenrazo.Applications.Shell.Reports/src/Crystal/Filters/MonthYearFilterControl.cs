/*
 * Lays out a month picker and a year picker side by side. The month picker shows the full month
 * name through the custom format "MMMM" and changes value with up and down arrows instead of a
 * drop-down calendar.
 */
using System.Drawing;
using System.Windows.Forms;
using Fenrazo.Applications.Shell.Reports.Crystal.FilterControls;

namespace Fenrazo.Applications.Shell.Reports.Crystal.Filters
{
    /// <summary>
    /// A report filter of one month: month and year pickers.
    /// </summary>
    public class MonthYearFilterControl : UserControl
    {
        /// <summary>
        /// Protected, so derived classes can reach both pickers.
        /// </summary>
        protected CustomFormatDateTimePicker dateTimePickerMonth;
        protected YearPicker dateTimePickerYear;

        public MonthYearFilterControl()
        {
            dateTimePickerMonth = new CustomFormatDateTimePicker("MMMM") { Name = "dateTimePickerMonth", Location = new Point(3, 3), Size = new Size(100, 20) };
            // X = 109 leaves a 6-pixel gap after the month picker, which spans 3 to 103.
            dateTimePickerYear = new YearPicker { Name = "dateTimePickerYear", Location = new Point(109, 3), Size = new Size(64, 20) };
            Controls.Add(dateTimePickerMonth);
            Controls.Add(dateTimePickerYear);
            Size = new Size(445, 55);
        }
    }
}
