/*
 * A list view is given a whole list of subjects at once and reports activation, deactivation and
 * selection back through callbacks its owner assigns.
 */
using System;
using System.Collections.Generic;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public interface IListView<TSubject> : IView, IDisposable
    {
        void List(IList<TSubject> subjects);
        Action<TSubject> ActivateSubject { set; }
        Func<bool> DeactivateSubject { set; }
        Action<IEnumerable<TSubject>> SelectSubjects { set; }
    }
}
