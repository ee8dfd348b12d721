/*
 * Keeps a set of subscribers per channel and delivers each published message to them
 * asynchronously. Subscribe and Unsubscribe edit the channel-to-set map under a lock on the map
 * itself, and Publish reads it under the same lock, starting one task per subscriber so that
 * Receive runs off the caller's thread. Dispose empties every set and then the map through the
 * overridable OnDispose.
 */
namespace Fenrazo.Applications.Shell.Notifications
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Microsoft.Practices.ObjectBuilder2;

    public class Publisher<TChannel, TMessage> : IPublisher<TChannel, TMessage>, IDisposable
    {
        /// <summary>
        /// Shared by all methods and also used as the lock object; a channel's set stays in the map
        /// even after its last subscriber leaves.
        /// </summary>
        protected Dictionary<TChannel, HashSet<ISubscriber<TChannel, TMessage>>> Subscribers { get; private set; }

        public Publisher()
        {
            Subscribers = new Dictionary<TChannel, HashSet<ISubscriber<TChannel, TMessage>>>();
        }

        public void Subscribe(ISubscriber<TChannel, TMessage> subscriber, TChannel channel)
        {
            lock (Subscribers)
            {
                if (!Subscribers.ContainsKey(channel))
                {
                    Subscribers.Add(channel, new HashSet<ISubscriber<TChannel, TMessage>>());
                }
                if (!Subscribers[channel].Contains(subscriber))
                {
                    Subscribers[channel].Add(subscriber);
                }
            }
        }

        public void Unsubscribe(ISubscriber<TChannel, TMessage> subscriber, TChannel channel)
        {
            lock (Subscribers)
            {
                if (Subscribers.ContainsKey(channel) && Subscribers[channel].Contains(subscriber))
                {
                    Subscribers[channel].Remove(subscriber);
                }
            }
        }

        public void Unsubscribe(ISubscriber<TChannel, TMessage> subscriber)
        {
            // Channels are gathered under the lock first, then removed one call at a time, each
            // taking the lock again, so the list is a snapshot.
            GetSubscriptions(subscriber).ForEach(channel => Unsubscribe(subscriber, channel));
        }

        public List<TChannel> GetSubscriptions(ISubscriber<TChannel, TMessage> subscriber)
        {
            lock (Subscribers)
            {
                return (from s in Subscribers where s.Value.Contains(subscriber) select s.Key).ToList();
            }
        }

        public void Publish(TChannel channel, TMessage message)
        {
            lock (Subscribers)
            {
                if (Subscribers.ContainsKey(channel))
                {
                    // Tasks are only started while the lock is held; Receive may run after Publish
                    // returns, in any order across subscribers.
                    Subscribers[channel].ForEach(subscriber =>
                                                    {
                                            Task.Factory.StartNew(() => subscriber.Receive(channel, message));
                                            });
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Passes false, so OnDispose runs only on an explicit Dispose.
        /// </summary>
        ~Publisher()
        {
            Dispose(false);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
        }

        protected virtual void OnDispose()
        {
            lock (Subscribers)
            {
                Subscribers.ToList().ForEach(channel => channel.Value.Clear());
                Subscribers.Clear();
            }
        }
    }
}
