/*
 * Form contract exposing an action list container; the out parameter lets derived container types
 * stand in for it.
 */
using System.Windows.Forms;

namespace Fenrazo.Applications.Shell.Interfaces
{
    public interface IListViewForm<out TListViewContainer>
        where TListViewContainer : IActionListViewContainer
    {
        TListViewContainer ListViewContainer { get; }
    }
}
