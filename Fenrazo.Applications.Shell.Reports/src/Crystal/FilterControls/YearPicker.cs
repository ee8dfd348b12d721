/*
 * A date picker with the custom format "yyyy", so it shows only the year.
 */
using System.Windows.Forms;

namespace Fenrazo.Applications.Shell.Reports.Crystal.FilterControls
{
    public class YearPicker : CustomFormatDateTimePicker
    {
           #region Construction and destruction

            public YearPicker() : base("yyyy") { }

        #endregion
    }
}
