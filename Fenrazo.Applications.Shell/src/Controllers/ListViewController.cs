/*
 * Builds one GridControl per list service resolved by name from Host.Container. With one service
 * the grid goes straight into the container's ListContainer; with several, each grid goes on its
 * own tab page, and the selected service follows the selected tab. Calls must come in this order:
 * Initialize creates Grids and the tab control, SetupEvents wires handlers to those grids, and
 * Load fills each grid's DataSource from the service's List(Filters) and raises RefreshListItem.
 * The enabled flag, the grids and the four events are shared state that OnDispose clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Interfaces;
using Unity;

namespace Fenrazo.Applications.Shell.Controllers
{
    /// <summary>
    /// Shows the lists of the named list services in a container: one grid per service (in tabs
    /// when there are several), loaded with the service's List(filters), tracking the selected
    /// service, grid and item.
    /// </summary>
    public class ListViewController<TListViewContainer, TParameters> : IListViewController<TListViewContainer, TParameters>
        where TListViewContainer : IListViewContainer
        where TParameters : IScreenControllerParameters
    {
        /// <summary>
        /// Kept between loads, so Load(null), as called by OnRefresh, reloads with the last filters
        /// given.
        /// </summary>
        private FiltersCollection filters;
        /// <summary>
        /// CreateGrid reads this, so grids built after Enabled was set start in the same state.
        /// </summary>
        private bool enabled = true;
        /// <summary>
        /// Stays null unless there are at least two services, which is why SetupEvents and
        /// OnDispose test it.
        /// </summary>
        private TabControl tabControl;

        public TListViewContainer Container { get; private set; }

        public TParameters Parameters { get; private set; }

        public virtual FiltersCollection Filters
        {
            get { return filters; }
            set { filters = value; }
        }

        public IListViewService[] ListViewServices { get; private set; }

        public IListViewService SelectedListViewService { get; private set; }

        public GridControl SelectedGrid
        {
            get { return SelectedListViewService == null ? null : Grids[SelectedListViewService]; }
        }

        public Dictionary<IListViewService, GridControl> Grids { get; private set; }

        public object SelectedItem
        {
            // Null when no service is selected, the grid has no current row or the row has no
            // bound item.
            get { return SelectedGrid?.CurrentRow?.DataBoundItem; }
        }

        public virtual bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                // Grids is null before Initialize and after OnDispose. The value is still stored
                // in enabled for CreateGrid.
                if (Grids != null)
                {
                    foreach (var grid in Grids.Values) grid.Enabled = value;
                }
            }
        }

        public event RefreshListItemEventHandler RefreshListItem;
        public event SelectListItemEventHandler SelectListItem;
        public event ActionListItemEventHandler DefaultActionListItem;
        public event ChangeCurrentListViewEventHandler ChangeCurrentListView;

        /// <summary>
        /// Resolves the services by name, hands them the parameters and builds their grids.
        /// </summary>
        public virtual void Initialize(TListViewContainer container, IEnumerable<string> listServices, TParameters parameters)
        {
            Container = container;
            Parameters = parameters;
            // A null list of names gives an empty array, so no grid and no tab are added.
            ListViewServices = (listServices ?? Enumerable.Empty<string>()).Select(name => Host.Container.Resolve<IListViewService>(name)).ToArray();
            // Only services that implement the generic interface for this parameter type receive
            // the parameters. Other services are left as they are.
            foreach (var service in ListViewServices.OfType<IListViewService<TParameters>>())
            {
                service.Parameters = parameters;
            }
            // Keyed by service instance, so ToDictionary throws ArgumentException if two names
            // resolve to the same instance.
            Grids = ListViewServices.ToDictionary(service => service, CreateGrid);
            // The first service starts as the selected one. It is null when there are no services,
            // a case SelectedGrid and Load both check.
            SelectedListViewService = ListViewServices.FirstOrDefault();

            var listContainer = container.ListContainer;
            // With zero services, neither branch runs and the container stays empty.
            if (ListViewServices.Length == 1)
            {
                listContainer.Controls.Add(Grids[SelectedListViewService]);
            }
            else if (ListViewServices.Length > 1)
            {
                tabControl = new TabControl { Dock = DockStyle.Fill };
                foreach (var service in ListViewServices)
                {
                    // The caption falls back to the service name when ReportTitle is null. The Tag
                    // lets the tab handler map the page back to its service.
                    var page = new TabPage(service.ReportTitle ?? service.Name) { Tag = service };
                    page.Controls.Add(Grids[service]);
                    tabControl.TabPages.Add(page);
                }
                listContainer.Controls.Add(tabControl);
            }
        }

        public virtual void SetupEvents()
        {
            foreach (var entry in Grids)
            {
                var service = entry.Key;
                // Each handler captures its own service, so a selection change in a grid that is
                // not the selected service's raises nothing.
                entry.Value.SelectionChanged += (sender, e) =>
                {
                    if (service == SelectedListViewService) SelectListItem?.Invoke(service, SelectedItem);
                };
                entry.Value.CellDoubleClick += (sender, e) =>
                {
                    // Row index -1 is the column header, so double-clicking a header runs no
                    // default action.
                    if (e.RowIndex >= 0) DefaultActionListItem?.Invoke(service, SelectedItem);
                };
            }
            if (tabControl != null)
            {
                tabControl.SelectedIndexChanged += (sender, e) =>
                {
                    // The selection follows the tab before the event is raised, so handlers
                    // already see the new SelectedGrid and SelectedItem.
                    SelectedListViewService = (IListViewService)tabControl.SelectedTab.Tag;
                    ChangeCurrentListView?.Invoke(SelectedListViewService);
                };
            }
        }

        /// <summary>
        /// Loads every list with the filters (given ones are kept as the list's filters).
        /// </summary>
        public void Load(FiltersCollection filters = null)
        {
            // Null keeps the current filters. Given filters go through the virtual setter, so
            // overrides see the change.
            if (filters != null)
            {
                Filters = filters;
            }
            // Every service receives the same collection object, which is null if filters were
            // never set.
            var current = Filters;
            foreach (var entry in Grids)
            {
                entry.Value.DataSource = entry.Key.List(current);
            }
            if (SelectedListViewService != null)
            {
                // Raised once, for the selected service and its current item, after all grids have
                // been rebound.
                RefreshListItem?.Invoke(SelectedListViewService, SelectedItem);
            }
        }

        /// <summary>
        /// After an action that returned an item: reloads and selects that item.
        /// </summary>
        protected virtual void OnRefresh(object result)
        {
            Load(null);
            var grid = SelectedGrid;
            // Matching uses Equals, so the result must be the bound item itself or equal to it by
            // an overridden Equals. With no match, the current cell stays where it is.
            var row = grid?.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Equals(r.DataBoundItem, result));
            if (row != null && row.Cells.Count > 0)
            {
                // Making the row's first visible cell current moves the grid's current row to the
                // returned item.
                grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
            }
        }

        private GridControl CreateGrid(IListViewService service)
        {
            // Turning off AutoGenerateColumns means only the columns from ListColumns appear.
            var grid = new GridControl { AutoGenerateColumns = false, Dock = DockStyle.Fill, Name = service.Name, Enabled = enabled };
            foreach (var column in service.ListColumns())
            {
                // Nullable types map like their underlying types: DateTime? gets a calendar
                // column, bool? a check box column and int? a text box column.
                var type = Nullable.GetUnderlyingType(column.Type) ?? column.Type;
                DataGridViewColumn gridColumn = type == typeof(DateTime) ? new DataGridViewCalendarColumn()
                                              : type == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn()
                                              : new DataGridViewTextBoxColumn();
                gridColumn.DataPropertyName = column.Name;
                gridColumn.Name = column.Name;
                gridColumn.HeaderText = column.Description;
                // With ShowNulls off, NullValue stays null and null cells show empty.
                gridColumn.DefaultCellStyle.NullValue = column.ShowNulls ? "(null)" : null;
                // A width of zero or less keeps the column's default width.
                if (column.Width > 0) gridColumn.Width = column.Width;
                grid.Columns.Add(gridColumn);
            }
            return grid;
        }

        protected virtual void OnDispose()
        {
            // Clearing the events drops this controller's references to every subscriber.
            RefreshListItem = null;
            SelectListItem = null;
            DefaultActionListItem = null;
            ChangeCurrentListView = null;
            if (Grids != null)
            {
                // The Enabled setter checks Grids for null, so it still works after this point.
                foreach (var grid in Grids.Values) grid.Dispose();
                Grids = null;
            }
            // Its tab pages hold grids already disposed above.
            tabControl?.Dispose();
            tabControl = null;
        }

        public void Dispose()
        {
            OnDispose();
            GC.SuppressFinalize(this);
        }
    }
}
