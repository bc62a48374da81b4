/*
 * Describes a stop order reference record marked as database-backed. It carries a code, a
 * territory, a name, a levy and a government indicator. The setters are protected, so only this
 * class or a subclass assigns the values, and ToString shows Name.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.Work.Agreements.Info
{
    [DatabaseReferenceObject]
    public class StopOrderInfo : ReferenceObject<string>
    {
        #region Constructors

        #endregion Constructors


        #region Properties

        public virtual string StopOrderCode { get; protected set; }
        public virtual Territory Territory { get; protected set; }

        public virtual string Name { get; protected set; }
        public virtual int Levy { get; protected set; }
        public virtual bool GovernmentIndicator { get; protected set; }

        #endregion Properties

        #region Methods

        public override string ToString()
        {
            return Name;
        }

        #endregion methods

        #region Attributes

        #endregion Attributes
    }
}
