using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Fenrazo.Applications.Shell.Extensions
{
    public static class ReflectionExtensions
    {
        /// <summary>
        /// The public and non-public instance methods of the object's type that carry
        /// <typeparamref name="T"/>.
        /// </summary>
        public static IEnumerable<MethodInfo> GetMethodsWithAttribute<T>(this object inspectee, bool inherit) where T : Attribute
        {
            return inspectee.GetType()
                .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(method => method.IsDefined(typeof(T), inherit));
        }
    }
}
