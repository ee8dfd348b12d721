/*
 * Generic disposable contract that turns one input into one output through Do.
 */
using System;

namespace Fenrazo.Applications.Shell.Interfaces
{
    public interface IActionDispacher<in TInput, out TOutput> : IDisposable
    {
        TOutput Do(TInput parameter);
    }
}
