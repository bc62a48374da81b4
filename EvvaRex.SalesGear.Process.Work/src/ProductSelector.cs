/*
 * Controls which of a brand's products may be picked for an intermediary, checking each addition
 * against the product-combination rules of everything already chosen. ExistingProducts, if set,
 * holds products already on the work and is checked together with the current selection.
 * AvailableItems uses the same check to filter the brand's products. Removal is always allowed and
 * returns true.
 */
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Domain.Work.Products.Info;

namespace EvvaRex.SalesGear.Process.Work
{
    public class ProductSelector : IItemSelectionController<ISelectionItem>
    {
        private readonly Intermediary _intermediary;
        private readonly BrandInfo _brand;
        private readonly List<ISelectionItem> _selectedItems = new List<ISelectionItem>();


        public ProductSelector(BrandInfo brand, Intermediary intermediary)
        {
            _intermediary = intermediary;
            _brand = brand;
        }

        public IEnumerable<ProductInfo> ExistingProducts
        {
            get;
            set;
        }

        /// <summary>
        /// Every product already in the selection or in the existing set must list the new item
        /// among its allowed combinations. If a product with the same code is already present, each
        /// of those combinations must also allow multiples. An empty set accepts anything. For
        /// example, with A selected, adding B needs a combination on A whose CombinedProduct is B,
        /// and adding a second A needs A to list itself with AllowMultiples. All items are cast to
        /// ProductInfo.
        /// </summary>
        private bool CanAdd(ISelectionItem item)
        {
            var isOk = true;
            var availableProducts = (ExistingProducts == null) ?
                                    this.SelectedItems :
                                    this.SelectedItems.Union(ExistingProducts.Cast<ISelectionItem>());
            // Check for existing instances
            var multiInstanceOk = 0;
            // multiInstanceOk becomes 1 as soon as any listed product shares the item's product
            // code, which marks the item as a repeat.
            foreach (var itemInList in availableProducts)
            {
                var buildingProduct = itemInList as ProductInfo;
                if (buildingProduct.ProductCode == (item as ProductInfo).ProductCode)
                {
                    multiInstanceOk = 1;
                }
            }
            foreach (var itemInList in availableProducts)
            {
                var availableProduct = itemInList as ProductInfo;
                var existingCombos = availableProduct.AllowedProductCombinations;
                // Combinations are matched on the product object, while the repeat check above
                // matches on ProductCode.
                var combination = existingCombos.FirstOrDefault(combo => combo.CombinedProduct == (ProductInfo)item);
                isOk &= combination != null && (combination.AllowMultiples || multiInstanceOk == 0);
                // Stops at the first product that rejects the combination.
                if (!isOk) break;
            }

            return isOk;
        }

        public bool AddItem(ISelectionItem item)
        {
            var isOk = CanAdd(item);
            if (isOk)
                SelectedItems.Add(item);
            return isOk;
        }

        public bool RemoveItem(ISelectionItem item)
        {
            _selectedItems.Remove(item);
            return true;
        }

        public bool AllowMultiple
        {
            get { return _brand.AllowMultipleProducts; }
        }

        public IEnumerable<ISelectionItem> AvailableItems
        {
            get 
            {
                // Without existing products, the brand's list is returned unfiltered, so CanAdd
                // filters here only once ExistingProducts is set.
                return (ExistingProducts == null)
                    ? _brand.GetAvailableProducts()
                    : _brand.GetAvailableProducts().Where(CanAdd);
            }
        }

        public IList<ISelectionItem> SelectedItems
        {
            get { return _selectedItems; }
        }

        public bool AllowSearch
        {
            get { return false; }
        }

        protected Intermediary Intermediary
        {
            get { return _intermediary; }
        }

        protected BrandInfo Brand {
            get { return _brand; }
        }
    }
}
