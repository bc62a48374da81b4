using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using static EvvaRex.SalesGear.Reporting.Common.ReportFunctions;
using EvvaRex.SalesGear.Reporting.Core;

namespace EvvaRex.SalesGear.Reporting.Max
{
    /// <summary>
    /// this class can be used by those reports that utilise a xsl to produce content, this common class will produce all the common XML data
    /// </summary>
    public partial class MaxCommonReport : FrontOfficeReport<WorkItem> 
    {
        #region Fund formatting functions

        /// <summary>
        /// Wraps each fund of the agreement in a context whose parent is the agreement context.
        /// Only FundTypeCheck.AllFunds adds funds; any other value returns an empty list.
        /// </summary>
        public IList<TypedReportingContext<Fund>> GetFundsByType(TypedReportingContext<Agreement> context, FundTypeCheck check)
        {
            var fundList = new List<TypedReportingContext<Fund>>();

            foreach (var maxFund in context.Entity.Funds)
            {
                var funcCheck = check;

                switch (funcCheck)
                {
                    case FundTypeCheck.AllFunds:
                        var fundContext = new TypedReportingContext<Fund>(maxFund, context);
                        fundList.Add(fundContext);
                        break;
                }
            }

            return fundList;
        }

        // This function returns the list of funds that had performance specific fees seperated from the list of all funds.
        public TypedReportingContext<IList<Fund>> GetFundsByType_PerformanceFees(FundTypeCheck check)
        {
            var fundList = new List<Fund>();
            var fundListContext = new TypedReportingContext<IList<Fund>>(fundList, null);
            // Holds the core fund ids already listed, so a fund held by several included
            // agreements appears once, taken from the first such agreement in order.
            var allSingleInstanceOfFunds = new List<int>();
            
            
            
            foreach (var agreement in MaxProduct.Agreements.Where(agr=>agr.Included==true))
            {
                foreach (var fund in agreement.Funds)
                {
                    if (fund.Info.ContractGroupFundInfo.CoreFund.PerformanceData != null)
                    {
                        DetermineFundListContent(check, fundList, agreement, fund, allSingleInstanceOfFunds);
                    }
                    
                }
            }

            return fundListContext;
        }

        /// <summary>
        /// Adds the fund only when check is IsPerformanceFeeFund, its core fund id is not yet
        /// recorded and it has performance data. Other check values leave both lists unchanged.
        /// </summary>
        private static void DetermineFundListContent(FundTypeCheck check, List<Fund> fundList, Agreement agreement,
            Fund fund, List<int> singleInstanceList)
        {
            var id = fund.Info.ContractGroupFundInfo.CoreFund.Id;
            var funcCheck = check;

            switch (funcCheck)
            {
                case FundTypeCheck.PerformanceFees:
                {
                    if (!singleInstanceList.Contains(id))
                    {
                        if (fund.Info.ContractGroupFundInfo.CoreFund.PerformanceData != null)
                        {
                            // The id is recorded in the same step as the add so the two lists stay
                            // in step.
                            singleInstanceList.Add(fund.Info.ContractGroupFundInfo.CoreFund.Id);
                            fundList.Add(fund);
                        }
                    }
                }
                    break;
            }
        }


        #endregion // Fund formatting functions
         /// <summary>
        /// Process data of a single report form within a thread, to make use of the culture info
        /// </summary>
        private class ReportThreadParameters
        {
            public ReportThreadParameters(string culture, string templatePath)
            {
                Culture = culture;
                TemplatePath = templatePath;
            }

            public string Culture { get; private set; }
            public string TemplatePath { get; private set; }
            public String ReportData { get; set; }
        }
    }
}
