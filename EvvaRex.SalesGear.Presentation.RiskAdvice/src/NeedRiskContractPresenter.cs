/*
 * Presents one contract within a need's risk solution and lets the user open its products or the
 * contract itself in modal dialogs. The constructor wires the view's callbacks to private methods,
 * and Activate activates the view and builds a caption from the contract's contracting parties.
 * Before each drilldown the current ribbon state is saved, so the next ConfigureRibbon call
 * restores it instead of building a new one. When a product drilldown was editable, a zero premium
 * is recalculated once the dialog closes.
 */
using System;
using System.Linq;
using System.Text;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.RiskAdvice.Info;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Risk;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
	public class NeedRiskContractPresenter : SubjectPresenter<INeedRiskContractView, NeedRiskContractData>
	{
		/// <summary>
		/// Holds the ribbon state captured when a drilldown starts. It is null until a drilldown
		/// runs and goes back to null when ConfigureRibbon consumes it.
		/// </summary>
		RibbonState _state;

		#region Construction
		public NeedRiskContractPresenter(INeedRiskContractView view)
			: base(view)
		{
			view.ShowProductDrilldown = ShowProductDrilldown;
			view.ShowContractDrilldown = ShowContractDrilldown;
			view.CanExcludeProduct = CanExcludeProduct;
		}
		#endregion

		#region Private implementation

		/// <summary>
		/// Products whose recommendation is the original product or an original product rider can't
		/// be excluded; every other recommendation type can.
		/// </summary>
		bool CanExcludeProduct(ContractLifeCoveredData lifeCoveredData)
		{
			return
				lifeCoveredData.Recommendation.Info.RecommendationType != RecommendationType.OriginalProduct &&
				lifeCoveredData.Recommendation.Info.RecommendationType != RecommendationType.OriginalProductRider;
		}

		void ShowProductDrilldown(ContractLifeCoveredData lifeCoveredData, bool readOnly)
		{
			_state = State;

			ApplicationController.RunModal(lifeCoveredData.Product, subject =>
			{
				// Control editing in product view using readOnly
				ProductViewInitialize(subject.View, readOnly);
			});

			// Only an editable drilldown can have changed the product, so the premium is checked
			// only then, inside a two-step waiting indicator.
			if (readOnly == false)
			{
				using (IBusyWaiting waiting = WaitingService.Start(2))
				{
					waiting.Step();

					// For a product under a RiskProduct, the premium is checked and calculated on
					// that parent rather than on the product itself. Only a premium of exactly
					// zero triggers Calculate.
					if (lifeCoveredData.Product.GetParent<RiskProduct>() is RiskProduct riskProduct)
					{
						if (riskProduct.Premium == 0)
						{
							riskProduct.Calculate();
						}
					}
					else
					{
						if (lifeCoveredData.Product.Premium == 0)
						{
							lifeCoveredData.Product.Calculate();
						}
					}

					waiting.Step();
				}
			}

			// Runs in both modes, so the grid always reflects the product after its dialog closes.
			View.Refresh();
		}

		public override void ConfigureRibbon(RibbonState state)
		{
			// A saved state replaces everything in the incoming state and is then cleared, so
			// later calls take the normal path; the base configuration still runs afterwards in
			// both cases.
			if (_state != null)
			{
				state.Clear();
				state.Merge(_state);
				_state = null;
			}

			base.ConfigureRibbon(state);
		}

		void ShowContractDrilldown(Contract contract, bool readOnly)
		{
			_state = State;

			ApplicationController.RunModal(contract, subject =>
			{
				// Control editing in contract view using readOnly
				ContractViewInitialize(subject, readOnly);
			});

			// Rebuilds the caption from the contract's current roles after the dialog closes. The
			// view itself isn't refreshed here, unlike after a product drilldown.
			SetViewCaption();
		}

		void ProductViewInitialize(IView view, bool readOnly)
		{
			if (view is IRiskProductView riskProductView)
			{
				riskProductView.DisableAll(readOnly);
			}
		}

		void ContractViewInitialize(IPresenter presenter, bool readOnly)
		{
			if (presenter is GreenlightContractPresenter contractPresenter)
			{
				contractPresenter.DisableAll(readOnly);
				contractPresenter.ReadOnly = readOnly;
			}
		}
		#endregion

		#region Protected implementation

		public override void Activate(NeedRiskContractData subject)
		{
			base.Activate(subject);

			var view = View;
			view.Activate(subject);

			SetViewCaption();
		}

		/// <summary>
		/// Builds the caption from the contracting-party roles, joined with "; ". For a standard
		/// buy-sell need it lists the original parties with their death cover to two decimals, for
		/// example "P (50.00%)", or "R (P, 50.00%)" when the party replaces R. Otherwise it lists
		/// only the non-original parties, without percentages. A role with no party returns early
		/// and leaves the previous caption in place.
		/// </summary>
		void SetViewCaption()
		{
			var text = new StringBuilder();

			if (Subject.Need is BuySellNeed buySellNeed && buySellNeed.SolutionStructure == SolutionStructurePreferences.Standard)
			{
				foreach (var contractingPartyRole in Subject.Contract.Roles.Where(role => role.Info.Type == RoleType.ContractingParty)
					.Cast<ContractingPartyRole>()
					.Where(contractingPartyRole => contractingPartyRole.OriginalCP))
				{
					if (contractingPartyRole.Party == null)
					{
						return;
					}

					if (text.Length > 0)
					{
						text.Append("; ");
					}

					if (contractingPartyRole.ReplacedCP != null)
					{
						text.Append(contractingPartyRole.ReplacedCP.FullNameByFirstName);
						text.Append(" (");
						text.Append(contractingPartyRole.Party.FullNameByFirstName);
						text.AppendFormat(", {0:F2}%", contractingPartyRole.DeathCoverPercentage);
						text.Append(")");
					}
					else
					{
						text.AppendFormat("{0} ({1:F2}%)", contractingPartyRole.Party.FullNameByFirstName, contractingPartyRole.DeathCoverPercentage);
					}
				}
			}
			else
			{
				foreach (var contractingPartyRole in Subject.Contract.Roles.Where(role => role.Info.Type == RoleType.ContractingParty).Cast<ContractingPartyRole>())
				{
					if (contractingPartyRole.OriginalCP == false)
					{
						if (contractingPartyRole.Party == null)
						{
							return;
						}

						if (text.Length > 0)
						{
							text.Append("; ");
						}

						if (contractingPartyRole.ReplacedCP != null)
						{
							text.Append(contractingPartyRole.ReplacedCP.FullNameByFirstName);
							text.Append(" (");
							text.Append(contractingPartyRole.Party.FullNameByFirstName);
							text.Append(")");
						}
						else
						{
							text.Append(contractingPartyRole.Party.FullNameByFirstName);
						}
					}
				}
			}

			View.Caption = text.ToString();
		}
		#endregion
	}
}
