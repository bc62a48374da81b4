/*
 * Holds one risk product, its description text and its rationales; the rationale list starts empty
 * and is filled in place, having no setter.
 */
namespace EvvaRex.SalesGear.Reporting.BERNI
{
    using System.Collections.Generic;
    using EvvaRex.SalesGear.Domain.Work.Advice;
    using EvvaRex.SalesGear.Interop.Risk;

    public class ProductData
    {
        private IList<Rationale> _Rationales = new List<Rationale>();
        public RiskProduct Product { get; set; }
        public IList<Rationale> Rationales
        {
            get { return this._Rationales; }
        }
        public string Description { get; set; }
    }
}
