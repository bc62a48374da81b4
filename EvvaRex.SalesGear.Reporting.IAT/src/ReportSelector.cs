/*
 * Chooses which front-office report to build for a quote: it reads the first Goal and Need values
 * under /Quote/Advice/AdviceRecord, picks the income report for two fixed code pairs and the
 * investment report otherwise, and then has the Unity container build up the chosen report before
 * returning it.
 */
using System;
using System.Data;
using System.IO;
using System.Xml.Xsl;
using System.Xml.XPath;
using Unity;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public class ReportSelector : EvvaRex.SalesGear.Reporting.Core.BaseReportSelector
    {
        public ReportSelector(String xml, string Culture)
            : base(xml, Culture)
        {
        }

        public override EvvaRex.SalesGear.Reporting.Core.FrontOfficeReport SelectReport()
        {
            EvvaRex.SalesGear.Reporting.Core.FrontOfficeReport report = null;
            StringReader stringReader = new StringReader(XML);
            XPathDocument ret = new XPathDocument(stringReader);
            XPathNavigator nav = ret.CreateNavigator();
            XPathNodeIterator iter = nav.Select("/Quote/Advice/AdviceRecord/Goal");
            EvvaRex.SalesGear.Reporting.Core.XmlReportingContext context = new EvvaRex.SalesGear.Reporting.Core.XmlReportingContext(nav, null);

            // Stays empty when no Goal node exists, so neither code pair can match and the
            // investment report is chosen.
            string goalCode = string.Empty;
            if (iter.MoveNext()) 
            {
                goalCode = iter.Current.Value;
            }
            string needsCode = string.Empty;
            iter = nav.Select("/Quote/Advice/AdviceRecord/Need");
            if (iter.MoveNext())
            {
                needsCode = iter.Current.Value;                
            }
            // Need and Goal must match as a pair, so Need 5 with Goal 5 falls through to the
            // investment report.
            if ((needsCode == "5" && goalCode == "6") || (needsCode == "4" && goalCode == "5"))
            {
                report = new IncomeAnalysisReport(context, Culture);
            }
            else
            {
                report = new InvestmentAnalysisReport(context, Culture);
            }
            // Enable container management (IoC Unity) features
            IocContainer.BuildUp(report);

            return report;
        }
        
    }
}
