/*
 * Start, stop and restart operations, each returning a boolean.
 */
namespace Fenrazo.Applications.Shell.Services
{
    public interface IService
    {
        bool Start();

        bool Stop();

        bool Restart();
    }
}
