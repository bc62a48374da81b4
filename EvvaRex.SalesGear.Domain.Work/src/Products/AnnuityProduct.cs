/*
 * Two rules keyed on SourceOfMoney adjust the agreements under an annuity product. For the Dir135
 * source, any upfront remuneration fee above zero is set to zero with a warning, and then a
 * Percentage change is raised on every remuneration. For any source other than RA, ApplyPIGS is
 * switched on for each agreement where it is off and its PIGS state is not Hidden.
 */
namespace EvvaRex.SalesGear.Domain.Work.Products
{
	using EvvaRex.SalesGear.Core;
	using EvvaRex.SalesGear.Core.Data;
	using EvvaRex.SalesGear.Domain.Party;
	using EvvaRex.SalesGear.Domain.Work.Remunerations;
	using EvvaRex.SalesGear.Domain.Work.Agreements;

	[AllowParent]
	public class AnnuityProduct : InvestmentProduct
	{
		[Rule("SourceOfMoney")]
		public virtual void RuleDir135InitialAdviserFee(AnnuityProduct sender, Rule e)
		{
			if (SourceOfMoney == Products.Info.SourceOfMonies.Dir135)
			{
				foreach (Agreement agreement in Agreements)
				{
					foreach (Remuneration remuneration in agreement.Remunerations)
					{
						if (remuneration.RemunerationAgreementInfo.Info.Code == Reference.Shared.RemunerationCodes.UpfrontRemunerationFee)
						{
							// With a null Percentage the comparison with zero is already false, so
							// the null test adds nothing to the result.
							if (remuneration.Percentage > 0 && remuneration.Percentage != null)
							{
								remuneration.Percentage = 0;

								e.Status = Status.Warning;
								e.Message = EvvaRex.SalesGear.Domain.Work.Properties.Resources.prod_Dir135InitialAdviserFee;
							}
						}
					}
				}
			}

			// Make sure front end updates.
			foreach (Agreement agreement in Agreements)
				foreach (Remuneration remuneration in agreement.Remunerations)
					remuneration.OnPropertyChanged("Percentage");
		}

		[Rule("SourceOfMoney")]
		public virtual void RuleApplyPIGS(AnnuityProduct sender, Rule e)
		{
			// The warning message is the same however many agreements are changed.
			if (SourceOfMoney != Products.Info.SourceOfMonies.RA)
			{
				foreach (Agreement agreement in Agreements)
				{
					if (!agreement.ApplyPIGS && agreement.Info.StatePIGS != State.Hidden)
					{
						agreement.ApplyPIGS = true;
						e.Status = Status.Warning;
						e.Message = EvvaRex.SalesGear.Domain.Work.Properties.Resources.prod_ApplyPIGS;
					}
				}
			}
		}
	}
}
