/*
 * Applies theme colors to a given Windows Forms form.
 */
using Fenrazo.Applications.Shell.Services;
using System.Windows.Forms;

namespace Fenrazo.Applications.Shell.Interfaces
{
    public interface IThemeService
    {
        void ApplyColors(Form form);
    }
}
