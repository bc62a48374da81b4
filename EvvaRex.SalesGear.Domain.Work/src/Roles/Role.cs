/*
 * Links a party to a contract or product through a role type and checks the party against the age
 * limits in the role's info. Roles are created and cloned through the Unity container, added to a
 * role collection and announced with a Party change notification; the creation path then drops any
 * role whose party fails PartyValidForRole. Age next birthday is measured at GetStartDate, which
 * subclasses override, and it feeds ValidAge, the retirement age bounds and the age rule. A second
 * rule resets a guaranteed withdrawal when the contracting party's gender or birth date changes on
 * a RISP contract.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Unity;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Properties;
using Newtonsoft.Json;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;

namespace EvvaRex.SalesGear.Domain.Work.Roles
{
	[JsonObject(IsReference = true)]
    [AllowParent]
    public class Role : Entity<Guid>
    {
        /// <summary>
        /// Passes an empty subtype, so the container is asked for the registration named after the
        /// role type alone.
        /// </summary>
        public static Role CreateRole(ICollection<RoleInfo> roleInfos, RoleType roleType, IEntityCollection<Role> roles, PartyCore party, IUnityContainer iocContainer)
        {
            return CreateRole(roleInfos, roleType, string.Empty, roles, party, iocContainer);
        }

        public static Role CreateRole(ICollection<RoleInfo> roleInfos, RoleType roleType, string subType, IEntityCollection<Role> roles, PartyCore party, IUnityContainer iocContainer)
        {
            var roleInfo = roleInfos.FirstOrDefault(role => role.Type == roleType);
            if (roleInfo == null) return null;
            // The registration name is the role type followed by the subtype, so an empty subtype
            // selects the plain type's registration and any other subtype selects a specialised
            // one.
            var role = iocContainer.Resolve<Role>(roleInfo.Type + subType);
            role.Info = roleInfo;
            role.Party = party;
            roles.Add(role);
            role.OnPropertyChanged("Party");

            string message;
            // The role is already in the collection with its party set when validity is checked; a
            // failing party removes it again, and the message is discarded.
            if (!role.PartyValidForRole(party, out message))
            {
                roles.Remove(role);
                return null;
            }        
            return role;
        }

        public virtual Role CloneRole(IEntityCollection<Role> roles, IUnityContainer iocContainer)
        {
            // Resolves the runtime type of this role, so subclasses get a clone of their own type;
            // only Info and Party are copied here.
            var role = (Role)iocContainer.Resolve(GetType());
            role.Info = Info;
            role.Party = Party;
            roles.Add(role);
            role.OnPropertyChanged("Party");
            return role;
        }

        protected virtual void SetValue(ref PartyCore current, PartyCore value)
        {
            SetValue<PartyCore>(ref current, value);
        }

        private PartyCore _Party;

        public virtual PartyCore Party
        {
            get { return _Party; }
            set { SetValue(ref _Party, value); }
        }

        public virtual RoleInfo Info { get; set; }

        /// <summary>
        /// The base start date for age calculations is today; ContractRole overrides it with the
        /// contract's product entry date.
        /// </summary>
        protected virtual DateTime? GetStartDate()
        {
            return DateTime.Today;
        }

        /// <summary>
        /// Returns -1 for a party that is not a Person, or when no start date is available;
        /// ValidAge treats any negative age as passing.
        /// </summary>
        public virtual int ANB(PartyCore party)
        {
            var person = party as Person;
            if (person != null)
            {
                var dateToUse = GetStartDate();
                if (dateToUse != null)
                    return person.AgeNextBirthday((DateTime)dateToUse);
                else return -1;
            }
            return -1;
        }

        public virtual int ALB(PartyCore party)
        {
            // Age last birthday is one less than age next birthday, so a Person with no start date
            // gives -2 and a non-person gives -1.
            if (party is Person) return ANB(party) - 1;
            return -1;
        }

        public virtual bool ValidAge(PartyCore party)
        {
            if (party is Person)
            {
                var anb = ANB(party);
                // Each limit passes when it is unset or the age is negative. With MinAgeNext 18
                // and MaxAgeNext 65, an age next birthday of 70 fails while 40 passes.
                return (!Info.MinAgeNext.HasValue || anb < 0 || anb >= Info.MinAgeNext) && (!Info.MaxAgeNext.HasValue || anb < 0 || anb <= Info.MaxAgeNext);
            }
            return true;
        }

        /// <summary>
        /// Calculates Age Last Birthday for the party, for use in the determining retirement age last value for Retirement Proucts
        /// </summary>
        public virtual int? CalcedMinRetirementAgeLast()
        {
            // Null when the role has no parent contract or the contract's retirement age rule does
            // not apply; CalcedMaxRetirementAgeLast uses the same gate.
            var contract = GetParent<Contract>();
            if (contract != null && contract.Info.RetirementAgeRuleApplicable)
            {
                // Takes the larger of the party's age last birthday and the contract minimum. With
                // a minimum of 55, an age of 60 gives 60 and an age of 50 gives 55; a null minimum
                // makes the comparison false and returns null.
                int anbOfParty = ALB(Party);
                return (anbOfParty > contract.Info.MinRetirementAgeLast) ? anbOfParty : contract.Info.MinRetirementAgeLast;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns the maximum retirement age last value for Retirement Products
        /// </summary>
        public virtual int? CalcedMaxRetirementAgeLast()
        {
            var contract = GetParent<Contract>();
            if (contract != null && contract.Info.RetirementAgeRuleApplicable)
                return contract.Info.MaxRetirementAgeLast;
            else
                return null;
        }

        protected override void Dispose(bool disposing)
        {
            // SkipRules is set before Party is cleared, so the clearing during disposal happens
            // with rules skipped.
            this.SkipRules = true;
            if (disposing)
                Party = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Base defaults report no quote-affecting change and save nothing; subclasses can override
        /// both for a given need.
        /// </summary>
        public virtual bool HasAnyPropertyAffectingQuoteChanged(Need need)
        {
            return false;
        }

        public virtual void SavePropertiesAffectingQuote(Need need)
        {

        }

        /// <summary>
        /// Check if this Party OK to be added to a Role, meant to be over-ridden
        /// </summary>
        public virtual bool PartyValidForRole(PartyCore party, out string message)
        {
            // The message is built whether or not the party is valid, so callers should read it
            // only on a false result.
            message = InvalidAgeMsg();
            return ValidAge(party);
        }

        /// <summary>
        /// Last gender and birth date seen by RuleResetDrawdown, stored on the contracting party
        /// role so that it can tell a real change from a repeated notification.
        /// </summary>
        private DateTime? _prevDateOfbirth;

        public virtual DateTime? PrevDateOfBirth
        {
            get { return _prevDateOfbirth; }
            set { SetValue(ref _prevDateOfbirth, value); }
        }

        private Gender _prevGender;

        public virtual Gender PrevGender
        {
            get { return _prevGender; }
            set { SetValue<Gender>(ref _prevGender, value); }
        }

        public override string ToString()
        {
            if (Party != null)
            {
                return Party.FullName;
            }
            return string.Empty;
        }

        protected string InvalidAgeMsg()
        {
            // Picks the format by which limits are set: both, minimum unset, or maximum unset;
            // ToString supplies the party's full name.
            if ((Info.MinAgeNext != null) && (Info.MaxAgeNext != null)) return string.Format(Resources.role_ValidAge_MinMax, ToString(), Info.MinAgeNext, Info.MaxAgeNext);
            if (Info.MinAgeNext == null) return string.Format(Resources.role_ValidAge_Max, ToString(), Info.MaxAgeNext);
            if (Info.MaxAgeNext == null) return string.Format(Resources.role_ValidAge_Min, ToString(), Info.MinAgeNext);
            return "";
        }

        /// <summary>
        /// Runs when Party changes or when the party's DateOfBirth changes. A failing age marks the
        /// rule as a breaking error, which ContractRole acts on by removing the role.
        /// </summary>
        [Rule("Party")]
        [ChildRule("Party", typeof(Person), "DateOfBirth")]
        public virtual void RuleRoleValidAge(object sender, Rule e)
        {
            if (Party == null) return;
            if (!ValidAge(Party))
            {
                e.Status = Status.BreakingError;
                e.Message = InvalidAgeMsg();
            }
        }

        [ChildRule("Party", typeof(Person), "Gender", "DateOfBirth")]
        public virtual void RuleResetDrawdown(object sender, Rule e)
        {
            // Acts only when the sender is a Person, the parent is a SimpleContract that IsRISP,
            // and that person holds the contract's CP role.
            var parentContract = Parent;

            if(sender is Person && parentContract is SimpleContract)
            {
                var thisParty = sender as Person;
                var simpleContract = parentContract as SimpleContract;

                if (!simpleContract.IsRISP()) return;

                var cp = simpleContract.Roles.FirstOrDefault(r => r.Info.Type == RoleType.CP);

                if (cp != null && cp.Party == thisParty)
                {
                    foreach( var product in simpleContract.Products)
                    {
                        var investmentProduct = product as InvestmentProduct;

                        if(investmentProduct != null)
                        {
                            // Only the first guaranteed withdrawal of each investment product is
                            // considered.
                            var gWithdrawal = investmentProduct.Withdrawals.FirstOrDefault(with => with.Info.Type == Withdrawals.Info.WithdrawalType.Guaranteed) as GuaranteedWithdrawal;

                            if(gWithdrawal != null)
                            {
                                // Resets only when gender or birth date differs from the values
                                // stored on the CP role, and then stores the new values so the
                                // same change is not reset twice.
                                if (thisParty.Gender != cp.PrevGender ||
                                    thisParty.DateOfBirth != cp.PrevDateOfBirth )
                                {
                                    gWithdrawal.ResetWithdrawal();
                                    cp.PrevGender = thisParty.Gender;
                                    cp.PrevDateOfBirth = thisParty.DateOfBirth;
                                }
                            }
                           
                        }
                    }                  
                }
            }
        }
	}
}
