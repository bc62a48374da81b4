/*
 * A link from one product to another, held as an entity that may have a parent. CloneProductLink
 * builds a copy under a new parent product. The copy shares this link's Info and takes its type
 * from it. Its product is created by the enclosing Contract from the linked product's Info. When
 * this link's parent is initialized, its linked product's parent is refreshed too.
 */
namespace EvvaRex.SalesGear.Domain.Work.Products
{
    using System;

    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Work.Contracts;
    using EvvaRex.SalesGear.Domain.Work.Products.Info;

    [AllowParent]
    public class ProductLink : Entity<Guid>
    {
        public virtual ProductLink CloneProductLink(Product parentProduct)
        {
            ProductLink cloneProductLink = new ProductLink();

            cloneProductLink.Info = Info;
            // Type is taken from Info.Type, not from this link's own Type.
            cloneProductLink.Type = Info.Type;

            parentProduct.LinkedProducts.Add(cloneProductLink);

            Contract parentContract = GetParent<Contract>();
            // The Contract is found from this link's parents, not the clone's. The new product is
            // built from the linked product's Info rather than copied from it.
            cloneProductLink.Product = parentContract.CreateProduct(Product.Info);

            return cloneProductLink;
        }

        #region Attributes

        private Product _Product;

        #endregion

        #region Objects

        public virtual Product Product
        {
            get { return _Product; }
            set { SetValue(ref _Product, value); }
        }

        /// <summary>
        /// Information that are copied static 
        /// </summary>
        public virtual ProductLinkInfo Info { get; set; }

        #endregion

        private LinkType _Type;
        public virtual LinkType Type
        {
            get
            {
                return _Type;
            }
            set
            {
                SetValue(ref _Type, value);
            }
        }

        protected override void OnParentInitialized()
        {
            base.OnParentInitialized();
            // Product may be unset; when it is set, its parent chain is kept in step once this
            // link's parent is ready.
            if (Product != null)
                Product.RefreshParent();
        }
    }
}
