using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party.Info;

namespace EvvaRex.SalesGear.Domain.Party
{
	/// <summary>
    /// An overhead item of a party
	/// </summary>
	[Serializable]
    [AllowParent]
	public class OverheadItem : EntityCore
    {
        

	    /// <summary>
	    /// Both fields go through SetValue, so changes are tracked by the base entity.
	    /// </summary>
	    private OverheadType _Type;
		private decimal _Amount;

		/// <summary>
		/// Gets or sets the type of the overhead.
		/// </summary>
		/// <value>The type of the overhead.</value>
        public virtual OverheadType Type {
			get { return _Type; }
            set { SetValue(ref _Type, value); }
		}

		/// <summary>
		/// Gets or sets the amount.
		/// </summary>
		/// <value>The amount.</value>
        public virtual decimal Amount
        {
            get { return _Amount; }
            set { SetValue(ref _Amount, value); }
        }

        /// <summary>
        /// Returns the <see cref="IParty.Name"/>
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // Shows as the owning party's name. It falls back to the base text when there is no
            // parent.
            PartyCore parent = this.GetParent<PartyCore>();
            if (parent != null) return parent.ToString();

            return base.ToString();
        }
    }
}
