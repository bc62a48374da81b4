/*
 * View contract that shows a set of work categories, with a callback from the presenter that runs
 * when the user picks a category.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work
{
    public interface ICategorySubmissionView : ISubjectView<IEnumerable<CategoryInfo>>
    {
        Action<CategoryInfo> SelectCategory { set; }
    }
}
