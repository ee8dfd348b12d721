/*
 * Contract for a disposable controller that shows list services in grids. It keeps the selected
 * service, grid and item, and raises events for refreshing, selecting and running the default
 * action on an item, and for a change of the current service. Filters can be set on the controller
 * or passed to Load.
 */
using Fenrazo.Applications.Shell.Controllers;
using Fenrazo.Applications.Framework;
using System;
using System.Collections.Generic;

namespace Fenrazo.Applications.Shell.Interfaces
{
    /// <summary>
    /// The three item delegates have the same shape: the service that owns the list, and the item
    /// as an untyped object.
    /// </summary>
    public delegate void RefreshListItemEventHandler(IListViewService listViewService, object listItem);
    public delegate void SelectListItemEventHandler(IListViewService listViewService, object listItem);
    public delegate void ActionListItemEventHandler(IListViewService listViewService, object listItem);
    public delegate void ChangeCurrentListViewEventHandler(IListViewService listViewService);

    /// <summary>
    /// The container parameter is covariant, so a controller over a derived container type can be
    /// used where a base container type is expected.
    /// </summary>
    public interface IListViewController<out TListViewContainer, TParameters> : IDisposable
        where TListViewContainer : IListViewContainer
        where TParameters : IScreenControllerParameters
    {
        event RefreshListItemEventHandler RefreshListItem;
        event SelectListItemEventHandler SelectListItem;
        event ActionListItemEventHandler DefaultActionListItem;
        event ChangeCurrentListViewEventHandler ChangeCurrentListView;

        TListViewContainer Container { get; }
        TParameters Parameters { get; }
        FiltersCollection Filters { get; set; }
        IListViewService[] ListViewServices { get; }
        IListViewService SelectedListViewService { get; }
        GridControl SelectedGrid { get; }
        /// <summary>
        /// Pairs each list service with the grid control that shows it.
        /// </summary>
        Dictionary<IListViewService, GridControl> Grids { get; }
        object SelectedItem { get; }
        bool Enabled { get; set; }
        void Load(FiltersCollection filters = null);
        void SetupEvents();
    }
}
