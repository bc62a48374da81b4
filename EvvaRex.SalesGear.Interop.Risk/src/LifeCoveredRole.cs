/*
 * Represents the person covered by a risk product as a role under that product. The role holds its
 * own copy of the person's rating details and compares it against the party to decide whether a
 * quote needs redoing. Each detail property copies its value from the party, viewed as a Person,
 * on first read and keeps it, so later edits to the person are only seen when
 * HasAnyPropertyAffectingQuoteChanged compares the two. The rating engine is reached through the
 * parent RiskProduct's Wrapper, and the individual rating is read from it. When the party is set
 * before the parent's engine can be reached, _requireSynchronization records that, and
 * OnParentInitialized later passes the party's id to the engine.
 */
using System;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Interfaces;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;

namespace EvvaRex.SalesGear.Interop.Risk
{
	[AllowParent]
	public class LifeCoveredRole : ProductRole
	{
		/// <summary>
		/// Set by SetValue when the new party is null or no parent or engine is reachable. It is
		/// cleared when SetValue succeeds or when OnParentInitialized passes the party on.
		/// </summary>
		bool _requireSynchronization;

		#region State()

		/// <summary>
		/// Keeps the individual rating read-only on screen, since the property has no setter and
		/// its value comes from the engine.
		/// </summary>
		[State("IndividualRating")]
		public virtual void StateIndividualRatingProgram(LifeCoveredRole sender, PropertyState e)
		{
			e.State = State.ReadOnly;
		}

		/// <summary>
		/// Walks to the parent RiskProduct on every read and returns its engine wrapper, or null
		/// when there is no such parent. Nothing is cached here.
		/// </summary>
		protected IRiskProduct Wrapper
		{
			get
			{
				RiskProduct parent = GetParent<RiskProduct>();

				if (parent == null)
					return null;

				return parent.Wrapper;
			}
		}
		#endregion

		#region CloneRole()

		/// <summary>
		/// Each detail is read through its getter, so any value not yet copied from this role's
		/// party is pulled in before it goes to the clone's setter. Reading
		/// clone.AlternateIRPDetails runs the clone's own getter first, which fills it from the
		/// clone's party, and the six assignments then overwrite those values with this role's.
		/// IndividualRating is not copied, because it is read from the engine.
		/// </summary>
		public override Role CloneRole(IEntityCollection<Role> roles, IUnityContainer iocContainer)
		{
			var clone = base.CloneRole(roles, iocContainer) as LifeCoveredRole;

			clone.DateOfBirth = DateOfBirth;
			clone.Gender = Gender;
			clone.Smoker = Smoker;
			clone.Education = Education;
			clone.MonthlyIncome = MonthlyIncome;
			clone.NetAssets = NetAssets;
			clone.Occupation = Occupation;
			clone.OccupationClass = OccupationClass;
			clone.DisabilityClass = DisabilityClass;
			clone.AlternateIRPDetails.CalculateAlternateIRPRating = AlternateIRPDetails.CalculateAlternateIRPRating;
			clone.AlternateIRPDetails.DateOfBirth = AlternateIRPDetails.DateOfBirth;
			clone.AlternateIRPDetails.Education = AlternateIRPDetails.Education;
			clone.AlternateIRPDetails.MonthlyIncome = AlternateIRPDetails.MonthlyIncome;
			clone.AlternateIRPDetails.NetAssets = AlternateIRPDetails.NetAssets;
			clone.AlternateIRPDetails.Relationship = AlternateIRPDetails.Relationship;
			clone.LCEstateDuty = LCEstateDuty;            
 
			return clone;
		}

		#endregion

		#region SetValue()

		/// <summary>
		/// Runs when a party reference is assigned. After the base stores it, a non-null party with
		/// a reachable parent and engine re-applies the parent's inclusion: Select(true) when
		/// Included, otherwise Deselect(). A null party, or a missing parent or engine, leaves the
		/// sync pending for OnParentInitialized instead.
		/// </summary>
		protected override void SetValue(ref PartyCore current, PartyCore value)
		{
			base.SetValue(ref current, value);

			var parent = GetParent<RiskProduct>();

			if (value != null && Wrapper != null && parent != null)
			{
				_requireSynchronization = false;
				if (parent.Included)
					parent.Select(true);
				else
					parent.Deselect();
			}
			else
				_requireSynchronization = true;
		}

		/// <summary>
		/// If the client details in this object is initialized AFTER the above Wrapper object - we need to initailze Wrapper to match.
		/// </summary>
		protected override void OnParentInitialized()
		{
			base.OnParentInitialized();

			// The flag is cleared before the Included check. For a product that is not included,
			// this method therefore does not pass the party's id on later unless SetValue sets the
			// flag again.
			if (_requireSynchronization && this.Wrapper != null && this.Party != null)
			{
				_requireSynchronization = false;

				var product = this.GetParent<RiskProduct>();

				if (product != null && product.Included)
					Wrapper.TrySetLifeCovered(Party.Id.ToString("B"));
			}
		}
		#endregion

		/// <summary>
		/// IndividualRating has no setter, so this notification is how a change in the engine's
		/// rating reaches listeners.
		/// </summary>
		public virtual void RaisIRPChanged()
		{
			OnPropertyChanged("IndividualRating");
		}

		#region IndividualRating

		public virtual IndividualRating IndividualRating
		{
			get
			{
				// While a sync is pending, the engine may not match this role, so the local field
				// is returned instead. Without a risk product there is no engine, and so no rating.
				if (_requireSynchronization)
					return _IndividualRating;

				// With no parent engine irp is null and null is returned. Otherwise the engine's
				// rating key is looked up in IndividualRatings.Items.
				var irp = Wrapper?.IRPRating;
				return irp == null ? null : IndividualRatings.Items[irp];
			}
		}

		#endregion

		#region IndividualRating

		IndividualRating _IndividualRating;

		#endregion

		/// <summary>
		/// Shows the parent product's text when the role sits under a Product, so the role reads as
		/// its product.
		/// </summary>
		public override string ToString()
		{
			var parent = this.GetParent<Product>();
			if (parent != null)
				return parent.ToString();
			return base.ToString();
		}

		#region DateOfBirth

		DateTime? _DateOfBirth;

		public virtual DateTime? DateOfBirth
		{
			get
			{
				// The value is copied from the person on first read and kept from then on. It is
				// read again only while it stays null. The same lazy copy is used by the
				// properties below. LifeCoveredPartyAsPerson must be non-null when the field is
				// null, but for the values a JSON copy reads before its party is set.
				if (_DateOfBirth == null)
					_DateOfBirth = LifeCoveredPartyAsPerson?.DateOfBirth;
				return _DateOfBirth;
			}
			set { SetValue(ref _DateOfBirth, value); }
		}

		#endregion

		#region Gender

		Gender _Gender;

		public virtual Gender Gender
		{
			get
			{
				if (_Gender == null)
                    _Gender = LifeCoveredPartyAsPerson?.Gender;
				return _Gender;
			}
			set { SetValue(ref _Gender, value); }
		}

		#endregion

		#region Smoker

		bool? _Smoker;

		public virtual bool? Smoker
		{
			get
			{
				if (_Smoker == null)
                    _Smoker = LifeCoveredPartyAsPerson.Smoker;
				return _Smoker;
			}
			set { SetValue(ref _Smoker, value); }
		}

		#endregion

		#region MonthlyIncome

		decimal? _MonthlyIncome;

		public virtual decimal? MonthlyIncome
		{
			get
			{
				if (_MonthlyIncome == null)
					_MonthlyIncome = LifeCoveredPartyAsPerson.MonthlyIncome;
				return _MonthlyIncome;
			}
			set { SetValue(ref _MonthlyIncome, value); }
		}

		#endregion

		#region NetAssets

		decimal? _NetAssets;

		public virtual decimal? NetAssets
		{
			get
			{
				if (_NetAssets == null)
					_NetAssets = LifeCoveredPartyAsPerson.NetAssets;
				return _NetAssets;
			}
			set { SetValue(ref _NetAssets, value); }
		}

		#endregion

		#region Education

		EducationStatus _Education;

		public virtual EducationStatus Education
		{
			get
			{
				if (_Education == null)
					_Education = LifeCoveredPartyAsPerson?.Education;
				return _Education;
			}
			set { SetValue(ref _Education, value); }
		}

		#endregion

		#region OccupationClass

		OccupationClass? _OccupationClass;

		public virtual OccupationClass? OccupationClass
		{
			get
			{
				if (_OccupationClass == null)
					_OccupationClass = LifeCoveredPartyAsPerson.OccupationClass;
				return _OccupationClass;
			}
			set { SetValue(ref _OccupationClass, value); }
		}

		#endregion

		#region DisabilityClass

		DisabilityClass? _DisabilityClass;

		public virtual DisabilityClass? DisabilityClass
		{
			get
			{
				if (_DisabilityClass == null)
					_DisabilityClass = LifeCoveredPartyAsPerson.DisabilityClass;
				return _DisabilityClass;
			}
			set { SetValue(ref _DisabilityClass, value); }
		}

		#endregion

		#region Occupation

		OccupationInfo _Occupation;

		public virtual OccupationInfo Occupation
		{
			get
			{
				if (_Occupation == null)
					_Occupation = LifeCoveredPartyAsPerson.Occupation;
				return _Occupation;
			}
			set { SetValue(ref _Occupation, value); }
		}

		#endregion

        #region LifeCoveredPartyAsPerson
		/// <summary>
		/// Null when there is no party or the party is not a Person. The getters that use ?. then
		/// keep a null value and try again on the next read.
		/// </summary>
		private Person LifeCoveredPartyAsPerson
        {
            get { return Party as Person;}
        }
		#endregion

        #region AlternateIRPDetails

		/// <summary>
		/// Filled on first read through GetValue and then given the person's six alternate rating
		/// values. Later changes to the person's alternate details are not copied in.
		/// </summary>
		AlternateIRPDetails _AlternateIRPDetails;

		public virtual AlternateIRPDetails AlternateIRPDetails
		{
			get
			{
				if (_AlternateIRPDetails == null)
				{
					GetValue(ref _AlternateIRPDetails);
					_AlternateIRPDetails.CalculateAlternateIRPRating = LifeCoveredPartyAsPerson.AlternateIRPDetails.CalculateAlternateIRPRating;
					_AlternateIRPDetails.DateOfBirth = LifeCoveredPartyAsPerson.AlternateIRPDetails.DateOfBirth;
					_AlternateIRPDetails.Education = LifeCoveredPartyAsPerson.AlternateIRPDetails.Education;
					_AlternateIRPDetails.MonthlyIncome = LifeCoveredPartyAsPerson.AlternateIRPDetails.MonthlyIncome;
					_AlternateIRPDetails.NetAssets = LifeCoveredPartyAsPerson.AlternateIRPDetails.NetAssets;
					_AlternateIRPDetails.Relationship = LifeCoveredPartyAsPerson.AlternateIRPDetails.Relationship;
				}
				return _AlternateIRPDetails;

			}
			set { SetValue(ref _AlternateIRPDetails, value); }
		}

		#endregion

        #region LCEstateDuty

        /// <summary>
        /// Unlike the other details, this flag is not copied from the party. It starts false and
        /// changes only through its setter or CloneRole.
        /// </summary>
        bool _lcEstateDuty;

        public virtual bool LCEstateDuty
        {
            get { return _lcEstateDuty; }
            set { SetValue(ref _lcEstateDuty, value); }
        }

        #endregion

        /// <summary>
        /// A party that is not a Person makes both checks return false, so no change is reported.
        /// </summary>
        public override bool HasAnyPropertyAffectingQuoteChanged(Need need)
        {
            var lifeCoveredParty = Party as Person;

            var hasCClientCoreDetailsChanged = HasClientCoreDetailsChanged(lifeCoveredParty);

            //if clientCore Details have changed, no need continue checking for alternateIrp details
            var hasAlternateIRPDetailChanged = !hasCClientCoreDetailsChanged
                && HasAlternateIRPDetailsChanged(lifeCoveredParty == null ? null : lifeCoveredParty.AlternateIRPDetails);

            return (hasCClientCoreDetailsChanged || hasAlternateIRPDetailChanged);
        }

        /// <summary>
        /// Compares the role's copied values with the person's current ones. Because each role
        /// getter copies only once, a person edit made after the first read shows up here. Example:
        /// the role first read MonthlyIncome 20000 and the person is then changed to 25000, so the
        /// equality fails and true is returned. When the person's OccupationClass has no value, the
        /// class is not compared.
        /// </summary>
        private bool HasClientCoreDetailsChanged(Person lifeCoveredParty)
        {
            if (lifeCoveredParty != null)
            {
                return !(DateOfBirth == lifeCoveredParty.DateOfBirth && Gender == lifeCoveredParty.Gender && Smoker == lifeCoveredParty.Smoker
                        && Education == lifeCoveredParty.Education && MonthlyIncome == lifeCoveredParty.MonthlyIncome && NetAssets == lifeCoveredParty.NetAssets
                        && Occupation == lifeCoveredParty.Occupation
                        && (!lifeCoveredParty.OccupationClass.HasValue || OccupationClass == lifeCoveredParty.OccupationClass)
                        && DisabilityClass == lifeCoveredParty.DisabilityClass);
            }
            return false;
        }

        /// <summary>
        /// Compares the role's alternate details with the person's on five values. Relationship is
        /// copied in CloneRole and in the getter but is not part of this comparison. A null
        /// argument gives false.
        /// </summary>
        private bool HasAlternateIRPDetailsChanged(AlternateIRPDetails alternateIRPDetails)
        {
            if (alternateIRPDetails != null)
            {
                return !(AlternateIRPDetails.CalculateAlternateIRPRating == alternateIRPDetails.CalculateAlternateIRPRating
                       && AlternateIRPDetails.DateOfBirth == alternateIRPDetails.DateOfBirth && AlternateIRPDetails.Education == alternateIRPDetails.Education
                       && AlternateIRPDetails.MonthlyIncome == alternateIRPDetails.MonthlyIncome && AlternateIRPDetails.NetAssets == alternateIRPDetails.NetAssets);
            }
            return false;
        }
	}
}
