using System.Windows.Forms;

namespace Fenrazo.Applications.Shell.WinForms.Calendar
{
    /// <summary>
    /// The calendar control whose elements implement <see cref="ICalendarSelectableElement"/>.
    /// </summary>
    public class Calendar : ScrollableControl
    {
    }
}
