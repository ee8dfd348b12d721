/*
 * Contract for an about screen, shown with a status provider and a sequence of component
 * providers.
 */
using Fenrazo.Applications.Shell.Services;
using System.Collections.Generic;

namespace Fenrazo.Applications.Shell.Interfaces
{
    public interface IAboutScreen
    {
        void Show(IStatusProvider status, IEnumerable<IComponentProvider> components);
    }
}
