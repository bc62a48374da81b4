using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Advice
{
    /// <summary>
    /// View of one step of a need (participants, preferences, rationales...), bound to the need.
    /// </summary>
    public interface INeedSubjectView<T> : ISubjectView<T> where T : Need
    {
    }
}
