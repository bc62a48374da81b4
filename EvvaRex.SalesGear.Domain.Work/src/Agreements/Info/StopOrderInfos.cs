/*
 * Exposes the database-backed list of stop order records through one shared instance, which Items
 * creates on first access and reuses afterwards.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;

namespace EvvaRex.SalesGear.Domain.Work.Agreements.Info
{
    [DatabaseReferenceObject]
    public class StopOrderInfos : ReferenceObjectList<StopOrderInfo, string>
    {
        #region Attributes
        static StopOrderInfos _default;
        #endregion Attributes

        #region Get methods

        public static StopOrderInfos Items
        {
            get
            {
                return _default ?? (_default = new StopOrderInfos());
            }
        }

        #endregion Get methods
    }
}
