/*
 * Kinds of withdrawal: term, life or investment-funded income, top-up, capital preservation,
 * guaranteed.
 */
namespace EvvaRex.SalesGear.Domain.Work.Withdrawals.Info
{
	public enum WithdrawalType
	{
		IncomeForTerm = 0,
		IncomeForLife = 1,
		InvestmentFundedIncome = 2,
		TopUp = 3,
		CapitalPreservationOption = 4,
		Guaranteed = 5
	}
}
