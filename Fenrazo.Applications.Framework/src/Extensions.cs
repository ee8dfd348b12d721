/*
 * Gives tasks a logging fault handler and controls a thread-marshalling call, and turns queries
 * into sortable, filterable lists for data binding. A SQL query object carries its text and
 * parameters. ToBindingListView runs that query on the shared Database connection while holding a
 * lock on it, maps each row to a new entity by column name, and wraps the rows in a
 * BindingListView. That list keeps a private copy of all items and rebuilds its visible contents
 * from that copy whenever the sort or the filter changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Npgsql;

namespace Fenrazo.Applications.Framework
{
    public static class Extensions
    {
        /// <summary>
        /// Sends the task's failure to <paramref name="onException"/> (the log by default) and
        /// returns the task itself.
        /// </summary>
        public static Task HandleExceptions(this Task task, Action<Exception> onException = null)
        {
            // The continuation runs only when the task faults. t.Exception is an
            // AggregateException, and GetBaseException passes on the innermost error. A null
            // onException falls back to Log.WriteError.
            task.ContinueWith(t => (onException ?? Log.WriteError)(t.Exception.GetBaseException()), TaskContinuationOptions.OnlyOnFaulted);
            // The original task is returned, not the continuation, so awaiting it still surfaces
            // the failure.
            return task;
        }

        /// <summary>
        /// The cast selects the non-generic overload, so the handler is attached once and the typed
        /// task is returned unchanged.
        /// </summary>
        public static Task<T> HandleExceptions<T>(this Task<T> task, Action<Exception> onException = null)
        {
            ((Task)task).HandleExceptions(onException);
            return task;
        }

        /// <summary>
        /// Runs the action on the control's thread.
        /// </summary>
        public static void InvokeEx(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                // Invoke waits until the action has run on the control's thread, so both branches
                // finish the action before returning.
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }

        public static IBindingListView ToBindingListView<T>(this IQueryable<T> query)
        {
            // The query runs here, once; later changes to its source do not reach the list.
            return new BindingListView<T>(query.ToList());
        }

        /// <summary>
        /// Runs the query with its parameters on the application's connection and maps each
        /// column to the entity property of the same name (case and underscores ignored).
        /// </summary>
        public static IBindingListView ToBindingListView<T>(this IQuerySql<T> query)
        {
            // Keys are property names without underscores, compared ignoring case, so the column
            // customer_id finds CustomerId or Customer_Id. Names must stay distinct under that
            // folding, because ToDictionary rejects duplicate keys.
            var properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanWrite)
                .ToDictionary(p => p.Name.Replace("_", string.Empty), StringComparer.OrdinalIgnoreCase);
            var items = new List<T>();
            // Other users of the connection lock the same object, so commands on the single
            // connection do not interleave.
            lock (Database.Connection)
            {
                // Open returns true only when this call opened the connection. The finally block
                // closes it only then, leaving a connection the caller already had open as it was.
                var opened = Database.Open();
                try
                {
                    using (var command = new NpgsqlCommand(query.Sql, Database.Connection))
                    {
                        foreach (var parameter in query.Parameters)
                        {
                            // A null value is sent as DBNull.Value, that is, SQL NULL.
                            command.Parameters.AddWithValue(parameter.Key, parameter.Value ?? DBNull.Value);
                        }
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var item = Activator.CreateInstance<T>();
                                for (var i = 0; i < reader.FieldCount; i++)
                                {
                                    PropertyInfo property;
                                    // NULL columns and columns with no matching writable property
                                    // are skipped; those properties keep their defaults.
                                    if (reader.IsDBNull(i) || !properties.TryGetValue(reader.GetName(i).Replace("_", string.Empty), out property))
                                    {
                                        continue;
                                    }
                                    // Convert.ChangeType cannot target Nullable<T>, so an int?
                                    // property gets an int, which SetValue then stores.
                                    var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                                    property.SetValue(item, Convert.ChangeType(reader.GetValue(i), type));
                                }
                                items.Add(item);
                            }
                        }
                    }
                }
                finally
                {
                    if (opened)
                    {
                        Database.Close();
                    }
                }
            }
            return new BindingListView<T>(items);
        }
    }

    /// <summary>
    /// A SQL query that yields <typeparamref name="TEntity"/> rows; values go in as parameters.
    /// </summary>
    public interface IQuerySql<TEntity>
    {
        string Sql { get; }

        IDictionary<string, object> Parameters { get; }
    }

    public class QuerySql<TEntity> : IQuerySql<TEntity>
    {
        public QuerySql(string sql, IDictionary<string, object> parameters = null)
        {
            Sql = sql;
            // A null dictionary becomes an empty one, so ToBindingListView can enumerate
            // Parameters without a check.
            Parameters = parameters ?? new Dictionary<string, object>();
        }

        public string Sql { get; private set; }

        public IDictionary<string, object> Parameters { get; private set; }
    }

    /// <summary>
    /// A binding list that sorts by one or more properties and filters with
    /// "Property = value" terms joined by AND (a value matches when the property's text holds it).
    /// </summary>
    public class BindingListView<T> : BindingList<T>, IBindingListView
    {
        private readonly List<T> allItems;
        private ListSortDescriptionCollection sortDescriptions;
        private string filter;

        /// <summary>
        /// The list keeps two separate copies: the base list holds what is shown, and allItems
        /// holds the full set that every Refill filters and sorts. The caller's list is not kept.
        /// </summary>
        public BindingListView(IList<T> items) : base(new List<T>(items))
        {
            allItems = new List<T>(items);
        }

        protected override bool SupportsSortingCore { get { return true; } }

        protected override bool IsSortedCore { get { return sortDescriptions != null; } }

        protected override ListSortDirection SortDirectionCore
        {
            get { return sortDescriptions == null ? ListSortDirection.Ascending : sortDescriptions[0].SortDirection; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return sortDescriptions?[0].PropertyDescriptor; }
        }

        public bool SupportsAdvancedSorting { get { return true; } }

        public bool SupportsFiltering { get { return true; } }

        public ListSortDescriptionCollection SortDescriptions { get { return sortDescriptions; } }

        public string Filter
        {
            get { return filter; }
            set
            {
                filter = value;
                // Setting the filter rebuilds the list at once; a null or blank filter shows every
                // item.
                Refill();
            }
        }

        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            ApplySort(new ListSortDescriptionCollection(new[] { new ListSortDescription(property, direction) }));
        }

        public void ApplySort(ListSortDescriptionCollection sorts)
        {
            sortDescriptions = sorts;
            Refill();
        }

        protected override void RemoveSortCore()
        {
            sortDescriptions = null;
            Refill();
        }

        public void RemoveFilter()
        {
            Filter = null;
        }

        private void Refill()
        {
            IEnumerable<T> items = allItems.Where(Matches);
            if (sortDescriptions != null)
            {
                // Comparer<object>.Default compares through IComparable, so sort properties need
                // comparable values.
                var comparer = Comparer<object>.Default;
                var list = items.ToList();
                // Descriptions are tried in order, and the first non-zero comparison decides; a
                // descending one negates it. Example: City ascending then Name descending puts
                // Rome/Zoe before Rome/Ann.
                list.Sort((x, y) =>
                {
                    foreach (ListSortDescription sort in sortDescriptions)
                    {
                        var result = comparer.Compare(sort.PropertyDescriptor.GetValue(x), sort.PropertyDescriptor.GetValue(y));
                        if (result != 0)
                        {
                            return sort.SortDirection == ListSortDirection.Ascending ? result : -result;
                        }
                    }
                    return 0;
                });
                items = list;
            }
            // Change events are off while the list is emptied and refilled; ResetBindings then
            // raises a single reset, so bound controls redraw once.
            RaiseListChangedEvents = false;
            ClearItems();
            foreach (var item in items)
            {
                Add(item);
            }
            RaiseListChangedEvents = true;
            ResetBindings();
        }

        private bool Matches(T item)
        {
            if (string.IsNullOrWhiteSpace(filter))
            {
                return true;
            }
            var properties = TypeDescriptor.GetProperties(typeof(T));
            // Terms split only on " AND " in that case and with its spaces. Every term must match.
            foreach (var term in filter.Split(new[] { " AND " }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Only the first '=' divides name from value, so a value may contain '='. A term
                // with no '=' has an empty value, which any known property matches.
                var parts = term.Split(new[] { '=' }, 2);
                var property = properties.Find(parts[0].Trim(), true);
                var expected = parts.Length > 1 ? parts[1].Trim().Trim('\'') : string.Empty;
                // An unknown property fails the term. Convert.ToString turns a null value into an
                // empty string, which matches only an empty expected value.
                var actual = property == null ? null : Convert.ToString(property.GetValue(item));
                // Matching is a case-insensitive substring test, so "Name = 'ann'" accepts Joanne.
                if (actual == null || actual.IndexOf(expected, StringComparison.CurrentCultureIgnoreCase) < 0)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
