/*
 * Adds a nested details list container to a list container.
 */
using System.Windows.Forms;

namespace Fenrazo.Applications.Shell.Interfaces
{
    public interface IDetailsListViewContainer : IListViewContainer
    {
        IListViewContainer DetailsContainer { get; }
    }
}
