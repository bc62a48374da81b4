/*
 * Declares the view for one contract of a need's risk solution. NeedRiskContractPresenter sets its
 * caption and drilldown callbacks, and calls Refresh after a product drilldown closes.
 */
using System;

using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
	public interface INeedRiskContractView : ISubjectView<NeedRiskContractData>
	{
		bool ReadOnly { set; }
		string Caption { set; }
		int RowHeight { get; }
		void Refresh();
		Action<ContractLifeCoveredData, bool> ShowProductDrilldown { set; }
		Action<Contract, bool> ShowContractDrilldown { set; }
		Func<ContractLifeCoveredData, bool> CanExcludeProduct { set; }
	}
}
