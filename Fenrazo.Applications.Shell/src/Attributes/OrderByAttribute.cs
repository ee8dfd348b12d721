using System;

namespace Fenrazo.Applications.Shell.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class OrderByAttribute : Attribute
    {
        /// <summary>
        /// Defaults to true through the parameterless constructor and can only be set at
        /// construction.
        /// </summary>
        public bool Ascending { get; private set; }
        /// <summary>
        /// Double, so a priority can be placed between two existing ones, such as 1.5 between 1
        /// and 2, and still be set as a named attribute argument.
        /// </summary>
        public double Priority { get; set; }

        public OrderByAttribute() : this(true)
        {
        }

        public OrderByAttribute(bool ascending)
        {
            Ascending = ascending;
        }
    }
}
