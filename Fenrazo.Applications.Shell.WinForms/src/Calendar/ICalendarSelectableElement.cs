/*
 * Contract for a selectable calendar element that belongs to a calendar, carries a date and
 * compares with others.
 */
using System;

namespace Fenrazo.Applications.Shell.WinForms.Calendar
{
    public interface ICalendarSelectableElement : ISelectableElement, IComparable<ICalendarSelectableElement>
    {
        Calendar Calendar { get; }
        DateTime Date { get; }
    }
}
