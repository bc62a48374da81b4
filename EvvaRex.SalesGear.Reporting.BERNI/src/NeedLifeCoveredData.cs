/*
 * Pairs one covered life role with the products held for it, the level below NeedContractData.
 */
namespace EvvaRex.SalesGear.Reporting.BERNI
{
    using System.Collections.Generic;
    using EvvaRex.SalesGear.Interop.Risk;

    public class NeedLifeCoveredData
    {
        private IList<ProductData> _Products = new List<ProductData>();
        public LifeCoveredRole LifeCovered { get; set; }
        public IList<ProductData> Products
        {
            get { return this._Products; }
        }
    }
}
