using System;

namespace Fenrazo.Applications.Shell.Attributes
{
    /// <summary>
    /// Specifies whether a class is available at runtime.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class AvailableAttribute : Attribute
    {
        public AvailableAttribute(bool isAvailable)
        {
            IsAvailable = isAvailable;
        }

        public bool IsAvailable { get; private set; }
    }

    /// <summary>
    /// Parameters of an availability check.
    /// </summary>
    public interface IAvailableParameters
    {
    }
}
