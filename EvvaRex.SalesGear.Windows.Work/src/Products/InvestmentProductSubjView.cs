/*
 * Specializes the generic SubjectView for InvestmentProduct subjects without adding fields,
 * overrides or constructor logic.
 */
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work.Products {
    public class InvestmentProductSubjView :
        SubjectView<InvestmentProduct> {
        public InvestmentProductSubjView() {
        }
    }
}
