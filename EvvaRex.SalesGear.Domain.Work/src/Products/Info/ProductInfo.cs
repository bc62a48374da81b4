/*
 * Holds product reference data and one link record between products. ProductInfo presents itself
 * to selection lists through ISelectionItem, taking its group from SubCategory.Name and its text
 * from Name. It presents itself to code lookups through IProductCode, passing each member on to
 * ProductCode. InvestmentProductInfo adds defaults, states and allowed sets for investment
 * options. ProductLinkInfo names a linked ProductInfo and a comma-separated list of product ids it
 * excludes; the list is parsed once, on first use, and IsExcluded then checks against it. Every
 * property has a protected setter, so callers can read values but cannot assign them.
 */
using System;
using System.Linq;
using System.ComponentModel;
using NHibernate.Cfg;
using NHibernate.Criterion;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NHibernate;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Data;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;
using EvvaRex.SalesGear.Domain.Work.Strategies;
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Domain.Work.Products.Info
{
	#region ProductInfo

	[Serializable()]
	public class ProductInfo : ReferenceObject<int>, ISelectionItem, IProductCode
	{
		#region Members

		#region Published variables

        public virtual string Type { get; protected set; }

		// A JSON copy of a product carries its info's code beside the Id: the engine's product of a copy is
		// made from it as the copy is read (052 RiskProduct.Wrapper).
		[Newtonsoft.Json.JsonProperty]
		public virtual ProductCode ProductCode { get; protected set; }
		public virtual CultureString Name { get; protected set; }
		public virtual Territory Territory { get; protected set; }
		public virtual bool DefaultIncluded { get; protected set; }
		public virtual State StateIncluded { get; protected set; } 
		

		public virtual State StateAdminFeeDiscounts { get; protected set; }
		/// <summary>
		/// The allowed sets are exposed as the set objects themselves, so a caller holding one can
		/// add or remove items even though the property cannot be reassigned.
		/// </summary>
		public virtual ISet<AgreementInfo> AllowedAgreements { get; protected set; } 
		public virtual ProductSubCategory SubCategory { get; protected set; }
		public virtual int DisplayOrder { get; protected set; }

		public virtual ISet<RoleInfo> AllowedRoles { get; protected set; }
		public virtual CultureString RoleText { get; protected set; } 

		public virtual CultureString OneAgreementIncludedText { get; protected set; }
		public virtual State StateReasonForProduct { get; protected set; }
        public virtual bool AllowMultipleRoles { get; protected set; }
        public virtual bool AtLeastOneProductRoleRequired { get; protected set; }
		public virtual string MenuNoteText { get; protected set; }
		public virtual ProductGroupType ProductGroup { get; protected set; }
		public virtual bool CMADetailsApplicable { get; protected set; }
		public virtual bool Active { get; protected set; }

		public virtual ISet<StepInfo> AllowedSteps { get; protected set; }

		public virtual ISet<ProductCombinationInfo> AllowedProductCombinations
		{ get; protected set; }

		public virtual ISet<ProductLinkInfo> AllowedLinkedProducts
		{ get; protected set; }

		public virtual AdminFeeDiscountsStrategy GetAdminFeeDiscounts { get; protected set; } 

		#endregion
		#endregion
		
		#region Public Objects


        /// <summary>
        /// A new one-item array is built on each read, so a caller may change it without touching
        /// the product. A null SubCategory throws NullReferenceException here.
        /// </summary>
        string[] ISelectionItem.Groups
        {
            get { return new[] { SubCategory.Name }; }
        }

	    string ISelectionItem.Description {
            // Description and SelectedDescription give the same text: Name converted to string
            // through the CultureString cast.
            get { return (string)Name; }
		}
        string ISelectionItem.SelectedDescription {
            get { return (string)Name; }
        }

        /// <summary>
        /// Every product reports itself available and uses image index 1, whatever its Active flag
        /// holds.
        /// </summary>
        bool ISelectionItem.Available { get { return true; } }
        string ISelectionItem.MenuNoteText { get { return MenuNoteText; } }
        int ISelectionItem.ImageIndex { get { return 1; } }

		public override string ToString()
		{
			// Throws NullReferenceException when Name is null.
			return Name.ToString();
		}

		#region IProductCode Members

		/// <summary>
		/// These IProductCode members are explicit, so they can be reached only through an
		/// IProductCode reference. Each reads straight from ProductCode and throws
		/// NullReferenceException if it is null.
		/// </summary>
		SellType IProductCode.SellType
		{
			get { return ProductCode.SellType; }
		}

		LicenseType IProductCode.License
		{
			get { return ProductCode.License; }
		}

		string IProductCode.BackEndCode
		{
			get { return ProductCode.BackEndCode; }
		}

		string IProductCode.Id
		{
			get { return ProductCode.Id; }
		}

		#endregion

		#endregion
	}
	#endregion

	#region InvestmentProductInfo

	[Serializable()]
	public class InvestmentProductInfo : ProductInfo
	{
		#region Published Variables

		public virtual ISet<WithdrawalInfo> AllowedWithdrawals { get; protected set; }
		public virtual string Description { get; protected set; }

        /// <summary>
        /// Each option group has the same shape: a default value, a State for it and a set of
        /// allowed values. Nothing here checks that the default is in the allowed set.
        /// </summary>
        public virtual SourceOfMoney DefaultSourceOfMoney { get; protected set; }
        public virtual State StateSourceOfMoney { get; protected set; }
        public virtual ISet<SourceOfMoney> AllowedSourcesOfMoney { get; protected set; }
        
		public virtual State StateRetirementAge { get; protected set; }
        
		public virtual CMATopUpMonth DefaultCMATopUpMonth { get; protected set; }
		public virtual State StateCMATopUpMonth { get; protected set; }
		
        public virtual ISet<CMATopUpMonth> AllowedCMATopUpMonths { get; protected set; }

		public virtual FundRedistribution DefaultFundRedistribution { get; protected set; }
		public virtual State StateFundRedistribution { get; protected set; }
		public virtual ISet<FundRedistribution> AllowedFundRedistributions { get; protected set; }

		public virtual State StateExistingEldaLixPlan { get; protected set; }

		#endregion
	}
	#endregion


	[Serializable()]
	public class ProductLinkInfo : ReferenceObject<int>
	{
		#region Members

		#region Published variables

		/// <summary>
		/// The product this link points to; ToString reads its name through it.
		/// </summary>
		public virtual ProductInfo ProductInfo { get; protected set; }
		public virtual LinkType Type { get; protected set; }
		/// <summary>
		/// Must hold only integer ids separated by commas, for example "3,7,12". Spaces around ids
		/// are accepted, but an empty entry such as "3,,7" fails to parse. A null or empty string
		/// means nothing is excluded.
		/// </summary>
		public virtual string ExcludedProducts { get; protected set; }
		public virtual int DisplayOrder { get; protected set; }

		#endregion

		#region Private variables
		
		/// <summary>
		/// Holds the parsed ExcludedProducts. It stays null until GetExcludedProducts first runs,
		/// and is then kept for the object's life, so setting ExcludedProducts later does not
		/// reparse it.
		/// </summary>
		private System.Collections.Generic.List<int> _excludedProducts;

		#endregion
		#endregion

		#region Methods

		#region Published methods

				#region GetExcludedProducts

		/// <summary>
		/// Lazy parse. A null or empty ExcludedProducts gives an empty list, and a non-numeric entry
		/// throws FormatException from int.Parse, which surfaces on the first IsExcluded call.
		/// </summary>
		private System.Collections.Generic.List<int> GetExcludedProducts()
		{
			if (_excludedProducts == null)
			{
				System.Collections.Generic.List<int> excludedProducts = new System.Collections.Generic.List<int>();

				// The Trim check also turns a whitespace-only string such as "  " into an empty
				// list. Without it, Split would yield one blank entry, and int.Parse would reject
				// it.
				if (!string.IsNullOrEmpty( ExcludedProducts ) && ExcludedProducts.Trim().Length > 0)
				{
					string[] productIds = ExcludedProducts.Split( ',' );
					foreach (string productId in productIds)
					{
						// Duplicates are kept: "3,3" adds 3 twice, which only lengthens the
						// Contains scan.
						excludedProducts.Add( int.Parse( productId ) );
					}
				}

				// The cache is assigned only after every entry has parsed. A FormatException
				// therefore leaves it null, and the next call parses again and throws again.
				_excludedProducts = excludedProducts;
			}

			return _excludedProducts;
		}

		#endregion
		#region IsExcluded

		/// <summary>
		/// With ExcludedProducts "3,7,12", a product with Id 7 gives true and one with Id 8 gives
		/// false. A null product throws NullReferenceException.
		/// </summary>
		public virtual bool IsExcluded( ProductInfo product )
		{
			return GetExcludedProducts().Contains( product.Id );
		}

		#endregion
		

		#endregion
		#region Overrides


		public override string ToString()
		{
			// Throws NullReferenceException if the linked ProductInfo is null.
			return this.ProductInfo.ToString();
		}
		#endregion
		#endregion
	}
}
