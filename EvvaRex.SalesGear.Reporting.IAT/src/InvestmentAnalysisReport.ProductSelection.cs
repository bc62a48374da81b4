/*
 * Decides which investment analysis report sections apply to a quote, and picks the product,
 * license and report-type texts to print. The list-returning methods act as selectors: each tests
 * the quote's XML and returns either a list holding one context or an empty list. Paths starting
 * with ProductOptions are read relative to the node of the context passed in. Paths starting with
 * /Quote read the whole quote, mostly through XMLRootContext. The string-returning methods map
 * codes from the XML, and the instance fields productType, productCode and channel, to
 * ReportResources texts; several of them go through GetProductTypeForLicense.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Reporting.Core;
using System.Xml.XPath;
using EvvaRex.SalesGear.Domain.FundsUtility;


namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class InvestmentAnalysisReport : IATBase
    {
        /// <summary>
        /// Adds the context once when any ProductOption under it has ProductCode RAP02. MoveNext
        /// only tests whether at least one node matched, so further matches change nothing. The
        /// next three selectors follow the same pattern with other codes.
        /// </summary>
        public IList<XmlReportingContext> ProductSelectionGalaxyRALumpSum(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            XPathExpression expression = context.XPath.Compile("ProductOptions/ProductOption[ProductCode='RAP02']");
            XPathNodeIterator iterator = context.XPath.Select(expression);
            if (iterator.MoveNext())
                result.Add(context);

            return result;
        }
        public IList<XmlReportingContext> ProductSelectionGalaxyInvestmentPlanRecurring(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            XPathExpression expression = context.XPath.Compile("ProductOptions/ProductOption[ProductCode='INV02_1']");
            XPathNodeIterator iterator = context.XPath.Select(expression);
            if (iterator.MoveNext())
                result.Add(context);

            return result;
        }
        public IList<XmlReportingContext> ProductSelectionWrappedInvestmentRecurring(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            XPathExpression expression = context.XPath.Compile("ProductOptions/ProductOption[ProductCode='LIP01_']");
            XPathNodeIterator iterator = context.XPath.Select(expression);
            if (iterator.MoveNext())
                result.Add(context);

            return result;
        }
        /// <summary>
        /// Any one of the three ICA01 code variants is enough to select the page.
        /// </summary>
        public IList<XmlReportingContext> ProductSelectionFCash(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            XPathExpression expression = context.XPath.Compile("ProductOptions/ProductOption[ProductCode='ICA01' or ProductCode='ICA01_' or ProductCode='ICA01_1']");
            XPathNodeIterator iterator = context.XPath.Select(expression);
            if (iterator.MoveNext())
                result.Add(context);

            return result;
        }

        /// <summary>
        /// Selects the page when the available amount is below the required premium plus its LISP
        /// overflow, on either the lump sum or the regular side. Each side's amounts are read only
        /// when its flag is true, and a null flag counts as false. A side that is not read keeps
        /// both amounts at zero, so it can never trigger.
        /// </summary>
        public IList<XmlReportingContext> TELRIVIOValuesExceed(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            bool HaveLumpsum = ReportUtils.GetXMLBoolValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/PremiumGuideCalc/ProductOption/HaveLumpsum") ?? false;
            bool HaveRegular = ReportUtils.GetXMLBoolValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/PremiumGuideCalc/ProductOption/HaveRegular") ?? false;

            double HaveSingle = 0, HaveRegularAmount = 0;
            double SinglePremium = 0, RegularPremium = 0;

            if (HaveLumpsum == true)
            {
                HaveSingle = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/Have/SingleAmount").Value;
                SinglePremium = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/PremiumGuideCalc/SinglePremium/Amount").Value +
                    ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/PremiumGuideCalc/SingleLISPOverflow").Value;
            }
            if (HaveRegular == true)
            {
                HaveRegularAmount = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/Have/RegularAmount").Value;
                RegularPremium = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/PremiumGuideCalc/RegularPremium/Amount").Value +
                    ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/PremiumGuideCalc/RegularLISPOverflow").Value;
            }

            // The two sides are joined with OR, so a shortfall on one side is enough. Example:
            // HaveSingle 100 against SinglePremium 80 + overflow 30 = 110 gives 100 < 110, so the
            // context is added even if the regular side has no shortfall.
            if ((HaveSingle < SinglePremium) || (HaveRegularAmount < RegularPremium))
            { result.Add(context); }

            return result;
        }
        /// <summary>
        /// Galaxy Elite quotes are never selected, whatever their options hold. Other quotes are
        /// selected when an option under the context has code INVESTOR.
        /// </summary>
        public IList<XmlReportingContext> ProductSelectionInvestor(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            if (productType == ProductType.GalaxyElite)
                return result; //dont print this page if Galaxy Elite
            XPathExpression expression = context.XPath.Compile("ProductOptions/ProductOption[ProductCode='INVESTOR']");
            XPathNodeIterator iterator = context.XPath.Select(expression);
            if (iterator.MoveNext())
                result.Add(context);

            return result;
        }
        public IList<XmlReportingContext> ProductSelectionNotInvestor(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            // In XPath, != is true for each option whose ProductCode exists and differs from
            // INVESTOR. A context holding both an INVESTOR and a RAP02 option is therefore still
            // selected, while an option with no ProductCode element never matches.
            XPathExpression expression = context.XPath.Compile("ProductOptions/ProductOption[ProductCode!='INVESTOR']");
            XPathNodeIterator iterator = context.XPath.Select(expression);
            if (iterator.MoveNext())
                result.Add(context);

            return result;
        }
        /// <summary>
        /// Takes the ProductUniqueID of the first option under the context, or empty when there is
        /// none. It then finds the product with that UniqueID anywhere in the quote's contracts and
        /// walks its fund managers.
        /// </summary>
        public IList<XmlReportingContext> ProductSelectionMultiManager(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            string unique_id = ReportUtils.GetXMLStringValue(context.XPath, "ProductOptions/ProductOption/ProductUniqueID", "");
            XPathExpression funds_managers_exp = XMLRootContext.XPath.Compile(String.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']/Funds/Managers/FundManager", unique_id));
            XPathNodeIterator funds_managers_iter = XMLRootContext.XPath.Select(funds_managers_exp);
            while (funds_managers_iter.MoveNext())
            {
                // A null Split counts as 0. Example: splits 0, 0 and 40 add the context at the
                // third manager, and the break keeps it to a single entry.
                double split = ReportUtils.GetXMLDoubleValue(funds_managers_iter.Current, "Split") ?? 0;
                if (split > 0)//we just need one to have split greater than 0 then add one regardless
                {
                    result.Add(context);
                    break;
                }
            }

            return result;
        }
        /// <summary>
        /// Galaxy Elite is excluded first. Other quotes are selected when any option carries one of
        /// the five listed codes, and only exact codes match, so variants such as INV02_1 or RAP02_
        /// do not count.
        /// </summary>
        public IList<XmlReportingContext> ProductSelectionGalaxyOther(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            if (productType == ProductType.GalaxyElite)
                return result; //dont print this page if Galaxy Elite
            XPathExpression expression = context.XPath.Compile("ProductOptions/ProductOption[ProductCode='INV02' or ProductCode='RAP02' or ProductCode='PRP02' or ProductCode='PRV02' or ProductCode='LIP01']");
            XPathNodeIterator iterator = context.XPath.Select(expression);
            if (iterator.MoveNext())
                result.Add(context);

            return result;
        }
        /// <summary>
        /// Tests only the productCode field, not the XML, so every context passed gets the same
        /// outcome.
        /// </summary>
        public IList<XmlReportingContext> ProductSelectionGalaxyRetirementProducts(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            if (this.productCode == "GALULAN" || this.productCode == "RAP02" || this.productCode == "PRP02" || this.productCode == "PRV02")
            {
                result.Add(context);
            }

            return result;
        }

        /// <summary>
        /// Applies the same product-code test as the method above to the portfolio tool's typed
        /// context, returned as a BaseReportingContext.
        /// </summary>
        public IList<BaseReportingContext> PortfolioToolProductSelectionGalaxyRetirementProducts(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> result = new List<BaseReportingContext>();
            if (this.productCode == "GALULAN" || this.productCode == "RAP02" || this.productCode == "PRP02" || this.productCode == "PRV02")
            {
                result.Add(context);
            }

            return result;
        }
        
        /// <summary>
        /// The SellType path is absolute, so it reads the first SellType found in the whole quote
        /// whatever the context's node, and gives empty when there is none. Both productCode and
        /// the sell type must match. The two selectors below use the same rule with sell type
        /// ANNUITY and their own product codes.
        /// </summary>
        public IList<XmlReportingContext> IFCapitalPortfolioSelected(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            string sell_type = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption/SellType", "");
            if (this.productCode == "INVESTOR" && sell_type == "STANDALONE")
            {
                result.Add(context);
            }

            return result;
        }

        public IList<XmlReportingContext> IFIncomePortfolioSpecifiedIncome(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            string sell_type = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption/SellType", "");
            if (this.productCode == "IFINCPORTSPEC" && sell_type == "ANNUITY")
            {
                result.Add(context);
            }

            return result;
        }

        public IList<XmlReportingContext> IFIncomePortfolioCapitalGuaranteed(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            string sell_type = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption/SellType", "");
            if (this.productCode == "IFINCPORTGUAR" && sell_type == "ANNUITY")
            {
                result.Add(context);
            }

            return result;
        }

        /// <summary>
        /// Only exact license strings are recognized. Any other non-empty value, for example
        /// "LIFE;RA", falls through to the RetirementAnnuity text. Null or empty gives an empty
        /// string.
        /// </summary>
        public string GetProductTypeForLicense(string license)
        {
            if (! String.IsNullOrEmpty(license))
            {
                if (license == "LISP;STANDALONE" || license == "LISP;RA")
                    return ReportResources.LISP;
                else if (license == "LIFE;STANDALONE")
                    return ReportResources.Life;
                else if (license == "LIFE;PRESPRO")
                    return ReportResources.Preservation;
                else if (license == "LIFE;STANDALONE;TAXFREE")
                    return ReportResources.TaxFree;
                else
                    return ReportResources.RetirementAnnuity;
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// Reads the quote-level ActLicense from the document root, so the result is the same
        /// whichever context is passed.
        /// </summary>
        public string ProductTypeByActLicense(XmlReportingContext context, string formatStr)
        {
            string license = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ActLicense", "");
            return GetProductTypeForLicense(license);
        }

        /// <summary>
        /// Unlike its two siblings, reads ActLicenseForDisplay relative to the context's own node.
        /// </summary>
        public string ProductTypeByActLicenseForDisplay(XmlReportingContext context, string formatStr)
        {
            string license = ReportUtils.GetXMLStringValue(context.XPath, "ActLicenseForDisplay", "");
            return GetProductTypeForLicense(license);
        }

        /// <summary>
        /// Reads the quote-level RecLicense from the root and maps it the same way as ActLicense.
        /// </summary>
        public string ProductTypeByRecLicense(XmlReportingContext context, string formatStr)
        {
            string license = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/RecLicense", "");
            return GetProductTypeForLicense(license);
        }

        /// <summary>
        /// Returns the Life text only when the first option's License is LIFE and its SellType is
        /// not EXT_WAIVER. Every other combination, including an empty License, returns the LISP
        /// text.
        /// </summary>
        public string LifeOrLisp(XmlReportingContext context, string formatStr)
        {
            string product_type = ReportUtils.GetXMLStringValue(context.XPath, "ProductOptions/ProductOption/License", "");
            string sell_type = ReportUtils.GetXMLStringValue(context.XPath, "ProductOptions/ProductOption/SellType", "");

            if (!(sell_type == "EXT_WAIVER" || sell_type == "EXT_WAIVER") && product_type == "LIFE")
            {
                return ReportResources.Life;
            }
            else
            {
                return ReportResources.LISP;
            }
        }

        /// <summary>
        /// Compares the display text returned by ProductTypeByActLicense, not the raw license code.
        /// Changing one of those resource texts therefore changes which quotes this selects.
        /// </summary>
        public IList<XmlReportingContext> WhenLIFELicense(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            string license = ProductTypeByActLicense(context, "");
            if (license == "LIFE" || license == "Life" || license == "Lewens" ||
                license == "Retirement Annuity" || license == "Uittredingannuïteit" ||
                license == "Tax Free" || license == "Belastingvry")
                result.Add(context);
            return result;
        }

        public IList<XmlReportingContext> WhenLISPLicense(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            // Likewise compares display text, so it selects only when the LISP resource text is
            // exactly "LISP".
            string license = ProductTypeByActLicense(context, "");
            if (license == "LISP")
                result.Add(context);
            return result;
        }

        /// <summary>
        /// Any SellType other than STANDALONE, including an empty one, gives the RetirementAnnuity
        /// text.
        /// </summary>
        public string PureInvOrRA(XmlReportingContext context, string formatStr)
        {
            string sell_type = ReportUtils.GetXMLStringValue(context.XPath, "ProductOptions/ProductOption/SellType", "");
            if (sell_type == "STANDALONE")
                return ReportResources.PureInvestment;
            else
                return ReportResources.RetirementAnnuity;
        }

        /// <summary>
        /// Takes the code and sell type of the first option under the context and leaves the naming
        /// to GetGalaxyEliteProductName.
        /// </summary>
        public string GalaxyEliteProductName(XmlReportingContext context, string formatStr)
        {
            string product_code = ReportUtils.GetXMLStringValue(context.XPath, "ProductOptions/ProductOption/ProductCode", "");
            string sell_type = ReportUtils.GetXMLStringValue(context.XPath, "ProductOptions/ProductOption/SellType", "");
            return GetGalaxyEliteProductName(product_code, sell_type);
        }

        public string TELRIVIOProductName(XmlReportingContext context, string formatStr)
        {
            string product_code = ReportUtils.GetXMLStringValue(context.XPath, "ProductOptions/ProductOption/ProductCode", "");
            string license = ReportUtils.GetXMLStringValue(context.XPath, "ProductOptions/ProductOption/License", "");
            // Only the TELRIVIO codes with a LIFE or LISP license get a name. Everything else gives
            // an empty string.
            if (product_code == "TELRIVIO" || product_code == "TELRIVIO_")
            {
                switch (license)
                {
                    case "LIFE":
                        // For a LIFE license the name depends on productType: SourceofMoney quotes
                        // get the transfer variant.
                        if (productType == ProductType.SourceofMoney)
                            return ReportResources.TELRIVIOTaxFreeLIFETransfer;
                        else
                            return ReportResources.TELRIVIOTaxFreeLIFE;
                    case "LISP":
                        return ReportResources.TELRIVIOTaxFreeLISP;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Looks only at the first Product in the quote's contracts, and reads ProductCode and
        /// SellType as attributes. BANK and the known INVESTOR and ANNUITY combinations get a fixed
        /// text. Anything else, for example INVESTOR with SellType ANNUITY, falls through to
        /// GetGalaxyEliteProductName. A quote with no product gives an empty string.
        /// </summary>
        public string ProductDescrLong(XmlReportingContext context, string formatStr)
        {
            string Xpath = "/Quote/Contracts/Contract/Products/Product";
            XPathExpression expression = this.XMLRootContext.XPath.Compile(Xpath);
            XPathNodeIterator iterator = this.XMLRootContext.XPath.Select(expression);

            if (iterator.MoveNext())
            {
                string product_code = ReportUtils.GetXMLStringValue(iterator.Current, "@ProductCode", "");

                string sell_type = ReportUtils.GetXMLStringValue(iterator.Current, "@SellType", "");

                if (product_code == "BANK")
                    return ReportResources.Bank;
                else if (product_code == "INVESTOR")
                {
                    if (sell_type == "STANDALONE")
                        return ReportResources.InvestmentFrontiersCapitalPortfolio;
                    else if (sell_type == "RA")
                        return ReportResources.InvestmentFrontiersRetirementCapital;
                    else if (sell_type == "PRESPEN")
                        return ReportResources.InvestmentFrontiersCapitalPreservationPension;
                    else if (sell_type == "PRESPRO")
                        return ReportResources.InvestmentFrontiersCapitalPreservationProvident;
                }
                else if (sell_type == "ANNUITY")
                {
                    if (product_code == "IFRETINCPORT")
                        return ReportResources.InvestmentFrontiersRetirementIncome;
                    else if (product_code == "IFINCPORTSPEC")
                        return ReportResources.InvestmentFrontiersIncomeSpecifiedIncome;
                    else if (product_code == "IFINCPORTGUAR")
                        return ReportResources.InvestmentFrontiersIncomeCapitalGuaranteed;
                }

                return GetGalaxyEliteProductName(product_code, sell_type);


            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Finds the first INV02-variant product anywhere in the quote. It returns a new context
        /// positioned on that product, with the incoming context as the second constructor
        /// argument.
        /// </summary>
        public IList<XmlReportingContext> GalaxyInvestmentPlanSelected(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            XPathExpression XmlExpInvestmentPlan = this.XMLRootContext.XPath.Compile("/Quote/Contracts/Contract/Products/Product[@ProductCode='INV02' or @ProductCode='INV02_' or @ProductCode='INV02_1']");
            XPathNodeIterator Iter_InvestmentPlan = this.XMLRootContext.XPath.Select(XmlExpInvestmentPlan);
            if (Iter_InvestmentPlan.MoveNext())
            {
                // Clone detaches the node from the iterator, whose Current navigator is
                // repositioned by later MoveNext calls.
                result.Add(new XmlReportingContext(Iter_InvestmentPlan.Current.Clone(), context));
            }
            return result;
        }

        public IList<XmlReportingContext> WrappedInvestmentPlanSelected(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            // Same pattern as the Galaxy investment plan selector, for the LIP01 and LIP01_
            // products.
            XPathExpression XmlExpInvestmentPlan = this.XMLRootContext.XPath.Compile("/Quote/Contracts/Contract/Products/Product[@ProductCode='LIP01' or @ProductCode='LIP01_']");
            XPathNodeIterator expression = this.XMLRootContext.XPath.Select(XmlExpInvestmentPlan);
            if (expression.MoveNext())
            {
                result.Add(new XmlReportingContext(expression.Current.Clone(), context));
            }
            return result;
        }

        /// <summary>
        /// Only the first matching product is examined. An INVESTOR product counts only with
        /// SellType PRESPEN, PRESPRO or RA; every other listed code is accepted with any sell type.
        /// Example: if the first match is INVESTOR with STANDALONE, the result is empty even when a
        /// RAP02 product follows it.
        /// </summary>
        public IList<XmlReportingContext> GalaxyorIFRetirementPlanSelected(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            XPathExpression XmlExpRetirementPlan = this.XMLRootContext.XPath.Compile("/Quote/Contracts/Contract/Products/Product[@ProductCode='PRP02' or @ProductCode='PRV02' or @ProductCode='RAP02' or @ProductCode='RAP02_' or @ProductCode='INVESTOR']");
            XPathNodeIterator Iter_Preservation_RA_IF_Pension = this.XMLRootContext.XPath.Select(XmlExpRetirementPlan);
            if (Iter_Preservation_RA_IF_Pension.MoveNext())
            {
                string sell_type = ReportUtils.GetXMLStringValue(Iter_Preservation_RA_IF_Pension.Current, "@SellType", "");
                string product_code = ReportUtils.GetXMLStringValue(Iter_Preservation_RA_IF_Pension.Current, "@ProductCode", "");
                if (product_code != "INVESTOR" || (sell_type == "PRESPEN" || sell_type == "PRESPRO" || sell_type == "RA"))
                {
                    result.Add(new XmlReportingContext(Iter_Preservation_RA_IF_Pension.Current.Clone(), context));
                }
            }
            return result;
        }

        public IList<XmlReportingContext> GalaxyIncomePlanSelected(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            // Selects only an INC01_ product; an INC01 code without the underscore does not match.
            XPathExpression XmlExpIncomePlan = this.XMLRootContext.XPath.Compile("/Quote/Contracts/Contract/Products/Product[@ProductCode='INC01_']");
            XPathNodeIterator Iter_IncomePlan = this.XMLRootContext.XPath.Select(XmlExpIncomePlan);
            if (Iter_IncomePlan.MoveNext())
            {
                result.Add(new XmlReportingContext(Iter_IncomePlan.Current.Clone(), context));
            }
            return result;
        }

        public IList<XmlReportingContext> NotGalaxyInvestmentPlanSelected(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            XPathExpression XmlExpInvestmentPlan = this.XMLRootContext.XPath.Compile("/Quote/Contracts/Contract/Products/Product[@ProductCode!='INV02' and @ProductCode!='INV02_' or @ProductCode='INV02_1']");
            XPathNodeIterator Iter_InvestmentPlan = this.XMLRootContext.XPath.Select(XmlExpInvestmentPlan);
            if (Iter_InvestmentPlan.MoveNext())
            {
                result.Add(new XmlReportingContext(Iter_InvestmentPlan.Current.Clone(), context));
            }
            return result;
        }

        public string VoluntarySavingsAnalysis(XmlReportingContext context, string formatStr)
        {
            // Returns the heading only for VoluntarySavings quotes and an empty string otherwise.
            // The next method does the same for SourceofMoney.
            if (this.productType == ProductType.VoluntarySavings)
            {
                return ReportResources.VoluntarySavingsAnalysis;
            }
            else
            {
                return String.Empty;
            }
        }

        public string TransferSavingsAnalysis(XmlReportingContext context, string formatStr)
        {
            if (this.productType == ProductType.SourceofMoney)
            {
                return ReportResources.TransferSavingsAnalysis;
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Need and Goal are compared as strings, and the branches are tested in order. Example:
        /// need "6" with goal "8" gives InvestmentPlanningAnalysisReport. Need "1" with goal "1"
        /// under any other productType reaches the last branch, which joins GetNITProductName's
        /// text and AnalysisandProposal with a space.
        /// </summary>
        public string GetAnalysisReportType(XmlReportingContext context, string formatStr)
        {
            string goal = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/Goal", "");
            string need = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/Need", "");

            if (need == "1" && goal == "1" && this.productType == ProductType.VoluntarySavings)
            {
                return ReportResources.SavingsOtherGoalAnalysisReport;
            }
            else if (need == "1" && goal == "1" && this.productType == ProductType.SourceofMoney)
            {
                return ReportResources.TransferOtherGoalAnalysisReport;
            }
            else if (need == "1" && goal == "7")
            {
                return ReportResources.SavingsEducationAnalysisReport;
            }
            else if (need == "2" && goal == "3")
            {
                return ReportResources.PreRetirementAnalysisReport;
            }
            else if (need == "6" && goal == "8")
            {
                return ReportResources.InvestmentPlanningAnalysisReport;
            }
            else
            {
                string productname = GetNITProductName(need, goal);
                return String.Format("{0} {1}", productname, ReportResources.AnalysisandProposal);
            }
        }

        public IList<XmlReportingContext> FrontPage (XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();

            string CoverColour = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/OutputOptions/Colour", "");

            if (CoverColour == "True")
            {
                result.Add(context);
                return result;
            }
            else
            {
                result.Add(context);
                return result;
            }
        }

        /// <summary>
        /// Tests only the quote-level Goal, read by an absolute path, so the context's node does
        /// not matter. This one selects goal 7, and the next two select goals 1 and 3.
        /// </summary>
        public IList<XmlReportingContext> SavingsEducationIntroduction(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            string goal = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/Goal", "");
            if (goal == "7")
            {
                result.Add(context);
            }
            return result;
        }
   
        public IList<XmlReportingContext> SavingsOtherGoalIntroduction(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            string goal = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/Goal", "");
            if (goal == "1")
            {
                result.Add(context);
            }
            return result;
        }

        public IList<XmlReportingContext> PreRetirementSavingsIntroduction(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            string goal = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/Goal", "");
            if (goal == "3")
            {
                result.Add(context);
            }
            return result;
        }

        /// <summary>
        /// Only an exact channel value of "AFD" gives the Agent text; any other value gives
        /// Adviser.
        /// </summary>
        public string AgentorAdviser(XmlReportingContext context, string fmtString)
        {
            if (channel == "AFD")
                return ReportResources.Agent;
            else
                return ReportResources.Adviser;
        }
    }

}
