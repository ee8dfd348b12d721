/*
 * These classes add no behaviour. They fix the master slot of DetailsListViewController to
 * ActionsListViewController and offer shorter generic forms, so the detail side stays the default
 * ListViewController<IListViewContainer, TParameters>.
 */
using Fenrazo.Applications.Shell;
using Fenrazo.Applications.Shell.Interfaces;

namespace Fenrazo.Applications.Shell.Controllers
{
    public class ActionsDetailsListViewController<TDetailsListViewContainer, TParameters> : DetailsListViewController<ActionsListViewController<TDetailsListViewContainer, TParameters>, TDetailsListViewContainer, TParameters>
        where TDetailsListViewContainer : IActionDetailsListViewContainer
        where TParameters : IScreenControllerParameters
    {
    }

    /// <summary>
    /// Fixes the parameters type to the IScreenControllerParameters interface.
    /// </summary>
    public class ActionsDetailsListViewController<TActionListViewContainer> : ActionsDetailsListViewController<TActionListViewContainer, IScreenControllerParameters>
        where TActionListViewContainer : IActionDetailsListViewContainer
    {
    }

    /// <summary>
    /// Non-generic form, with both the container and the parameters at their interface types.
    /// </summary>
    public class ActionsDetailsListViewController : ActionsDetailsListViewController<IActionDetailsListViewContainer, IScreenControllerParameters>
    {
    }
}
