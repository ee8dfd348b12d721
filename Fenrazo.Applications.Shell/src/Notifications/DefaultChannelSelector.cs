/*
 * Maps a type to one channel, its Name without namespace; for example, typeof(EntityNotification)
 * gives "EntityNotification".
 */
using System;
using System.Collections.Generic;
using Fenrazo.Applications.Framework;

namespace Fenrazo.Applications.Shell.Notifications
{
    public class DefaultChannelSelector : IChannelSelector
    {
        public IEnumerable<string> GetChannels(Type type)
        {
            return new[] { type.Name };
        }
    }
}
