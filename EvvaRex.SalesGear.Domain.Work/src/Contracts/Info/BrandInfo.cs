/*
 * Describes a brand and the contracts it allows, and derives its product catalogue from those
 * contracts. BuildAvailableProducts gathers every contract's allowed products into a new list and
 * sorts it, first by subcategory display order and then by product display order.
 * GetAvailableProducts and GetProductInfo both rebuild that list on each call.
 * AllowMultipleProducts and GetContractForProduct also read the contracts directly, and
 * WizardResourceStream loads an embedded resource from an assembly named by the brand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.Work.Contracts.Info
{
    public class BrandInfo : ReferenceObject<int>
    {
        #region Properties

        public virtual string Type { get; protected set; }
        public virtual CultureString Name { get; protected set; }
        public virtual ISet<ContractInfo> AllowedContracts { get; protected set; }
        public virtual string Assembly { get; protected set; }
        public virtual string WizardResource { get; protected set; }

        /// <summary>
        /// Gets the wizard resource stream from the brand's assembly.
        /// </summary>
        /// <returns>Returns stream for reading from.</returns>
        public virtual Stream WizardResourceStream
        {
            get
            {
                // A null or empty Assembly yields null instead of attempting a load, so callers
                // must handle a null stream. The caller owns any stream returned and should
                // dispose it.
                if (String.IsNullOrEmpty(this.Assembly))
                    return null;
                Assembly a = System.Reflection.Assembly.Load(this.Assembly);
                return a.GetManifestResourceStream(this.WizardResource);

            }
        }

        public virtual bool AllowMultipleProducts
        {
            get
            {
                // Uses a non-short-circuit & starting from true, so the result is true only if
                // every contract allows it, and true for a brand with no contracts.
                return AllowedContracts.Aggregate(true, (current, cntr) => current & cntr.AllowMultipleProducts);
            }
        }
        #endregion
        #region Methods

        

        /// <summary>
        /// Comparison for List.Sort. Subcategories with display orders 1 and 2 put x first
        /// regardless of the products' own orders; equal subcategory orders fall back to the
        /// product order. A null SubCategory throws.
        /// </summary>
        private static int SortProducts(ProductInfo x, ProductInfo y)
        {
            // Order by display order for subcategories first, and then by product display order
            var xSubCat = x.SubCategory;
            var ySubCat = y.SubCategory;
            var catOrder = xSubCat.DisplayOrder.CompareTo(ySubCat.DisplayOrder);

            return catOrder == 0 ?
                x.DisplayOrder.CompareTo(y.DisplayOrder) :
                catOrder;
        }

        public virtual ProductInfo GetProductInfo(ProductCode productCode)
        {
            // Find returns the first matching product or null when none matches.
            return BuildAvailableProducts()
                .Find(prod => prod.ProductCode == productCode);
        }

        protected List<ProductInfo> BuildAvailableProducts()
        {
            List<ProductInfo> products = new List<ProductInfo>();
            // A product allowed by two contracts is added twice; the duplicates are kept after
            // sorting.
            foreach (ContractInfo cntr in this.AllowedContracts)
            {
                products.AddRange(cntr.AllowedProducts);
            }
            products.Sort(SortProducts);
            return products;
        }

        public virtual IEnumerable<ISelectionItem> GetAvailableProducts()
        {
            List<ProductInfo> products = BuildAvailableProducts();

            return products.Cast<ISelectionItem>();
        }

        public virtual ContractInfo GetContractForProduct(ProductInfo product)
        {
            // Returns the first contract, in the set's enumeration order, whose products contain
            // the given one, or null when no contract lists it.
            return AllowedContracts.FirstOrDefault(cntr => cntr.AllowedProducts.Any(prod => product == prod));
        }
        #endregion
    }
}
