/*
 * Adds a nullable retirement age to an investment product. Defaults sets it from the parent
 * contract's minimum when the contract's retirement age rule applies. Its state comes from the
 * product info. A rule warns when the age is outside the allowed bounds and clamps it into them,
 * using bounds from the contract's CP role if there is one.
 */
namespace EvvaRex.SalesGear.Domain.Work.Products
{
	using System;
	using System.Linq;
	using EvvaRex.SalesGear.Core;
	using EvvaRex.SalesGear.Domain.Party;

	[AllowParent]
	public class RetirementProduct : InvestmentProduct
	{
		private int? _RetirementAge;

		#region Properties

		public virtual int? RetirementAge
		{
			get { return _RetirementAge; }
			set { SetValue(ref _RetirementAge, value); }
		}

		/// <summary>
		/// Without a parent contract the age keeps whatever the base defaults left.
		/// </summary>
		public override void Defaults()
		{
			base.Defaults();

			Contracts.Contract contract = GetParent<Contracts.Contract>();
			if (contract == null) { return; }

			if (contract.Info.RetirementAgeRuleApplicable)
				RetirementAge = contract.Info.MinRetirementAgeLast;
		}

		#endregion

		#region State Rules

		[StateAttribute("RetirementAge")]
		public virtual void StateRetirementAge(Product sender, PropertyState e)
		{
			e.State = Info.StateRetirementAge;
		}

		#endregion

		#region Validation Rules

		[Rule("RetirementAge")]
		public virtual void RuleValidRetirementAge(RetirementProduct sender, Rule e)
		{
			#region Determine minAge and maxAge restrictions

			Contracts.Contract contract = GetParent<Contracts.Contract>();
			if (contract == null) { return; }

			int? minAge = contract.Info.MinRetirementAgeLast;
			int? maxAge = contract.Info.MaxRetirementAgeLast;

			// A CP role's computed bounds replace the contract-level bounds whenever such a role
			// exists.
			Work.Roles.Role role = contract.Roles.FirstOrDefault(itm => itm.Info.Type == Work.Roles.Info.RoleType.CP);
			if (role != null)
			{
				minAge = role.CalcedMinRetirementAgeLast();
				maxAge = role.CalcedMaxRetirementAgeLast();
			}

			#endregion

			#region Validity check

			// A null age or a null bound makes these lifted comparisons false, so no warning is
			// raised and no value is changed.
			if (RetirementAge < minAge || RetirementAge > maxAge)
			{
				e.Status = Status.Warning;
				e.Message = String.Format(Properties.Resources.prod_ValidRetirementAge, minAge, maxAge);
			}
			#endregion

			#region Enforce Validation
			// With bounds 55 and 75, an age of 50 gets the warning above and is then set to 55.
			if (RetirementAge < minAge)
				RetirementAge = minAge;
			else if (RetirementAge > maxAge)
				RetirementAge = maxAge;
			#endregion
		}

		#endregion
	}
}
