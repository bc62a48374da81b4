/*
 * Supplies the portfolio-message parts of the investment analysis report as two kinds of member
 * that share the same context parameter keys. The list-returning selectors give back the incoming
 * context in a one-element list when their condition holds, and an empty list otherwise. The
 * string functions read the same parameters and build the displayed text, usually a
 * ReportResources prefix followed by the message. A few selectors test instance state (goal,
 * IsGalaxy) instead of parameters.
 */
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.FundsUtility;
using System.Collections.Generic;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class InvestmentAnalysisReport : IATBase
    {
        /// <summary>
        /// Funtion to handle the not unit trust fund message
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<BaseReportingContext> NotUnitTrustFundMessage(TypedReportingContext<FundsUtilityCore> context)
        {
            var list = new List<BaseReportingContext>();

            // The "as string" cast yields null when the stored value is not a string, so a
            // non-string value counts as no message.
            var message = context.Parameters["MessageUnitTrustFund"] as string;
            
            // Both null and "" count as no message, so a blank parameter yields an empty list.
            if (message != "" && message != null)
                list.Add(context);

            return list;
        }

        /// <summary>
        /// Funtion to handle the not unit trust fund message
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string UnitTrust(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {   
            var message = context.Parameters["MessageUnitTrustFund"] as string;
            
            // Only null is rejected here, unlike the selector, which also rejects "". An empty
            // message therefore returns LifeFundsMessage on its own.
            if (message != null)
                return (ReportResources.LifeFundsMessage + message).ToString();   
            
            return null;
        }



        /// <summary>
        /// Insufficient returns functions
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<BaseReportingContext> AssetClassReturnErrorMessages(TypedReportingContext<FundsUtilityCore> context)
        {
            var list = new List<BaseReportingContext>();

            var messageNotEnoughReturns = context.Parameters["MessageNotEnoughReturns"] as string;
            var messageNoReturns = context.Parameters["MessageNoReturns"] as string;

            // The context is added if at least one of the two return messages has text. For
            // example, NoReturns "" with NotEnoughReturns "x" adds it, and so does NoReturns "y"
            // with NotEnoughReturns null.
            if ((messageNoReturns != "" && messageNoReturns != null) || (messageNotEnoughReturns != "" && messageNotEnoughReturns != null))
                list.Add(context);

            return list;
        }


        public IList<BaseReportingContext> NotEnoughReturnsMessage(TypedReportingContext<FundsUtilityCore> context)
        {
            var list = new List<BaseReportingContext>();

            var messageNotEnoughReturns = context.Parameters["MessageNotEnoughReturns"] as string;
            var messageNoReturns = context.Parameters["MessageNoReturns"] as string;

            // NoReturns must be exactly "", not null, so a missing or non-string NoReturns value
            // blocks this branch. For example, NoReturns "" with NotEnoughReturns "x" adds the
            // context, while NoReturns null with NotEnoughReturns "x" does not. When NoReturns has
            // text, this selector is empty and NoQuarterlyReturnsMessage matches instead.
            if (messageNoReturns == "" && messageNotEnoughReturns != "" && messageNotEnoughReturns != null)
                list.Add(context);

            return list;
        }

        /// <summary>
        /// Funtion to handle message for not enough returns
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string NotEnoughQuarterlyReturns(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            var message = context.Parameters["MessageNotEnoughReturns"] as string;
            
            // As in UnitTrust, only null is filtered, so "" returns just the
            // TooLittleQuarterlyReturns prefix.
            if (message != null)
                return (ReportResources.TooLittleQuarterlyReturns + message).ToString();  
            
            return null;
        }


        public IList<BaseReportingContext> NoQuarterlyReturnsMessage(TypedReportingContext<FundsUtilityCore> context)
        {
            var list = new List<BaseReportingContext>();

            var message = context.Parameters["MessageNoReturns"] as string;
            
            // Matches whenever NoReturns has text, whatever NotEnoughReturns holds.
            if (message != "" && message != null)
                list.Add(context);

            return list;
        }


        /// <summary>
        /// Funtion to handle message for no returns
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string NoQuarterlyReturns(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            var message = context.Parameters["MessageNoReturns"] as string;
            
            // A null message returns null, and "" returns only the QuarterlyReturnDataMessage
            // prefix.
            if (message != null)
                return (ReportResources.QuarterlyReturnDataMessage + message).ToString();
            
            return null;
        }


        /// <summary>
        /// Funtions to handle Funds to exclude from portfolio
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<BaseReportingContext> ExcludeFromPortfolioMessages(TypedReportingContext<FundsUtilityCore> context)
        {
            var list = new List<BaseReportingContext>();

            var message = context.Parameters["MessageExcludeFromPortfolio"] as string;
            
            if (message != "" && message != null)
                list.Add(context);

            return list;
        }

        /// <summary>
        /// Funtion to handle message for funds to exclude from portfolio
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string FundsToExclude(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            var message = context.Parameters["MessageExcludeFromPortfolio"] as string;
            
            if (message != null)
                return (message).ToString();

            return null;
        }

        /// <summary>
        /// New Report to show in between the Dash board and the Risk profile section
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<BaseReportingContext> ShowComprehensiveView(TypedReportingContext<FundsUtilityCore> context)
        {
            var list = new List<BaseReportingContext>();

            var viewComprehensive = context.Parameters["DisplayCompView"] as string;

            // The comparison is exact and case-sensitive, so "true" or "TRUE" leaves the list
            // empty.
            if (viewComprehensive == "True")
                list.Add(context);

            return list;
        }


        public string LatestDataDate(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            // The result depends only on the resource value and never on the context.
            return ReportResources.PortfolioToolDataDate;
        }

        public IList<XmlReportingContext> IsNotInvestmentPlanning(XmlReportingContext context)
        {
            var list = new List<XmlReportingContext>();

            // Compares the goal instance member with InvesmentPlanningGoal. This selector takes
            // and returns XmlReportingContext rather than the typed funds context.
            if (goal != InvesmentPlanningGoal)
                list.Add(context);

            return list;

        }

        public string AssetAllocationsLatestDataDate(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            // Like LatestDataDate, this returns a fixed resource string, here the asset-allocation
            // data date.
            return ReportResources.PortfolioToolAssetAllocationsDataDate;
        }

        public IList<BaseReportingContext> IsGalaxyProduct(TypedReportingContext<FundsUtilityCore> context)
        {
            var list = new List<BaseReportingContext>();
            // Driven by the IsGalaxy instance member rather than by any context parameter.
            if (IsGalaxy)
                list.Add(context);
            return list;
        }
    }
}
