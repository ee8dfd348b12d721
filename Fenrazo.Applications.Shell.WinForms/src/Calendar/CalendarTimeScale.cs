namespace Fenrazo.Applications.Shell.WinForms.Calendar
{
    /// <summary>
    /// Each time scale's numeric value is its length in minutes, so casting yields minutes.
    /// </summary>
    public enum CalendarTimeScale
    {
        SixtyMinutes = 60,
        ThirtyMinutes = 30,
        FifteenMinutes = 15,
        TenMinutes = 10,
        FiveMinutes = 5
    }
}
