/*
 * Describes one contract type as reference data: its owning brand and territory, the roles,
 * products, reports and steps it permits, and flags and state settings that govern how an
 * agreement under it is captured. BrandInfo holds contracts in AllowedContracts while each
 * contract points back through Brand, so the two sides must agree. BrandInfo builds its product
 * catalogue from AllowedProducts here, and combines AllowMultipleProducts across all its
 * contracts. Every property has a protected setter, so values are fixed once the type or a derived
 * one has assigned them.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.Work.Contracts.Info
{
    public class ContractInfo : ReferenceObject<int>
    {
        #region Constants
        /// <summary>
        /// Fixed contract ID values; changing a number changes which contract record the constant
        /// refers to.
        /// </summary>
        public const int EldaLixContractID = 17;
        public const int EldaLixTransferContractID = 18;
        public const int MaxTransfersGCF_MAT_NAM_ContractID = 13;
        public const int MaxTransfersRA_NAM_COntractID = 14;
        #endregion

        #region Properties
        public virtual BrandInfo Brand { get; protected set; }
        public virtual Territory Territory { get; protected set; }
        public virtual string Type { get; protected set; }
        public virtual string Description { get; protected set; }
        public virtual bool DefaultInclude { get; protected set; }
        public virtual State StateInclude { get; protected set; }

        public virtual State StateExistingContractNumber { get; protected set; }
        public virtual State StateProposalNumber { get; protected set; }
        public virtual State StateExistingFundValue { get; protected set; }
        public virtual CultureString ExistingFundValueText { get; protected set; }
        public virtual State StateFlexibleAUM { get; protected set; }
        public virtual State StateRegularAUM { get; protected set; }
        public virtual ISet<RoleInfo> AllowedRoles { get; protected set; }
        /// <summary>
        /// Feeds BrandInfo's product list and its contract lookup by product; a product listed
        /// under several contracts appears once per contract there.
        /// </summary>
        public virtual ISet<ProductInfo> AllowedProducts { get; protected set; }
        public virtual ISet<ReportInfo> AllowedReports { get; protected set; }
        /// <summary>
        /// BrandInfo treats the brand as allowing multiple products only if this is true for every
        /// one of its contracts.
        /// </summary>
        public virtual bool AllowMultipleProducts { get; protected set; }
        public virtual bool AllowPerson { get; protected set; }
        public virtual bool AllowInstitution { get; protected set; }
        public virtual bool AllowExportToFinalisor { get; protected set; }
        public virtual bool AtLeastOneContractingPartyRequired { get; protected set; }
        public virtual bool AllowMultipleContractingParties { get; protected set; }
        public virtual bool ProductRoleEqualsContractRole { get; protected set; }
        public virtual bool RetirementAgeRuleApplicable { get; protected set; }
        /// <summary>
        /// Both bounds are nullable, so either may be absent; nothing here checks them against
        /// RetirementAgeRuleApplicable or against each other.
        /// </summary>
        public virtual int? MinRetirementAgeLast { get; protected set; }
        public virtual int? MaxRetirementAgeLast { get; protected set; }
        public virtual CultureString RoleText { get; protected set; }
        public virtual CultureString DomainName { get; protected set; }
        public virtual CultureString DomainSubName { get; protected set; }
        /// <summary>
        /// Non-nullable, so an unset rate reads as 0 rather than as missing.
        /// </summary>
        public virtual decimal LowProjectionRate { get; protected set; }
        public virtual decimal HighProjectionRate { get; protected set; }
        public virtual string FinalisorCode { get; protected set; }

        public virtual string ContractNoteText { get; protected set; }
        public virtual string ExistingContractBrandText { get; protected set; }
        public virtual bool ShowInfoTip { get; protected set; }
        public virtual string InfoTipFileName { get; protected set; }
        public virtual State StateProposalNumberCheckDigit { get; protected set; }
        public virtual ISet<StepInfo> AllowedSteps { get; protected set; }
        #endregion
    }
}
