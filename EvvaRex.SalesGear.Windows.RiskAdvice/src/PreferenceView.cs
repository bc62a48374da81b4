/*
 * Shows the preference editors for a risk need. Option lists arrive through the write-only
 * setters, and the recommendation grid is bound to a sparse list. Activate binds the current need
 * and stores it for the share disposition button. DisableAll passes the disabled flag to both
 * property state providers and then refreshes all three binding sources.
 */
using System;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Presentation.RiskAdvice;
using EvvaRex.SalesGear.Presentation.Work.Advice;
using EvvaRex.SalesGear.Windows.RiskAdvice.Properties;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.RiskAdvice.Info;

namespace EvvaRex.SalesGear.Windows.RiskAdvice
{
	[EnableNavigation]
	public partial class PreferenceView : PreferenceSubjView, IPreferenceView
	{
		public PreferenceView ()
		{
			InitializeComponent ();

			// The share disposition button and its spacer are hidden from the layout as soon as
			// the designer setup has run.
			esiShareDisposition.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			lciShareDisposition.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
		}

		public override void DisableAll (bool disabled)
		{
			base.DisableAll (disabled);
			eepBuySell.DisableAll = disabled;
			eepRecommendation.DisableAll = disabled;
			// Passing false tells each binding source that only values changed, not the schema, so
			// the bound editors re-read and show the new disabled state.
			obsView.ResetBindings (false);
			obsBuySell.ResetBindings (false);
			obsRecommendation.ResetBindings (false);
		}

		private RiskNeed riskNeed;

		public override void Activate (RiskNeed subject)
		{
			base.Activate (subject);
			// Only a BuySellNeed replaces the ownership data source; for other needs obsBuySell
			// keeps its previous source, which starts as the BuySellNeed type set in the designer.
			if (subject is BuySellNeed) {
				obsBuySell.DataSource = subject as BuySellNeed;
			}
			// Overheads replacer needs get the plain "Cover Style" label, and every other need
			// gets the death benefit wording.
			if (subject is BusinessOverheadsReplacerNeed) {
				sliCoverStyle.Text = "Cover Style";
			} else {
				sliCoverStyle.Text = "Cover Style for Death Benefit";
			}
			this.riskNeed = subject;
		}

		public bool ShowConformingLabel { set { sliConforming.Visibility = ViewCore.Visibility (value); } }

		public bool ShowOwnershipQuestion { set { lcgOwnership.Visibility = ViewCore.Visibility (value); } }

		IEnumerable<SolutionStructurePreference> IPreferenceView.SolutionStructurePreferences {
			set { cbeSolutionStructure.AddItems (value); }
		}

		public SparseList<SelectedRecommendation, RecommendationInfo> SelectedRecommendations {
			set { obsRecommendation.DataSource = value; }
		}

		IEnumerable<CoverStylePreference> IPreferenceView.CoverStylePreferences {
			set { cbeCoverStyle.AddItems (value); }
		}

		IEnumerable<CoverIncreasePreference> IPreferenceView.CoverIncreasePreferences {
			set { cbeCoverIncrease.AddItems (value); }
		}

		IEnumerable<PremiumIncreasePreference> IPreferenceView.PremiumIncreasePreferences {
			set { cbePremiumIncrease.AddItems (value); }
		}

		IEnumerable<GuaranteedTermPreference> IPreferenceView.GuaranteedTermPreferences {
			set { cbeGuaranteedTerm.AddItems (value); }
		}

		private void ceInclude_Enter (object sender, EventArgs e)
		{
			// On entry to the check box, a row with no entity stays editable, while a row whose
			// recommendation info is Required becomes read-only and cannot be toggled.
			var current = (SparseEntry<SelectedRecommendation, RecommendationInfo>)obsRecommendation.Current;
			if (current.Entity == null)
				ceInclude.ReadOnly = false;
			else
				ceInclude.ReadOnly = current.Entity.Info.Required;
		}

		private void sbShareDisposition_Click (object sender, EventArgs e)
		{
			if (this.riskNeed is BuySellNeed) {
				var need = this.riskNeed as BuySellNeed;

				var items = need.CreateShareDispositionMatrix ();
				if (items != null && items.Count > 0) {
					// i numbers the matrix items and j numbers the parties within each item, both
					// starting at 1, so the second party of the first item is reported as 1 and 2.
					// One message is shown per party.
					int i = 0, j;
					foreach (var item in items) {
						i++;
						j = 0;
						foreach (var prop in item.Parties) {
							j++;

							var str = string.Format (Resources.ShareDispositionMsg, 
							           i,
							           item.MainParty.FullNameByFirstName,
							           item.MainPartyPremium,
							           j,
							           prop.Party.FullNameByFirstName,
							           prop.Interest,
							           prop.ExistingCover,
							           prop.NewCoverAmount,
							           prop.Premium,
							           prop.SharePurchased,
							           prop.AssociatesShare,
							           prop.ShareDisposition
							);
							need.Rules.MessagingService.Show (str);
						}
					}
				}
				else {
					// A null or empty matrix produces a single "Empty" message.
					need.Rules.MessagingService.Show ("Empty");					
				}
			}
			else {
				riskNeed.Rules.MessagingService.Show ("Only applicable for Buy and Sell");
			}
		}

		private void rgConforming_SelectedIndexChanged (object sender, EventArgs e)
		{
		}
	}
}
