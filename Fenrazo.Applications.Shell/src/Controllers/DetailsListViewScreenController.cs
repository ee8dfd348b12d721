/*
 * Runs a screen whose form hosts a list with a detailing list by owning a nested
 * DetailsListViewController and forwarding the ScreenController hooks to it. The constructor
 * stores the two service name arrays and creates the nested controller. OnInitialize hands it the
 * form's list view container, the services and the screen parameters, OnLoadData and
 * OnSetupEventsBeforeBinding pass on loading and event setup, and OnDispose releases it. Each
 * override calls its base hook before touching the nested controller. The classes after the first
 * only fix more of the generic arguments to default types, ending with one where only the form
 * type is chosen.
 */
namespace Fenrazo.Applications.Shell.Controllers
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Fenrazo.Applications.Shell.Interfaces;

    #region DetailsListViewScreenController

    public class DetailsListViewScreenController<TDetailsListViewController, TListViewController, TDetailingListViewController, TListViewControl, TForm, TParameters> : ScreenController<TForm, TParameters>
        where TDetailsListViewController : DetailsListViewController<TListViewController, TDetailingListViewController, TListViewControl, TParameters>, new()
        where TListViewController : ActionsListViewController<TListViewControl, TParameters>, new()
        where TDetailingListViewController : ListViewController<IListViewContainer, TParameters>, new()
        where TListViewControl : IActionListViewContainer, IDetailsListViewContainer
        where TForm : Form, IListViewForm<TListViewControl>, new()
        where TParameters : class, IScreenControllerParameters
    {
        /// <summary>
        /// Created in the constructor, so it exists before any hook runs; set to null on dispose.
        /// </summary>
        protected TDetailsListViewController DetailsListViewController { get; private set; }


        /// <summary>
        /// Read only once, in OnInitialize, so it has to be assigned before initialization;
        /// assigning it later does not reach the list view controller.
        /// </summary>
        public IEnumerable<IListViewFilter> FilterControls { get; set; }
        /// <summary>
        /// Stored as given, without a copy or null check, and passed to the nested controller's
        /// Initialize.
        /// </summary>
        public string[] ListServices { get; private set; }
        public string[] DetailingListServices { get; private set; }

        public DetailsListViewScreenController(string[] listServices, string[] detailingServices)
        {
            this.ListServices = listServices;
            this.DetailingListServices = detailingServices;
            // The new() constraint on TDetailsListViewController is what allows creating it here
            // without arguments.
            this.DetailsListViewController = new TDetailsListViewController();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The filters are handed over before the nested controller's Initialize call, so they
            // are already set by the time that call runs.
            this.DetailsListViewController.ListViewController.FilterControls = this.FilterControls;
            this.DetailsListViewController.Initialize(this.Form.ListViewContainer, this.ListServices, this.DetailingListServices, this.Parameters);
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();

            this.DetailsListViewController.Load(null);
        }

        protected override void OnSetupEventsBeforeBinding()
        {
            base.OnSetupEventsBeforeBinding();

            this.DetailsListViewController.SetupEvents();
        }

        protected override void OnDispose()
        {
            base.OnDispose();

            // The null check makes a repeated dispose skip the nested controller, since the first
            // pass clears the reference.
            if (this.DetailsListViewController != null)
            {
                this.DetailsListViewController.Dispose();
                this.DetailsListViewController = null;
            }

            this.FilterControls = null;
            this.ListServices = null;
        }
    }

    /// <summary>
    /// Fixes the nested controller type to the plain DetailsListViewController built from the other
    /// arguments.
    /// </summary>
    public class DetailsListViewScreenController<TListViewController, TDetailingListViewController, TListViewControl, TForm, TParameters> : DetailsListViewScreenController<DetailsListViewController<TListViewController, TDetailingListViewController, TListViewControl, TParameters>, TListViewController, TDetailingListViewController, TListViewControl, TForm, TParameters>
        where TListViewController : ActionsListViewController<TListViewControl, TParameters>, new()
        where TDetailingListViewController : ListViewController<IListViewContainer, TParameters>, new()
        where TListViewControl : IActionListViewContainer, IDetailsListViewContainer
        where TForm : Form, IListViewForm<TListViewControl>, new()
        where TParameters : class, IScreenControllerParameters
    {
        /// <summary>
        /// Each of these constructors only forwards the service arrays to the first class.
        /// </summary>
        public DetailsListViewScreenController(string[] listServices, string[] detailingServices)
            : base(listServices, detailingServices)
        {
        }
    }

    /// <summary>
    /// Defaults the detailing controller to ListViewController over IListViewContainer.
    /// </summary>
    public class DetailsListViewScreenController<TListViewController, TListViewControl, TForm, TParameters> : DetailsListViewScreenController<TListViewController, ListViewController<IListViewContainer, TParameters>, TListViewControl, TForm, TParameters>
        where TListViewController : ActionsListViewController<TListViewControl, TParameters>, new()
        where TListViewControl : IActionListViewContainer, IDetailsListViewContainer
        where TForm : Form, IListViewForm<TListViewControl>, new()
        where TParameters : class, IScreenControllerParameters
    {
        public DetailsListViewScreenController(string[] listServices, string[] detailingServices)
            : base(listServices, detailingServices)
        {
        }
    }

    /// <summary>
    /// Fixes the list view control type to IActionDetailsListViewContainer, which meets the action
    /// and details container constraints.
    /// </summary>
    public class DetailsListViewScreenController<TListViewController, TForm, TParameters> : DetailsListViewScreenController<TListViewController, ListViewController<IListViewContainer, TParameters>, IActionDetailsListViewContainer, TForm, TParameters>
        where TListViewController : ActionsListViewController<IActionDetailsListViewContainer, TParameters>, new()
        where TForm : Form, IListViewForm<IActionDetailsListViewContainer>, new()
        where TParameters : class, IScreenControllerParameters
    {
        public DetailsListViewScreenController(string[] listServices, string[] detailingServices)
            : base(listServices, detailingServices)
        {
        }
    }

    /// <summary>
    /// Fixes the parameters type to IScreenControllerParameters as well.
    /// </summary>
    public class DetailsListViewScreenController<TListViewController, TForm> : DetailsListViewScreenController<TListViewController, ListViewController<IListViewContainer, IScreenControllerParameters>, IActionDetailsListViewContainer, TForm, IScreenControllerParameters>
        where TListViewController : ActionsListViewController<IActionDetailsListViewContainer, IScreenControllerParameters>, new()
        where TForm : Form, IListViewForm<IActionDetailsListViewContainer>, new()
    {
        public DetailsListViewScreenController(string[] listServices, string[] detailingServices)
            : base(listServices, detailingServices)
        {
        }
    }

    /// <summary>
    /// Uses the one-argument ActionsListViewController over IActionDetailsListViewContainer,
    /// leaving only the form type open.
    /// </summary>
    public class DetailsListViewScreenController<TForm> : DetailsListViewScreenController<ActionsListViewController<IActionDetailsListViewContainer>, TForm>
        where TForm : Form, IListViewForm<IActionDetailsListViewContainer>, new()
    {
        public DetailsListViewScreenController(string[] listServices, string[] detailingServices)
            : base(listServices, detailingServices)
        {
        }
    }

    #endregion DetailsListViewScreenController
}
