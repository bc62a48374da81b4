using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Products;

namespace EvvaRex.SalesGear.Presentation.Work.Advice
{
    /// <summary>
    /// One row of the rationales screen: a rationale with the contract and recommendation it
    /// belongs to. The editable fields pass through to the rationale itself.
    /// </summary>
    public class RationaleViewData
    {
        public Rationale Rationale { get; set; }

        public string ContractName { get; set; }

        /// <summary>
        /// Description of the matching recommendation; rows are grouped by it.
        /// </summary>
        public string Description { get; set; }

        public int ProductOrder { get; set; }

        public int RationaleOrder
        {
            get { return Rationale.Info.Id; }
        }

        public string Name
        {
            get { return Rationale.Name; }
        }

        public PartyCore Party
        {
            get { return Rationale.Party; }
        }

        public Product ProductName
        {
            get { return Rationale.ProductName; }
        }

        public IEntityCollection<RationaleOption> Options
        {
            get { return Rationale.Options; }
        }

        public bool OtherSelected
        {
            get { return Rationale.OtherSelected; }
            set { Rationale.OtherSelected = value; }
        }

        public string Other
        {
            get { return Rationale.Other; }
            set { Rationale.Other = value; }
        }
    }
}
