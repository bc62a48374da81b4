/*
 * Supplies the portfolio message sections of the income analysis report from string entries in the
 * context's Parameters. The list-returning methods act as show-or-hide switches: each returns a
 * list holding the context itself when its message applies, or an empty list otherwise, so a
 * section bound to it renders once or not at all. The string-returning methods build the text,
 * usually a resource prefix followed by the parameter value. All of them read the same keys,
 * "MessageNotEnoughReturns", "MessageNoReturns", "MessageExcludeFromPortfolio" and
 * "DisplayCompView", and keep no state of their own.
 */
using EvvaRex.SalesGear.Reporting.Core;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.FundsUtility;


namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class IncomeAnalysisReport : IATBase
    {
        public enum GraphType
        {
			Compulsory,
			Voluntary,
			Combination
        };

        #region Public Methods

        public string UnitTrust(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            
            // The "as string" cast yields null when the entry is null or is not a string, and that
            // null leads to a null return.
            string unitTrustMessge = context.Parameters["MessageUnitTrustFund"] as string;
            if (unitTrustMessge != null)
            {
                // An empty message still produces output here: the result is just the resource
                // prefix.
                object obj = ReportResources.LifeFundsMessage + unitTrustMessge;
                return  obj.ToString();
            }
            else 
                return null;
        }

        public IList<BaseReportingContext> AssetClassReturnErrorMessages(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> messages = new List<BaseReportingContext>();

            string assetClassReturnMessage = context.Parameters["MessageNotEnoughReturns"] as string;
            string noDataMessages = context.Parameters["MessageNoReturns"] as string;

            // Because && binds tighter than ||, this is true when either message is non-null and
            // non-empty. For example, MessageNoReturns "" and MessageNotEnoughReturns "x" gives
            // true.
            if (noDataMessages != "" && noDataMessages != null || assetClassReturnMessage !="" && assetClassReturnMessage !=null)
            {
               // The list holds at most one item, the context itself, and never a copy of the
               // message text.
               messages.Add(context);
            }           

            return messages;
        }

        public IList<BaseReportingContext> NotEnoughReturnsMessage(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> messages = new List<BaseReportingContext>();

            string assetClassReturnMessage = context.Parameters["MessageNotEnoughReturns"] as string;
            string noDataMessages = context.Parameters["MessageNoReturns"] as string;

            // MessageNoReturns must be exactly "": a null value fails the test. So with
            // MessageNoReturns "" and MessageNotEnoughReturns "x" this adds the context, but with
            // MessageNoReturns "y" it does not.
            if ( noDataMessages == "" && assetClassReturnMessage != "" && assetClassReturnMessage != null)
            {
                messages.Add(context);
            }
            return messages;
        }
        public string NotEnoughQuarterlyReturns(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            string assetClassReturnMessage = context.Parameters["MessageNotEnoughReturns"] as string;
            // Only null is rejected, so an empty message returns the TooLittleQuarterlyReturns
            // text alone.
            if (assetClassReturnMessage != null)
            {
                object obj = ReportResources.TooLittleQuarterlyReturns + assetClassReturnMessage;
                return obj.ToString();
            }
            else
                return null;
        }

        public IList<BaseReportingContext> NoQuarterlyReturnsMessage(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> messages = new List<BaseReportingContext>();
            string noDataMessages = context.Parameters["MessageNoReturns"] as string;
            // Null and "" both leave the list empty.
            if (noDataMessages != "" && noDataMessages != null)
            {
                messages.Add(context);
            }
            return messages;
        }
        public string NoQuarterlyReturns(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            string noDataMessages = context.Parameters["MessageNoReturns"] as string;
            if (noDataMessages != null)
            {
                object obj = ReportResources.QuarterlyReturnDataMessage + noDataMessages;
                return obj.ToString();
            }
            else
                return null;
        }

        public IList<BaseReportingContext> ExcludeFromPortfolioMessages(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> messages = new List<BaseReportingContext>();
            string noDataMessages = context.Parameters["MessageExcludeFromPortfolio"] as string;
            // The same non-null, non-empty test as the other switches, applied to the exclusion
            // message.
            if (noDataMessages != "" && noDataMessages != null)
            {
                messages.Add(context);
            }
            return messages;
        }
        public string FundsToExclude(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            string noDataMessages = context.Parameters["MessageExcludeFromPortfolio"] as string;
            if (noDataMessages != null)
            {
                // Unlike the other text methods, this returns the parameter value with no resource
                // prefix.
                object obj = noDataMessages;
                return obj.ToString();
            }
            else
                return null;
        }

        public IList<BaseReportingContext> ShowComprehensiveView(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> messages = new List<BaseReportingContext>();
            string compView = context.Parameters["DisplayCompView"] as string;
            // This is an exact, case-sensitive match, so "true" or a non-string value leaves the
            // list empty.
            if (compView == "True")
            {
                messages.Add(context);
            }
            return messages;
        }

        public string LatestDataDate(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {                
            // Both context and formatStr are ignored, and the fixed resource text is always
            // returned.
            return ReportResources.PortfolioToolDataDate;
        }

        public string AssetAllocationsLatestDataDate(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {                
            // This likewise ignores its arguments and returns a fixed resource string.
            return ReportResources.PortfolioToolAssetAllocationsDataDate;
        }

        #endregion        
    }
}
