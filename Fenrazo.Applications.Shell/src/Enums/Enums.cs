using System;

namespace Fenrazo.Applications.Shell.Enums
{
    /// <summary>
    /// How a list lays out its action buttons.
    /// </summary>
    [Flags]
    public enum Orientation
    {
        Vertical = 1,
        Horizontal = 2
    }

    /// <summary>
    /// Filter keys of a month and year filter.
    /// </summary>
    public enum MonthYearFilter
    {
        Month,
        Year
    }

    /// <summary>
    /// Filter keys of a validity period.
    /// </summary>
    public enum ValidPeriodFilter
    {
        ValidFrom,
        ValidTo
    }

    /// <summary>
    /// Filter key carrying the item selected in the master list.
    /// </summary>
    public enum ItemFilterEnum
    {
        Item
    }
}
