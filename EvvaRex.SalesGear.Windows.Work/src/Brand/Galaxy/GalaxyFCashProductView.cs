/*
 * Binds a product's single and recurring agreements and a separate remuneration object to editor
 * controls, each through its own binding source and property state provider. The presenter fills
 * the combo lists and the note text through write-only properties, and the escalation-month combo
 * converts between stored month numbers and the current UI culture's month names. Both agreement
 * sources raise the same BindingComplete handler, which refreshes the remuneration binding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Presentation.Work.Brand.Galaxy;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work.Brand.Galaxy
{
	public partial class GalaxyFCashProductView : GalaxyFCashProductViewGen, IGalaxyFCashView
	{
		private readonly string[] _monthNames;

		public GalaxyFCashProductView()
		{
			InitializeComponent();
			// Month names come from the UI culture captured at construction, so index 0 is that
			// culture's first month. Both converters below depend on this array.
			_monthNames = Thread.CurrentThread.CurrentUICulture.DateTimeFormat.MonthNames;
			cbRecurringEscMonth.AddItems(_monthNames);
		}

		public override void Activate(InvestmentProduct subject)
		{
			base.Activate(subject);

			// Only the first agreement of each type is bound. If none exists, the source keeps the
			// type-only DataSource set in the designer.
			var singleAgreement = subject.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Single);
			if (singleAgreement != null) obsSingleAgreement.DataSource = singleAgreement;

			var recurringAgreement = subject.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Recurring);
			if (recurringAgreement != null) obsRecurringAgreement.DataSource = recurringAgreement;
		}

		public IEnumerable<SourceOfMoney> SourcesOfMoney { set { } }

		public Func<string> GetPartyName { get; set; }

		public System.Action<Domain.Party.PartyCore> EditParty { get; set; }

		public EvvaRex.SalesGear.Core.Sparse.SparseList<Domain.Work.Roles.Role, Domain.Party.PartyCore> LifeCovereds
		{
			set { }
		}

		public string LifeCoveredText { set { } }

		public IEnumerable<CMATopUpMonth> CMATopUpMonths
		{
			set { }
		}

		public IEnumerable<PaymentMethodType> SinglePaymentMethods
		{
			set
			{
				cbSinglePaymentMethod.AddItems(value);
			}
		}

		public IEnumerable<PaymentMethodType> RecurringPaymentMethods
		{
			set
			{
				cbRecurringPaymentMethod.AddItems(value);
			}
		}

		public IEnumerable<FundRedistribution> FundRedistributions
		{
			set { }
		}

		public IEnumerable<Frequency> RecurringFrequencies
		{
			set
			{
				cbRecurringFrequency.AddItems(value);
			}
		}

		public Remuneration AssetRemuneration
		{
			set { obsAssetRemuneration.DataSource = value; }
		}

		public bool ShowContractRoleBox
		{
			set { }
		}

		public bool ShowHasExistingEldaLixPlan
		{
			set { }
		}

		public bool ShowHasExistingEldaLixPlanWarningMess
		{
			set { }
		}

		public string VATNoteText
		{
			set
			{
				sliVATNote.Text = value;
			}
		}

		private void cbRecurringEscMonth_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			// Stored months are 1-based, so 3 displays as _monthNames[2]. Any non-positive int is
			// marked handled but keeps its raw value.
			if (e.Value != null && e.Value is int)
			{
				var v = (int)e.Value;
				if(v > 0)
				{
					e.Value = _monthNames[(int)e.Value - 1];
				}
				e.Handled = true;
			}
		}

		private void cbRecurringEscMonth_ParseEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			if (e.Value is string)
			{
				// FindIndex returns -1 for text not in the list, so unmatched text stores 0. A
				// matching name stores its index plus one, e.g. the third name gives 3.
				e.Value = Array.FindIndex(_monthNames, v => v == (string)e.Value) + 1;
				e.Handled = true;
			}
		}

		public override void DisableAll(bool disabled)
		{
			base.DisableAll(disabled);
			// Each provider's flag is set before its source is reset, so the bound controls
			// re-query their state.
			eepSingleAgreement.DisableAll = disabled;
			obsSingleAgreement.ResetBindings(false);
			eepRecurringAgreement.DisableAll = disabled;
			obsRecurringAgreement.ResetBindings(false);
			eepAssetRemuneration.DisableAll = disabled;
			obsSingleAgreement.ResetBindings(false);
		}

		private void obsSingleAgreement_BindingComplete(object sender, BindingCompleteEventArgs e)
		{
			// Runs after either agreement source completes a binding.
			obsAssetRemuneration.ResetBindings(false);
		}
	}
}
