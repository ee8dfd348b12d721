using System.Windows.Forms;

namespace Fenrazo.Applications.Shell.Reports.Crystal.FilterControls
{
    /// <summary>
    /// A date picker showing its date in a custom format, with up and down arrows.
    /// </summary>
    public class CustomFormatDateTimePicker : DateTimePicker
    {
        public CustomFormatDateTimePicker(string customFormat)
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = customFormat;
            ShowUpDown = true;
        }
    }
}
