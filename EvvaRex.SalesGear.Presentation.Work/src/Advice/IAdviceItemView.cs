/*
 * View over an AdviceItem whose GetLandingView presenter factory can be both assigned and read
 * back.
 */
using System;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Advice
{
    public interface IAdviceItemView : ISubjectView<AdviceItem>
    {
        Func<IPresenter> GetLandingView { get; set; }
    }
}
