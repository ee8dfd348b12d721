/*
 * Startup task with a numeric priority, a background flag and a phase before, during or after
 * login, executed through Run.
 */
namespace Fenrazo.Applications.Shell.Services
{
    public interface IStartupService
    {
        bool Run();

        int Priority { get; }

        bool IsBackground { get; }

        StartupOrder Order { get; }
    }

    public enum StartupOrder
    {
        PreLogin = 0,
        Login = 1,
        PostLogin = 2
    }
}
