/*
 * Pairs a master list controller with a detail list controller that shows data for the master's
 * current item. The master owns the container, filters, grids and selection, and this class
 * exposes them. SetupEvents subscribes to the master's select, refresh and change-view events.
 * Each of these first reloads the detail controller with an ItemFilterEnum.Item filter for the
 * relevant item, then re-raises the event to this class's own subscribers. Initialize hands each
 * child its container and the shared parameters, and Dispose tears both children down.
 */
using System;
using System.Collections.Generic;

using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Enums;
using Fenrazo.Applications.Shell.Interfaces;

namespace Fenrazo.Applications.Shell.Controllers
{
    /// <summary>
    /// Both children are created through new() in the constructor. The detail controller is typed
    /// with a plain IListViewContainer because it is given container.DetailsContainer rather than
    /// the whole details container.
    /// </summary>
    public class DetailsListViewController<TListViewController, TDetailingListViewController, TDetailsListViewContainer, TParameters> : IListViewController<TDetailsListViewContainer, TParameters>, IDisposable
        where TListViewController : ListViewController<TDetailsListViewContainer, TParameters>, new()
        where TDetailingListViewController : ListViewController<IListViewContainer, TParameters>, new()
        where TDetailsListViewContainer : IDetailsListViewContainer
        where TParameters : IScreenControllerParameters
    {
        /// <summary>
        /// Master controller; it is reset to null by OnDispose, so any later member access that
        /// delegates to it throws.
        /// </summary>
        public TListViewController ListViewController { get; private set; }
        /// <summary>
        /// Detail controller; its data comes only from the item filters built in the event handlers
        /// below.
        /// </summary>
        public TDetailingListViewController DetailingListViewController { get; private set; }

        public DetailsListViewController()
        {
            ListViewController = new TListViewController();
            DetailingListViewController = new TDetailingListViewController();
        }

        #region Properties
        /// <summary>
        /// Delegates to the master, so until Initialize runs it returns whatever the master holds.
        /// </summary>
        public TDetailsListViewContainer Container
        {
            get { return ListViewController.Container; }
        }

        /// <summary>
        /// Set by Initialize; the same object is passed to both children.
        /// </summary>
        public TParameters Parameters { get; protected set; }

        /// <summary>
        /// Reads and writes only the master's filters; the detail controller's filter is rebuilt
        /// from the selected item on every reload.
        /// </summary>
        public FiltersCollection Filters
        {
            get { return ListViewController.Filters; }
            set { ListViewController.Filters = value; }
        }

        public IListViewService[] ListViewServices
        {
            get
            {
                return ListViewController.ListViewServices;
            }
        }

        public IListViewService SelectedListViewService
        {
            get
            {
                return ListViewController.SelectedListViewService;
            }
        }

        public GridControl SelectedGrid
        {
            get
            {
                return ListViewController.SelectedGrid;
            }
        }

        public Dictionary<IListViewService, GridControl> Grids
        {
            get { return ListViewController.Grids; }
        }

        /// <summary>
        /// The master's selection, used by the refresh and change-view handlers to reload the
        /// detail.
        /// </summary>
        public object SelectedItem
        {
            get
            {
                return ListViewController.SelectedItem;
            }
        }

        public bool Enabled
        {
            get { return ListViewController.Enabled; }
            set {
                // The detail receives the master's resulting value rather than value itself, so if
                // the master's setter adjusts the value, the detail still matches it.
                ListViewController.Enabled = value;
                DetailingListViewController.Enabled = ListViewController.Enabled;
            }
        }
        #endregion

        public void Load(FiltersCollection filters = null)
        {
            // Loads the master only; the detail is reloaded later through the forwarded events.
            ListViewController.Load(filters);
        }

        /// <summary>
        /// container must not be null, because DetailsContainer is read from it after the master
        /// has been initialized with it.
        /// </summary>
        public void Initialize(TDetailsListViewContainer container, IEnumerable<string> listServices, IEnumerable<string> detailListServices, TParameters parameters)
        {
            Parameters = parameters;
            ListViewController.Initialize(container, listServices, parameters);
            DetailingListViewController.Initialize(container.DetailsContainer, detailListServices, parameters);
        }

        /// <summary>
        /// Call once after Initialize. Each call adds another subscription, so a second call makes
        /// every master event reload the detail and raise the forwarded event twice.
        /// </summary>
        public void SetupEvents()
        {
            ListViewController.SetupEvents();
            DetailingListViewController.SetupEvents();

            ListViewController.SelectListItem += OnSelectListItem;
            ListViewController.RefreshListItem += OnRefreshListItem;
            ListViewController.ChangeCurrentListView += OnChangeCurrentListView;
            ListViewController.DefaultActionListItem += OnDefaultActionListItem;
        }

        #region Events
        /// <summary>
        /// The detail filter uses the master's SelectedItem, not the listItem argument; the
        /// subscribers still receive listItem.
        /// </summary>
        private void OnRefreshListItem(IListViewService listViewService, object listItem)
        {
            DetailingListViewController.Load(new FiltersCollection { { ItemFilterEnum.Item, SelectedItem } });
            if (RefreshListItem != null) RefreshListItem(listViewService, listItem);
        }

        /// <summary>
        /// Forwards the event without touching the detail list.
        /// </summary>
        private void OnDefaultActionListItem(IListViewService listViewService, object listItem)
        {
            if (DefaultActionListItem != null) DefaultActionListItem(listViewService, listItem);
        }

        /// <summary>
        /// After a view switch, SelectedItem comes from the newly current view, so the detail
        /// follows that view's selection.
        /// </summary>
        private void OnChangeCurrentListView(IListViewService listViewService)
        {
            DetailingListViewController.Load(new FiltersCollection { { ItemFilterEnum.Item, SelectedItem } });
            if (ChangeCurrentListView != null) ChangeCurrentListView(listViewService);
        }

        /// <summary>
        /// Uses the selected listItem directly. The forwarded event is raised only after the detail
        /// Load call returns.
        /// </summary>
        private void OnSelectListItem(IListViewService listViewService, object listItem)
        {
            DetailingListViewController.Load(new FiltersCollection { { ItemFilterEnum.Item, listItem } });
            if (SelectListItem != null) SelectListItem(listViewService, listItem);
        }

        #region Event Delegate Handlers
        /// <summary>
        /// Raised only through the On* handlers, and only after SetupEvents has connected them.
        /// </summary>
        public event RefreshListItemEventHandler RefreshListItem;
        public event SelectListItemEventHandler SelectListItem;
        public event ActionListItemEventHandler DefaultActionListItem;
        public event ChangeCurrentListViewEventHandler ChangeCurrentListView;
        #endregion
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            // Standard dispose pattern; SuppressFinalize stops the finalizer from running again
            // after an explicit Dispose.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
        }

        /// <summary>
        /// Calls Dispose(false), which skips OnDispose, so the finalizer never touches the child
        /// controllers.
        /// </summary>
        ~DetailsListViewController()
        {
            Dispose(false);
        }

        /// <summary>
        /// The events are cleared first, so nothing is forwarded while the children are disposed.
        /// Because the children are then set to null, a second Dispose skips both blocks.
        /// </summary>
        protected virtual void OnDispose()
        {
            RefreshListItem = null;
            ChangeCurrentListView = null;
            DefaultActionListItem = null;
            SelectListItem = null;

            if (ListViewController != null)
            {
                ListViewController.Dispose();
                // default is null here because the constraint makes TListViewController a class
                // type.
                ListViewController = default(TListViewController);
            }
            if (DetailingListViewController != null)
            {
                DetailingListViewController.Dispose();
                DetailingListViewController = default(TDetailingListViewController);
            }
        }
        #endregion
    }

    /// <summary>
    /// Fills the detail slot with ListViewController&lt;IListViewContainer, TParameters&gt;, so
    /// callers choose only the master type.
    /// </summary>
    public class DetailsListViewController<TListViewController, TDetailsListViewContainer, TParameters> : DetailsListViewController<TListViewController, ListViewController<IListViewContainer, TParameters>, TDetailsListViewContainer, TParameters>
        where TListViewController : ListViewController<TDetailsListViewContainer, TParameters>, new()
        where TDetailsListViewContainer : IDetailsListViewContainer
        where TParameters : IScreenControllerParameters
    {
    }
}
