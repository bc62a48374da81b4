/*
 * Event arguments that carry a subject of type T, set at construction and settable afterward.
 */
using System;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public class SubjectEventArgs<T>:EventArgs
    {
        public T Subject { get; set;}

        public SubjectEventArgs(T subject)
        {
            Subject = subject;
        }
    }
}
