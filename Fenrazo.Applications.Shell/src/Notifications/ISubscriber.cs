/*
 * Receives a message together with its channel; both type parameters are contravariant.
 */
namespace Fenrazo.Applications.Shell.Notifications
{
    public interface ISubscriber<in TChannel, in TMessage>
    {
        void Receive(TChannel channel, TMessage message);
    }
}
