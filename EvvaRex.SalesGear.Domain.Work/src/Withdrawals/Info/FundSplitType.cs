/*
 * Ways to split a withdrawal: equally, by specific funds, or proportionately.
 */
namespace EvvaRex.SalesGear.Domain.Work.Withdrawals.Info
{
	public enum FundSplitType
	{
		EquallyAcrossFunds = 0,
		SpecificFunds = 1,
		ProportionateAcrossFunds = 2
	}
}
