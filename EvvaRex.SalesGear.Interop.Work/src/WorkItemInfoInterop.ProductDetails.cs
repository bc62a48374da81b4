using System.Linq;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Interop.Work
{
    public partial class WorkItemInfoInterop
    {
        #region SetProductDetails

        /// <summary>
        /// Registers the product's state rules and writes the product-level answers the host gave:
        /// the source of money on an investment product and the retirement age on a retirement
        /// product.
        /// </summary>
        private void SetProductDetails(Product product, ProductCode productCode)
        {
            //State rules
            _productStateRule = product.Rules.CreateStateRule<Product>(ProductState);
            product.Rules.RegisterStateRule(_productStateRule, ProductStates, true);

            var investmentProduct = product as InvestmentProduct;
            if (investmentProduct != null && !string.IsNullOrEmpty(SourceOfMoney))
            {
                investmentProduct.SourceOfMoney = SourceOfMonies.Items.FirstOrDefault(IsSelectedSourceOfMoney);
            }

            var retirementProduct = product as RetirementProduct;
            if (retirementProduct != null)
            {
                _retirementProductStateRule = retirementProduct.Rules.CreateStateRule<RetirementProduct>(RetirementProductState);
                retirementProduct.Rules.RegisterStateRule(_retirementProductStateRule, RetirementProductStates, true);

                if (RetirementAge > 0)
                {
                    retirementProduct.RetirementAge = RetirementAge;
                }
            }
        }

        #endregion SetProductDetails
    }
}
