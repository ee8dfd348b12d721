using System;
using System.Collections;
using System.Collections.Generic;

namespace Fenrazo.Applications.Shell.Controllers
{
    /// <summary>
    /// Filter values of a list, keyed by filter enum values.
    /// </summary>
    public class FiltersCollection : IEnumerable<KeyValuePair<object, object>>
    {
        private readonly Dictionary<object, object> filters = new Dictionary<object, object>();

        /// <summary>
        /// The value of a filter; null when it is not set.
        /// </summary>
        public object this[object key]
        {
            get
            {
                object value;
                return filters.TryGetValue(key, out value) ? value : null;
            }
        }

        public void Add(object key, object value)
        {
            filters.Add(key, value);
        }

        /// <summary>
        /// Adds the filter or overwrites its value.
        /// </summary>
        public void Set(object key, object value)
        {
            filters[key] = value;
        }

        public void Clear()
        {
            filters.Clear();
        }

        public IEnumerator<KeyValuePair<object, object>> GetEnumerator()
        {
            return filters.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// A column of a list: property name, type, width, whether nulls are shown and caption.
    /// </summary>
    public class ColumnDescription
    {
        public Type Type { get; set; }
        public string Name { get; set; }
        public int Width { get; set; }
        public bool ShowNulls { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Parameters handed to a screen and its list services.
    /// </summary>
    public interface IScreenControllerParameters
    {
    }

    /// <summary>
    /// The controller of a child window.
    /// </summary>
    public interface IScreenController : IDisposable
    {
        /// <summary>
        /// True once its window has closed.
        /// </summary>
        bool Disposing { get; }

        bool IsDisposed { get; }

        void Focus();
    }
}
