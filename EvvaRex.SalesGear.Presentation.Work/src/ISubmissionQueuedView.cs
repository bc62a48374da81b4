/*
 * Modal view whose ShowSubmissionList action can be both assigned and read back.
 */
using System;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work
{
    public interface ISubmissionQueuedView : IModalView
    {
        Action ShowSubmissionList { get; set; }
    }
}
