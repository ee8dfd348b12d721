/*
 * Returns the channel names that correspond to a given type.
 */
using System;
using System.Collections.Generic;

namespace Fenrazo.Applications.Shell.Notifications
{
    public interface IChannelSelector
    {
        IEnumerable<string> GetChannels(Type type);
    }
}
