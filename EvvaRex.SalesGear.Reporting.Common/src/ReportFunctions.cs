using System;
using System.Resources;
using System.Windows.Forms;
using EvvaRex.SalesGear.Reporting.Common.Properties;

namespace EvvaRex.SalesGear.Reporting.Common
{
   public  class ReportFunctions
    {
        #region Field Declarations




      /// <summary>
      /// Culture and TemplatePath are fixed when the object is built, while ReportData can be set
      /// later.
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

           public string ReportData { get; set; }
       }

       #endregion
        #region Enumarations
        /// <summary>
        /// Enumaration indicating how funds are to be filtered
        /// </summary>
        public enum FundTypeCheck
        {
            // All Funds
            AllFunds,

            // Only the Capital Defender Income Fund
            CapitalDefenderIncomeFund,

            // Return only feeders or fund of funds
            FeederOrFundOfFunds,

            // Any funds, which have units of trust
            AnyUnitTrustFund,

             // External Unit Trust Funds
            ExternalUnitTrustFund,

            // Life Funds
            LifeFund,

            // Specialized Funds
            SpecialisedFunds,

            // OptiMulti fund name containing "Wealth Defender"
            OptiMultiWealthDefenderFunds,

            // Return All Specialist Funds on Guarantees
            GuaranteeFund,

            // Performance Fee charged funds
            PerformanceFees,

            // Absolute portfolio smooth growth fund
            AbsoluteSmoothGrowthPortfolioFund,

            // Absolute portfolio stable growth fund
            AbsoluteStableGrowthPortfolioFund,

            // Absolute portfolio smooth growth fund (Infinity Product Final)
            AbsoluteSmoothGrowthPortfolioFund_IPF,

            // Absolute portfolio stable growth fund (Infinity Product Final)
            AbsoluteStableGrowthPortfolioFund_IPF,

            // Growth Preserver Fund
            GrowthPreserverFund,

            // Optimised Balanced Fund with Guarantee
            OptimisedBalancedFundWithGuarantee,

            // Secured Money Market Fund
            SecuredMoneyMarketFund,

            // Smoothed Performance Fund
            SmoothedPerformanceFund,

            // Stabilised Investment Fund
            StabilisedInvestmentFund,

            // Wealth Defender Fund
            WealthDefenderFund,

            // The EldaLix report's filters (EldaLixCommonReport.CheckOnFundType and GetFundsByType).
            All,
            IsGuarantee,
            GuaranteeRate,
            PerformanceData,
            UnderlyingFOFFee,
            MarketingCategory_6,
            MarketingCategory_15,
            MarketingCategory_10and15,
            MarketingCategory_21_30,
            MarketingSubCategory_20_21_30_WDS_WDL,
            ILBDCode_OMC03401,
            ILBDCode_OMC09401,
            ILBDCode_OMC10401,
            ILBDCode_OMC12401,
            ILBDCode_OMF09401,
            ILBDCode_OMP01401,
            ILBDCode_OMP03401,
            ILBDCode_OMP04401,
            ILBDCode_OMP05401
        };

        #endregion

        #region Public methods

        protected void InitializeReport()
        {
           
        }

        /// <summary>
        /// Extract the application name and build number.
        /// </summary>
       public string FrontOfficeVersionNo(string WithAppNamePrefix)
        {
            string strAppVersion = "Front Office";

                // Only a null ApplicationName keeps the fixed "Front Office" label. An empty name
                // still takes the formatted path.
                if (Settings.Default.ApplicationName != null)
                {
                    string strAppName = Settings.Default.ApplicationName;
                    string relYear = Settings.Default.ReleaseYear;
                    string buildNo = Settings.Default.BuildVersion;
                    string relNo = Settings.Default.Release;
                    string strTempRelNo = string.Empty;
                     // Contains and Replace are case-sensitive here, so only "Release" with a
                     // capital R is swapped for the localized word.
                     if (relNo.Contains("Release"))
                     {
                         strTempRelNo = relNo.Replace("Release", ReportingResources.Release);
                     }

                    // An empty result means no swap took place, so the configured release text is
                    // used as it stands.
                    string strRelNo = (strTempRelNo != string.Empty) ? strTempRelNo : relNo;


                    // Only the exact value "Y" adds the application name; "y", null or any other
                    // value gives the short form, which has no spaces. For example, name "Suite",
                    // year "2014", release "Release 3" and build "101" give "Suite 2014 Release 3
                    // (101)" or "2014Release 3(101)".
                    if (WithAppNamePrefix == "Y")
                    {
                        strAppVersion = string.Format("{0} {1} {2} ({3})", strAppName, relYear, strRelNo, buildNo);
                    }
                    else
                    {
                        strAppVersion = string.Format("{0}{1}({2})",  relYear, strRelNo, buildNo);
                    }
            }
                
            
            return strAppVersion;
        }

        /// <summary>
        /// Convert a string to sentence case by capitalising its first letter and lower-casing the rest.
        /// </summary>
        /// <param name="stringToFormat">The string to be formatted.</param>
        /// <returns>A string with the format converted to sentence case</returns>
        public string ConvertStringToSentenceCase(string stringToFormat)
        {
            if (stringToFormat == null)
                return string.Empty;

            // Trim runs before the length check, so input made only of whitespace returns empty.
            // For example, "  hELLO world " gives "Hello world". Case changes follow the current
            // culture.
            string returnValue = stringToFormat.Trim().ToLower();

            if (returnValue.Length == 0)
                return string.Empty;

            return string.Format("{0}{1}", returnValue.Substring(0, 1).ToUpper(), returnValue.Substring(1));
        }

        public decimal ConvertToCorrectPercentageFormat(decimal valToConvert)
        {
            // This divides a whole-number percentage down to a fraction, so 12.5 gives 0.125.
            // Decimal keeps the result exact.
            return valToConvert / (new decimal(100));
        }
        /// <summary>
        /// Applies special formatting as indicated by the formatString to the string
        /// </summary>
        /// <param name="formatStr">The string indicating how to format</param>
        /// <param name="stringToFormat">The string to be converted</param>
        /// <returns>A string with the format converted</returns>
        public string ApplySpecialFormatting(string formatStr, string stringToFormat)
        {
            // A null or unknown formatStr falls to the default and returns the text unchanged, the
            // same as "n".
            switch (formatStr)
            {
                case "uc":
                    return stringToFormat.ToUpper();
                case "n":
                    return stringToFormat.ToString();
                case "lc":
                    return stringToFormat.ToLower();
                default:
                    return stringToFormat.ToString();
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Displays the method name in a message box for debugging purposes
        /// </summary>
        /// <param name="msg"></param>
        private static void DisplayMethodName(string msg)
        {
            MessageBox.Show(msg);
        }

        #endregion




    }
}
