using System.ComponentModel;
using System.Linq;

using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Shell.Attributes;
using Fenrazo.Applications.Shell.Controllers;

namespace Fenrazo.Applications.Shell.Services
{
    /// <summary>
    /// List source backed by an IQuerySql rather than an IQueryable.
    /// </summary>
    public abstract class AbstractQuerySqlListViewService<TEntity> : AbstractListViewService<TEntity> 
        where TEntity : class, new()
    {
        public abstract IQuerySql<TEntity> GetQuerySql(FiltersCollection filter = null);

        /// <summary>
        /// Generates an IBindingListView using the QuerySql
        /// </summary>
        /// <param name="filter">Any filter that is specific for the query</param>
        /// <returns>An IBindingListView with the list of entities returned from the queryable object</returns>
        public override IBindingListView List(FiltersCollection filter = null)
        {
            var query = GetQuerySql(filter);
            // A null query gives a null list rather than an empty one, so callers must handle
            // null.
            return query != null ? query.ToBindingListView() : null;
        }
    }
}
