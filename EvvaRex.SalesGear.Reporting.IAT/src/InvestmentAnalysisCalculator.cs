/*
 * Computes retirement contribution figures from a taxable income and three existing contributions:
 * their total, their share of income, and how much more could be contributed within a limit of
 * 27.5% of income, capped at 350000. Inputs can be set as doubles or as text through the Str
 * setters. Every result is recomputed on each read from the current inputs, so the setters may be
 * called in any order.
 */
using System;

using EvvaRex.SalesGear.Reporting.Core;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public class InvestmentAnalysisCalculator
    {
        public double TaxEfficiencyRate
        {
            get
            {
                // A fixed fraction of taxable income, used as the contribution ceiling in
                // MaxContribution.
                return 0.275;
            }
        }

        public double TaxableIncome
        {
            get;
            set;
        }

        public double EmployerContribution
        {
            get;
            set;
        }

        public double EmployeeContribution
        {
            get;
            set;
        }

        public double CurrentContribution
        {
            get;
            set;
        }

        public string TaxableIncomeStr
        {
            set
            {
                // The value is reset first, so text that ReportUtils.IsNumber rejects leaves 0
                // rather than an earlier value. Double.Parse uses the current culture's number
                // format.
                TaxableIncome = 0;
                if (ReportUtils.IsNumber(value))
                {
                    TaxableIncome = Double.Parse(value);
                }
            }
        }
        public string EmployerContributionStr
        {
            set 
            {
                EmployerContribution = 0;
                if (ReportUtils.IsNumber(value))
                {
                    EmployerContribution = Double.Parse(value);
                }
            }
        }

        public string EmployeeContributionStr
        {
            set
            {
                EmployeeContribution = 0;
                if (ReportUtils.IsNumber(value))
                {
                    EmployeeContribution = Double.Parse(value);
                }
            }
        }

        public string CurrentContributionStr
        {
            set
            {
                CurrentContribution = 0;
                if (ReportUtils.IsNumber(value))
                {
                    CurrentContribution = Double.Parse(value);
                }
            }
        }

        public double TotalCurrentApprovedContributions
        {
            get
            {
                return EmployeeContribution + EmployerContribution + CurrentContribution;
            }
        }

        public double AnnualCurrentRetContributionPerc 
        {
            get 
            {
                // Zero income returns 0 instead of dividing. For example, 60000 in total
                // contributions on 400000 income gives 0.15, rounded to four places.
                if ( TaxableIncome != 0 )
                   return Math.Round(TotalCurrentApprovedContributions / TaxableIncome, 4); 
                else 
                   return 0; 
            }
        }

        /// <summary>
        /// The floor and cap that MaxContribution applies.
        /// </summary>
        const double MinimumValue = 0;
        const double MaximumValue = 350000;

        public double MaxContribution        
        {
            get
            {
                double taxableIncome = this.TaxableIncome;
                double employerContribution = this.EmployerContribution;
                double employeeContribution = this.EmployeeContribution;
                double currentContrib = this.CurrentContribution;

                if (taxableIncome == 0)
                    return MinimumValue;

                double employerContributionPerc = employerContribution / taxableIncome;
                double employeeContributionPerc = employeeContribution / taxableIncome;
                double currentContribPerc = currentContrib / taxableIncome;

                // The limit is min(350000, 27.5% of income), minus income times the combined
                // contribution ratio, with that ratio capped at 27.5%. For income 400000 and
                // contributions of 20000, 30000 and 10000, the ratio is 0.15, so the result is
                // 110000 - 60000 = 50000. Above about 1272727 of income the 350000 cap applies,
                // and heavy contributions can then push the difference negative, which Math.Max
                // clamps to 0.
                return Math.Max(MinimumValue, Math.Round(Math.Min(MaximumValue, taxableIncome * TaxEfficiencyRate) - taxableIncome * Math.Min(TaxEfficiencyRate, employerContributionPerc + employeeContributionPerc + currentContribPerc), 4));
            }
        }

        public double MaxContributionPerc
        {
            get
            {
                // Gives the remaining room as a share of income; the example above yields 50000 /
                // 400000 = 0.125.
                if (TaxableIncome != 0)
                    return Math.Round(MaxContribution / TaxableIncome, 4); 
                else 
                    return 0; 
            }
        }
    }
}
