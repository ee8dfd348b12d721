/*
 * Lists the two calendar day display modes, Short and Expanded.
 */
namespace Fenrazo.Applications.Shell.WinForms.Calendar
{
    public enum CalendarDaysMode
    {
        Short, Expanded
    }
}
