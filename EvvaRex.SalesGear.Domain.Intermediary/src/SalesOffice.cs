/*
 * Models a sales or submission office that an Intermediary can hold as its parent. Properties are
 * stored through SetValue, and methods tagged Rule, State and ChildState act on the property names
 * they list: they validate values, set field states, and set states for fields of the SalesManager
 * and Submitter people. Most of them depend on Channel. Channel decides which broker fields are
 * kept and whether a submitter or sales manager is needed, and a Channel or Territory change
 * clears the defaults flag on the parent intermediary's commission option.
 */
using System;
using System.Linq;
using System.Text;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Domain.Intermediary.Properties;

namespace EvvaRex.SalesGear.Domain.Intermediary
{
    [AllowParent]
    public class SalesOffice : Entity<Guid>
    {
        private Territory _territory;
        private Channel _channel;
        private BankBrokerType _bankBrokerType;
        private BrokerType _brokerType;
        private GroupSchemeType _groupSchemeType;
        private string _branchName;
        private Region _region;
        private string _otherRegion;
        private Person _salesManager;
        private Person _submitter;
        private string _brokerageName;
        private string _submitterBranchName;
        private string _salesCentreCode;

        [CultureDisplayName("BranchName")]
        public virtual string BranchName
        {
            get { return _branchName; }
            set { SetValue(ref _branchName, value); }
        }

        public virtual Territory Territory
        {
            get { return _territory; }
            set { SetValue(ref _territory, value); }
        }

        public virtual Channel Channel
        {
            get { return _channel; }
            set { SetValue(ref _channel, value); }
        }

        public virtual Region Region
        {
            get { return _region; }
            set { SetValue(ref _region, value); }
        }

        public virtual string OtherRegion
        {
            get { return _otherRegion; }
            set { SetValue(ref _otherRegion, value); }
        }

        [CultureDisplayName("SalesCentreCode")]
        public virtual string SalesCentreCode
        {
            get { return _salesCentreCode; }
            set { SetValue(ref _salesCentreCode, value); }
        }

		[ResetId]
		[CultureDisplayName("SalesManager")]
		public virtual Person SalesManager
		{
			get { return _salesManager; }
			set { SetValue(ref _salesManager, value); }
		}

        [CultureDisplayName("Submitter")]
		[ResetId]
        public virtual Person Submitter
        {
            get { return _submitter; }
            set { SetValue(ref _submitter, value); }
        }

        [CultureDisplayName("SubmitterBranchName")]
        public virtual string SubmitterBranchName
        {
            get { return _submitterBranchName; }
            set { SetValue(ref _submitterBranchName, value); }
        }

        [CultureDisplayName("BrokerType")]
        public virtual BrokerType BrokerType
        {
            get { return _brokerType; }
            set { SetValue(ref _brokerType, value); }
        }

        [CultureDisplayName("GroupSchemeType")]
        public virtual GroupSchemeType GroupSchemeType
        {
            get { return _groupSchemeType; }
            set { SetValue(ref _groupSchemeType, value); }
        }

        [CultureDisplayName("BankBrokerType")]
        public virtual BankBrokerType BankBrokerType
        {
            get { return _bankBrokerType; }
            set { SetValue(ref _bankBrokerType, value); }
        }

        public virtual string BrokerageName
        {
            get { return _brokerageName; }
            set { SetValue(ref _brokerageName, value); }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // An office with no branch name shows a placeholder text. When a Region is set, " - "
            // and the region's text are appended after the name.
            sb.Append(string.IsNullOrEmpty(BranchName) ? "New Sales/Submission Office" : BranchName);
            if (Region != null)
            {
                sb.Append(" - " + Region);
            }

            return sb.ToString();
        }

		/// <summary>
		/// True only for PFA-channel offices whose sales centre code starts with one of six
		/// two-letter prefixes, compared after upper-casing. For example, "ey12" gives "EY" and
		/// returns true under PFA, but false under any other channel.
		/// </summary>
		public virtual bool IsEmerald()
		{
			// The length check keeps Substring(0, 2) from throwing on a one-character code.
			if (string.IsNullOrEmpty(this.SalesCentreCode) || this.SalesCentreCode.Length < 2)
				return false;

			string ac = this.SalesCentreCode.ToUpper().Substring(0, 2);
			if (this.Channel == Channels.PFA)
			{
				if (ac == "EY" || ac == "AF" || ac == "CY" || ac == "JH" || ac == "LH" || ac == "GH")
					return true;
			}

			return false;
		}

		#region Rules

        [Rule("SalesCentreCode")]
        public virtual void RuleValidSalesCentreCode(SalesOffice sender, Rule e)
        {
			// A null or empty code passes. Any other code must be exactly four characters, so
			// "AB1" is an error and "AB12" is Ok.
			if(!string.IsNullOrEmpty(SalesCentreCode) && SalesCentreCode.Length != 4)
			{
				e.Status = Status.Error;
				e.Message = Resources.ErrSalesCentreCode;
			}
			else
				e.Status = Status.Ok;
        }

        [Rule("Channel", "BrokerType")]
		public virtual void RuleCheckBankBrokerType(object sender, Rule e)
		{
			// A bank broker type only applies when the broker type is Bank, so it is cleared
			// otherwise.
			if (BrokerType != BrokerTypes.Bank && BankBrokerType != null)
				BankBrokerType = null;

			// Outside BD every broker field is blanked; BrokerageName becomes an empty string
			// rather than null.
			if (Channel != Channels.BD)
			{
				BrokerType = null;
				BankBrokerType = null;
				BrokerageName = String.Empty;
			}

            e.Status = Status.Ok;
		}

		[Rule("Channel","Territory")]
		public virtual void RuleTriggerCommissionPaymentOption(object sender, Rule e)
		{
			// With no channel, the commission option is left untouched.
			if (Channel != null)
			{
				//if the intermediary has already chosen as and when
				//then this value should no longer be set by trigger the value should 
				//always be retrieved from intermediary
				Domain.Intermediary.Intermediary imed =
					this.GetParent<Domain.Intermediary.Intermediary>(); 
				// An office not yet attached to an intermediary has no commission option to
				// update, so the rule stops here.
				if (imed == null)
					return;

				CommissionPaymentOption cpo = imed.CommissionPaymentOption;

				// The flag is cleared before the change notice so that listeners read the updated
				// state.
				cpo.DefaultCommissionValues = false;

				//inform the UI that this value has been changed
				cpo.OnPropertyChanged("ChosenCommissionPaymentOption");
			}
		}

		#endregion

		#region States

		[State("Channel")]
		public virtual void DefaultRequired(SalesOffice sender, PropertyState e)
		{
			// Channel is required on every office.
			e.State = State.Required;
		}

		[State("OtherRegion")]
		public virtual void OtherRegionEnabled(SalesOffice sender, PropertyState e)
		{
			// Region is compared with the entry keyed "Other" in Regions.Items. Any other region,
			// or none at all, disables OtherRegion.
			if (Region == Regions.Items["Other"])
				e.State = State.Required;
			else
				e.State = State.Disabled;
		}

		[State("Submitter", "SubmitterBranchName")]
		public virtual void SubmitterRequired(SalesOffice sender, PropertyState e)
		{
			// Both submitter fields are required outside the BD channel, including on an office
			// with no channel yet, and are Ok within BD.
			if (Channel != Channels.BD)
				e.State = State.Required;
			else
				e.State = State.Ok;
		}

		[State("SalesManager")]
		public virtual void SalesmanagerRequired(SalesOffice sender, PropertyState e)
		{
			// Only these four channels need a sales manager. For every other channel, or no
			// channel, the field is disabled.
			if (Channel == Channels.PFA || Channel == Channels.PFDirect ||
				Channel == Channels.PWM || Channel == Channels.AFD)
				e.State = State.Required;
			else
				e.State = State.Disabled;
		}

		#endregion State

		#region Child States

		[ChildState("SalesManager", "Addresses", "DateOfBirth", "EmailAddresses", "ContactNumbers", "StaffCode", "Education", "Title", "DailyActivities", "Occupation", "OccupationClass", "Language", "Gender")]
		public virtual void SalesManagerState(PartyCore sender, PropertyState e)
		{
			// Of the listed person fields, Addresses is read-only; email addresses, contact
			// numbers and staff code are required; and the rest are Ok.
			switch(e.PropertyName)
			{
				//Product Implications 
				case "Addresses":
					e.State = State.ReadOnly;
					break;

				//Communications
				case "EmailAddresses":
				case "ContactNumbers":
				case "StaffCode":
					e.State = State.Required;
					break;
				default:
					e.State = State.Ok;
					break;
			}
		}

		[ChildState("Submitter", "Addresses", "EmailAddresses", "ContactNumbers", "StaffCode", "Education", "Title", "DailyActivities", "Occupation", "OccupationClass", "DateOfBirth", "Language", "Gender")]
		public virtual void SubmitterState(PartyCore sender, PropertyState e)
		{
			switch (e.PropertyName)
			{
				//Product Implications
				case "Addresses":
					e.State = State.ReadOnly;
					break;

				//Communications
				case "EmailAddresses":
				case "ContactNumbers":
					e.State = State.Required;
					break;

				case "StaffCode":
					// Unlike the sales manager's, a submitter's staff code is optional in the
					// OMGSADV and OMGSBD channels and required elsewhere.
					e.State = (Channel == Channels.OMGSADV || Channel == Channels.OMGSBD) ? State.Ok : State.Required;
					break;
				default:
					e.State = State.Ok;
					break;
			}
		}

		#endregion
	}
}
