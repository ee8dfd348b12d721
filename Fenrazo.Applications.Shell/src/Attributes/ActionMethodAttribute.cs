using System;
using Fenrazo.Applications.Shell.Enums;

namespace Fenrazo.Applications.Shell.Attributes
{
    /// <summary>
    /// Marks a list service (or controller) method as an action shown as a button beside the
    /// list. Its caption is the resource <c>{prefix}_{method}</c> unless a resource name is given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class ActionMethodAttribute : LocalizationAttribute
    {
        public ActionMethodAttribute()
        {
            ListOrientation = Orientation.Vertical | Orientation.Horizontal;
            IsAvailable = true;
        }

        public ActionMethodAttribute(string resourceName) : base(resourceName)
        {
            ListOrientation = Orientation.Vertical | Orientation.Horizontal;
            IsAvailable = true;
        }

        /// <summary>
        /// The list orientations the action is shown in.
        /// </summary>
        public Orientation ListOrientation { get; set; }

        public bool IsAvailable { get; set; }

        /// <summary>
        /// The button name; unique among the buttons of a list.
        /// </summary>
        public string UnqiueName { get; set; }

        /// <summary>
        /// Run by the list's default action (double-click).
        /// </summary>
        public bool IsDefault { get; set; }

        public double Group { get; set; }

        public int Order { get; set; }
    }
}
