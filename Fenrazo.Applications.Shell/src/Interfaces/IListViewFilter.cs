/*
 * Supplies a filter collection and transforms a message string through DecorateMessage.
 */
using Fenrazo.Applications.Shell.Controllers;

namespace Fenrazo.Applications.Shell.Interfaces
{
    public interface IListViewFilter
    {
        FiltersCollection GetFilters();

        string DecorateMessage(string message);
    }
}
