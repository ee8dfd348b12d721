/*
 * Form-level add, edit, delete and refresh commands, each returning a boolean.
 */
namespace Fenrazo.Applications.Shell.Services
{
    public interface IEditFormService
    {
        bool Add();

        bool Edit();

        bool Delete();

        bool Refresh();
    }
}
