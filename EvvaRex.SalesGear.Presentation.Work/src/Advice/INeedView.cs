/*
 * Need view whose child solution views are pairs of an int and an IPresenter.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Work.Advice
{
    public interface INeedView : ISubjectView<Need>
	{
        List<Tuple<int, IPresenter>> SolutionViews { set; }
        Func<List<Tuple<int, IPresenter>>> GetChildViews { set; }
		/// <summary>
		/// A method called on the view; every other member here is only assigned.
		/// </summary>
		void ResetViews();
        Action<int> AddExistingSolutionViews { set; }
	}
}
