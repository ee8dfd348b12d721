/*
 * Exposes the Windows Forms control that hosts a list.
 */
using System.Windows.Forms;

namespace Fenrazo.Applications.Shell.Interfaces
{
    public interface IListViewContainer
    {
        Control ListContainer { get; }
    }
}
