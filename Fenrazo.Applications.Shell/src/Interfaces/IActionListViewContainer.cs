/*
 * Adds an orientation and an action control to a list container.
 */
using Fenrazo.Applications.Shell.Enums;
using System.Windows.Forms;

namespace Fenrazo.Applications.Shell.Interfaces
{
    public interface IActionListViewContainer : IListViewContainer
    {
        /// <summary>
        /// Qualified so it does not clash with System.Windows.Forms.Orientation, which the imports
        /// also bring in.
        /// </summary>
        Enums.Orientation Orientation { get; }
        Control ActionContainer { get; }
    }
}
