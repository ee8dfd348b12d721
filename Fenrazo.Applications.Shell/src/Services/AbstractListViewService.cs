/*
 * Base classes for list views of one entity type. The column layout is read from
 * ColumnLocalizationAttribute on the entity's properties. Subclasses supply the rows by overriding
 * List directly or by returning an IQueryable that is turned into a binding list. The
 * two-parameter variants also carry screen parameters for the view.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

using Fenrazo.Applications.Shell.Attributes;
using Fenrazo.Applications.Shell.Controllers;
using Fenrazo.Applications.Shell.Interfaces;

using Fenrazo.Applications.Framework;
using Fenrazo.Applications.Framework.Attributes;

namespace Fenrazo.Applications.Shell.Services
{
    /// <summary>
    /// TEntity must have a parameterless constructor.
    /// </summary>
    public abstract class AbstractListViewService<TEntity> : IListViewService 
        where TEntity : class, new()
    {
        public abstract string Name { get; }
        public abstract string ReportTitle { get; }
        public abstract string ReportFilename { get; }

        #region IListViewService Members

        /// <summary>
        /// Always typeof(TEntity), whatever subclass declares it.
        /// </summary>
        public Type EntityType
        {
            get { return typeof(TEntity); }
        }

        public virtual bool UpdateTitleOnLoad
        {
            get { return false; }
        }

        /// <summary>
        /// The filter is optional; how null is treated is left to each override.
        /// </summary>
        public abstract IBindingListView List(FiltersCollection filter = null);

        /// <summary>
        /// Only public instance properties that carry ColumnLocalizationAttribute are used, and
        /// attributes are not looked up on inherited declarations (inherit is false). They are
        /// sorted by the attribute's Order, and OrderBy is stable, so equal Orders keep the
        /// reflection order. For example, properties A (Order 2), B (no attribute) and C (Order 1)
        /// give the columns C, A. If no property has the attribute, the result is an empty array.
        /// </summary>
        public virtual ColumnDescription[] ListColumns()
        {
            return typeof(TEntity).GetProperties().Select(property => new
            { property, attribute = property.GetCustomAttributes<ColumnLocalizationAttribute>(false).FirstOrDefault() })
                                         .Where(a => a.attribute != null)
                                         .OrderBy(a => a.attribute.Order)
                                     .Select(a => new ColumnDescription
                                                      {
                                                          Type = a.property.PropertyType,
                                                          Name = a.property.Name,
                                                          Width = a.attribute.Width,
                                                          ShowNulls = a.attribute.ShowNulls,
                                                          Description = a.property.GetLocalizationString(a.attribute),
                                                      }).ToArray();
        }
        #endregion
    }

    /// <summary>
    /// Subclasses provide only GetQueryable; List wraps it.
    /// </summary>
    public abstract class AbstractQueryableListViewService<TEntity> : AbstractListViewService<TEntity> 
        where TEntity : class, new()
    {
        public abstract IQueryable<TEntity> GetQueryable(FiltersCollection filter = null);

        public override IBindingListView List(FiltersCollection filter = null)
        {
            var query = GetQueryable(filter);
            // A null query gives a null list, not an empty one, so callers must check.
            return query != null ? query.ToBindingListView() : null;
        }
    }

    /// <summary>
    /// Adds a Parameters property whose storage is left to the subclass.
    /// </summary>
    public abstract class AbstractListViewService<TEntity, TParameters> : AbstractListViewService<TEntity>, IListViewService<TParameters> 
        where TEntity : class, new()
        where TParameters : IScreenControllerParameters
    {
        public abstract TParameters Parameters { get; set; }
    }

    /// <summary>
    /// Queryable variant that also stores Parameters in an auto-property, so subclasses provide
    /// only GetQueryable.
    /// </summary>
    public abstract class AbstractQueryableListViewService<TEntity, TParameters> : AbstractListViewService<TEntity, TParameters> 
        where TEntity : class, new()
        where TParameters : class, IScreenControllerParameters
    {
        public abstract IQueryable<TEntity> GetQueryable(FiltersCollection filter = null);

        public override TParameters Parameters { get; set; }

        public override IBindingListView List(FiltersCollection filter = null)
        {
            var query = GetQueryable(filter);
            // Same null rule as the single-parameter queryable variant.
            return query != null ? query.ToBindingListView() : null;
        }
    }
}
