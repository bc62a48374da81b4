/*
 * Non-generic and generic subject presenter contracts. The generic one redeclares Subject and
 * Activate with type T, hiding the object-typed members of its base.
 */
using System;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public interface ISubjectPresenter : IPresenter,IDisposable
    {
        object Subject { get; }
        void Activate(object subject);
        void AssignSubject();
    }
 
    public interface ISubjectPresenter<T> : ISubjectPresenter, IPresenter,IDisposable where T:class 
    {
        T Subject { get; }
        void Activate(T subject);
    }
}
