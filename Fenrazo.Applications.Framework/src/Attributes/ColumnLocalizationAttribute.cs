using System;

namespace Fenrazo.Applications.Framework.Attributes
{
    /// <summary>
    /// Marks an entity property as a list column: its order, width, whether nulls are shown and
    /// the resource that holds its caption.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class ColumnLocalizationAttribute : Attribute
    {
        public ColumnLocalizationAttribute()
        {
        }

        public ColumnLocalizationAttribute(string resourceName)
        {
            ResourceName = resourceName;
        }

        public string ResourceName { get; private set; }

        public int Order { get; set; }

        public int Width { get; set; }

        public bool ShowNulls { get; set; }
    }
}
