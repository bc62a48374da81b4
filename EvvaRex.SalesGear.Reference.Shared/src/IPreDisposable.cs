/*
 * Adds a PreDispose step to IDisposable, which implementers supply along with Dispose.
 */
using System;

namespace EvvaRex.SalesGear.Reference.Shared
{
    public interface IPreDisposable : IDisposable
    {
        void PreDispose();
    }
}
