/*
 * Publish-subscribe contract keyed by channel: a subscriber can join or leave a channel and list
 * its channels, and a message is published to one channel. Unsubscribe has a per-channel overload
 * and a subscriber-only overload.
 */
using System.Collections.Generic;

namespace Fenrazo.Applications.Shell.Notifications
{
    public interface IPublisher<TChannel, TMessage>
    {
        void Subscribe(ISubscriber<TChannel, TMessage> subscriber, TChannel channel);

        void Unsubscribe(ISubscriber<TChannel, TMessage> subscriber, TChannel channel);

        void Unsubscribe(ISubscriber<TChannel, TMessage> subscriber);

        List<TChannel> GetSubscriptions(ISubscriber<TChannel, TMessage> subscriber);

        void Publish(TChannel channel, TMessage message);
    }
}
