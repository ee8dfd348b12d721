/*
 * Extends a list service with add, edit, delete and a typed query for a reference-type entity, and
 * every method's filters default to null.
 */
using Fenrazo.Applications.Shell.Controllers;
using Fenrazo.Applications.Framework;

namespace Fenrazo.Applications.Shell.Interfaces
{
    public interface IEditListViewService<TEntity> : IListViewService where TEntity : class
    {
        TEntity Add(FiltersCollection filters = null);
        
        IQuerySql<TEntity> GetQuerySql(FiltersCollection filter = null);

        TEntity Edit(TEntity entity, FiltersCollection filters = null);

        bool Delete(TEntity entity, FiltersCollection filters = null);
    }
}
