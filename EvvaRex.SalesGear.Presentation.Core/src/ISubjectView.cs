/*
 * A view activated with a typed subject and assigned an untyped one.
 */
using System;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public interface ISubjectView<T> : IView, IDisposable
    {
        void Activate(T subject);
        void AssignSubject(object subject);
    }
}
