/*
 * Adds a settable, typed screen parameters object to the untyped list service contract.
 */
using Fenrazo.Applications.Shell.Controllers;

namespace Fenrazo.Applications.Shell.Interfaces
{
    public interface IListViewService<TParameters> : IListViewService
        where TParameters : IScreenControllerParameters
    {
        TParameters Parameters { get; set; }
    }
}
