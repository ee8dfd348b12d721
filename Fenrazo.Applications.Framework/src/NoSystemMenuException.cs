/*
 * An exception type with no fields of its own, whose constructors all pass straight to the
 * matching Exception constructors.
 */
using System;

namespace Fenrazo.Applications.Framework
{
  [Serializable]
  public class NoSystemMenuException : Exception
  {
    public NoSystemMenuException() : base() { }
    public NoSystemMenuException(string message) : base(message) { }
    public NoSystemMenuException(string message, Exception innerException) : base(message, innerException) { }
    /// <summary>
    /// Lets serialization rebuild the exception from stored data, as the Serializable attribute
    /// requires.
    /// </summary>
    protected NoSystemMenuException(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext sc) : base(si, sc) { }
  }
}
