/*
 * Holds one commission payment choice: the chosen option, the upfront and as-and-when percentages,
 * and the period the as-and-when part is paid over. Each value is stored through the base
 * SetValue. Assigning the chosen option also raises the public DefaultCommissionValues flag, and
 * Clone copies the four values into a new instance.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Intermediary
{
    [AllowParent]    
    public class CommissionPaymentOption : EntityCore
    {
        CommissionPaymentOptionType? _chosenCommissionPaymentOption;

        decimal _upfrontPercentage;

        decimal _asAndWhenPercentage;

        AsAndWhenCommissionPaidOverType? _asAndWhenCommissionPaidOver;

        /// <summary>
        /// Set to true by every assignment to ChosenCommissionPaymentOption, including null or an
        /// unchanged value; nothing in this class sets it back to false.
        /// </summary>
        public bool DefaultCommissionValues;        

        public CommissionPaymentOption() { }

        public virtual CommissionPaymentOptionType? ChosenCommissionPaymentOption
        {
            get { return _chosenCommissionPaymentOption; }
            set
            {
                // The flag is raised before SetValue runs, so it is already true when the option
                // value is stored.
                DefaultCommissionValues = true;
                base.SetValue(ref _chosenCommissionPaymentOption, value);
            }
        }

        public virtual decimal UpfrontPercentage
        {
            get { return _upfrontPercentage; }
            set { SetValue(ref _upfrontPercentage, value); }
        }

        
        public virtual decimal AsAndWhenPercentage
        {
            get { return _asAndWhenPercentage; }
            set { SetValue(ref _asAndWhenPercentage, value); }
        }

        public virtual AsAndWhenCommissionPaidOverType? AsAndWhenCommissionPaidOver
        {
            get { return _asAndWhenCommissionPaidOver; }
            set { base.SetValue(ref _asAndWhenCommissionPaidOver, value); }
        }        

        /// <summary>
        /// The new instance gets its option through the property setter in the initializer, so the
        /// clone's DefaultCommissionValues is true whatever the source's flag was. The flag itself
        /// is not copied.
        /// </summary>
        public CommissionPaymentOption Clone()
        {
            return new CommissionPaymentOption
                {
                    ChosenCommissionPaymentOption = this.ChosenCommissionPaymentOption,
                    AsAndWhenCommissionPaidOver = this.AsAndWhenCommissionPaidOver,
                    UpfrontPercentage = this.UpfrontPercentage,
                    AsAndWhenPercentage = this.AsAndWhenPercentage
                };
        }
    }
}
