// Stand-in for the ForEach extension of the old dependency-injection container's builder
// namespace, which no served package provides. Only the member the project calls.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.ObjectBuilder2
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Runs the action on each item in order.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> sequence, Action<T> action)
        {
            foreach (var item in sequence)
            {
                action(item);
            }
        }
    }
}
