namespace Fenrazo.Applications.Shell.WinForms.Calendar
{
    /// <summary>
    /// Four image placements for a calendar item: North, South, East, West.
    /// </summary>
    public enum CalendarItemImageAlign
    {
        North, South, East, West
    }
}
