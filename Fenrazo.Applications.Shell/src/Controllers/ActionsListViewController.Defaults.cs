/*
 * Shorthand subclasses of the generic ActionsListViewController that fill in default type
 * arguments, so callers name fewer types.
 */
namespace Fenrazo.Applications.Shell.Controllers
{
    using Fenrazo.Applications.Shell.Interfaces;

    #region ActionsListViewController

    /// <summary>
    /// Leaves the container open and fixes the parameters to IScreenControllerParameters.
    /// </summary>
    public class ActionsListViewController<TActionListViewContainer> : ActionsListViewController<TActionListViewContainer, IScreenControllerParameters>
        where TActionListViewContainer : IActionListViewContainer
    {
    }

    #endregion ActionsListViewController

    #region ActionsListViewController

    public class ActionsListViewController : ActionsListViewController<IActionListViewContainer, IScreenControllerParameters>
    {
    }

    #endregion ActionsListViewController
}
