/*
 * Writes RIY calculation results to a CSV file. The file holds a once-off header and value row,
 * then a repeated header and one row per month. The constructor ensures the folder exists, builds
 * the file name from the prefix, amounts and start percent, and removes an older file. WriteToFile
 * builds each row in memory through virtual hooks that subclasses extend by appending columns, and
 * then writes all rows in one pass. Each row pairs the RIY output and the upfront output at the
 * same index, and every line ends with a trailing comma.
 */
namespace EvvaRex.SalesGear.Calculators
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;

    using EvvaRex.SalesGear.Core;

    public class WriteRIYOutputToFile<T> where T : BaseRIYCalculationOutput
    {
        #region Constants

        private const int _onceOffHeaderColumnCount = 5;

        #endregion Constants

        #region Fields

        private string _filePath = string.Empty;
        /// <summary>
        /// Built without an extension in the constructor; ".csv" is added the first time the file
        /// is written.
        /// </summary>
        private string _fileName = string.Empty;
        private string _prefix = string.Empty;
        private decimal _singleApplicableAmount;
        private decimal _scheduledApplicableAmount;
        private decimal _startGrossAnnualGrowthRatePercent;
        private decimal _riyTargetAmount;
        /// <summary>
        /// Set in GenerateOnceOffRow just before GetOnceOffRow reads it; before that it holds 0.
        /// </summary>
        private decimal _grossMonthlyPercent;
        /// <summary>
        /// Index-aligned with the upfront list: row i uses entry i of both, so the upfront list
        /// needs at least as many entries as this one.
        /// </summary>
        protected IList<T> _riyCalculationOutputList;
        protected IList<BaseRIYCalculationUpfrontOutput> _upfrontRIYCalculationOutputList;

        #endregion Fields

        #region Constructor / Destructor

        public WriteRIYOutputToFile(string filePath, string prefix, decimal singleApplicableAmount, decimal scheduledApplicableAmount, decimal startGrossAnnualGrowthRatePercent, decimal riyTargetAmount, IList<T> riyCalculationOutputList, IList<BaseRIYCalculationUpfrontOutput> upfrontRIYCalculationOutputList)
        {
            this._filePath = filePath;
            this._prefix = prefix;
            this._singleApplicableAmount = singleApplicableAmount;
            this._scheduledApplicableAmount = scheduledApplicableAmount;
            this._startGrossAnnualGrowthRatePercent = startGrossAnnualGrowthRatePercent;
            this._riyTargetAmount = riyTargetAmount;
            this._riyCalculationOutputList = riyCalculationOutputList;
            this._upfrontRIYCalculationOutputList = upfrontRIYCalculationOutputList;

            if (!Directory.Exists(this._filePath))
            {
                Directory.CreateDirectory(this._filePath);
            }

            // The numbers use the current culture and have no separator between the scheduled
            // amount and the percent. For example, prefix "A", single 1000, scheduled 500 and
            // percent 10.5 give "ARIYCalculationOutput_Single1000_Scheduled50010.5" under a
            // culture with a '.' separator.
            this._fileName = this._prefix + "RIYCalculationOutput_Single"
                + this._singleApplicableAmount.ToString()
                + "_Scheduled" + this._scheduledApplicableAmount.ToString()
                + this._startGrossAnnualGrowthRatePercent.ToString();

            // This check joins folder and name directly, without a separator or ".csv". The write
            // step deletes its own Path.Combine path with the extension separately.
            if (File.Exists(this._filePath + this._fileName))
            {
                File.Delete((this._filePath + this._fileName));
            }
        }

        #endregion Constructor / Destructor

        #region Methods

        /// <summary>
        /// All rows are built before WriteCalculateGrowthAmountResultToCSV opens or deletes the
        /// file, so an exception raised while building them leaves the file untouched.
        /// </summary>
        public void WriteToFile()
        {
            string onceOffHeader = this.GenerateOnceOffHeader();
            string onceOffRow = this.GenerateOnceOffRow();

            string repeatedHeader = this.GenerateRepeatedHeader();
            string[] repeatedRows = this.GenerateRepeatedRows();

            this.WriteCalculateGrowthAmountResultToCSV(onceOffHeader, onceOffRow, repeatedHeader, repeatedRows);
        }

        private string GenerateOnceOffHeader()
        {
            IList<string> onceOffHeader = new List<string>();
            this.GetOnceOffRowHeader(onceOffHeader);

            return this.GenerateCommaDelimitedStringFromStringBuilder(onceOffHeader);
        }

        /// <summary>
        /// The order of these headers must match the order of the values in GetOnceOffRow.
        /// </summary>
        protected virtual void GetOnceOffRowHeader(IList<string> onceOffHeader)
        {
            onceOffHeader.Add("Applicable Single Gross Inv Amt");
            onceOffHeader.Add("Applicable Scheduled Gross Inv Amt");
            onceOffHeader.Add("GrossGrowthPercentage");
            onceOffHeader.Add("MontlyGrossGrowthPercentage");
            onceOffHeader.Add("RIY Target Amt");            
        }

        private string GenerateOnceOffRow()
        {
            // The monthly rate is derived from the start annual percent here, so it must run
            // before GetOnceOffRow reads the field.
            this._grossMonthlyPercent = Projections.CalcGrossMonthlyGrowthRate(this._startGrossAnnualGrowthRatePercent);

            IList<string> onceOffRow = new List<string>();
            this.GetOnceOffRow(onceOffRow);

            return this.GenerateCommaDelimitedStringFromStringBuilder(onceOffRow);
        }

        protected virtual void GetOnceOffRow(IList<string> onceOffRow)
        {
            onceOffRow.Add(this._singleApplicableAmount.ToString(CultureInfo.InvariantCulture));
            onceOffRow.Add(this._scheduledApplicableAmount.ToString(CultureInfo.InvariantCulture));
            onceOffRow.Add(this._startGrossAnnualGrowthRatePercent.ToString(CultureInfo.InvariantCulture));
            onceOffRow.Add(this._grossMonthlyPercent.ToString(CultureInfo.InvariantCulture));
            onceOffRow.Add(this._riyTargetAmount.ToString(CultureInfo.InvariantCulture));
        }

        private string GenerateRepeatedHeader()
        {
            IList<string> repeatedRowHeader = new List<string>();
            this.GetRepeatedRowHeader(repeatedRowHeader);
            
            return this.GenerateCommaDelimitedStringFromStringBuilder(repeatedRowHeader);
        }

        /// <summary>
        /// The order must match GetRepeatedRowDetails; subclasses append their columns after these.
        /// </summary>
        protected virtual void GetRepeatedRowHeader(IList<string> rowHeader)
        {    
            rowHeader.Add("Month");           
            rowHeader.Add("Gross Inv Amt");
            rowHeader.Add("Upfront Admin Fee");
            rowHeader.Add("Upfront Remun Fee");
            rowHeader.Add("Upfront UT Fee");
            rowHeader.Add("Nett Inv Amt");
            rowHeader.Add("Before Fees");
            rowHeader.Add("AMF");
            rowHeader.Add("Income");            
            rowHeader.Add("Admin Fee");
            rowHeader.Add("Advider Fee");
            rowHeader.Add("After Fees");   
        }

        private string[] GenerateRepeatedRows()
        {
            string[] rowDetails = new string[this._riyCalculationOutputList.Count];
            string commaDelimitedRow;

            // Month numbers start at 1, so the first output is written as month 1.
            for (int counter = 0; counter < this._riyCalculationOutputList.Count; counter++)
            {
                IList<string> repeatedRowDetails = new List<string>();
                this.GetRepeatedRowDetails(repeatedRowDetails, counter + 1, this._riyCalculationOutputList[counter], this._upfrontRIYCalculationOutputList[counter]);

                commaDelimitedRow = this.GenerateCommaDelimitedStringFromStringBuilder(repeatedRowDetails);
                rowDetails[counter] = commaDelimitedRow;
            }

            return rowDetails;
        }

        protected decimal GetValueFromExpensesList(IDictionary<ExpenseTypes, decimal> expensesList, ExpenseTypes selectedExpenseType)
        {
            // A fee missing from the dictionary is written as "0", not as an empty cell.
            if (expensesList.ContainsKey(selectedExpenseType))
            {
                return expensesList[selectedExpenseType];
            }

            return 0;
        }

        protected virtual void GetRepeatedRowDetails(IList<string> rowDetails, int month, T riyOutput, BaseRIYCalculationUpfrontOutput riyUpfrontOutput)
        {    
            string amfValue;
            string adminFeeValue;
            string remunerationFeeValue;

            // ExpenseTypes.AdviserFee has the same value as RemunerationFee, so an adviser fee
            // entry appears in the remuneration column.
            var amfExpenseValue = this.GetValueFromExpensesList(riyOutput.ExpensesList, ExpenseTypes.AssetManagementFee);
            amfValue = amfExpenseValue.ToString(CultureInfo.InvariantCulture);

            var adminFeeExpenseValue = this.GetValueFromExpensesList(riyOutput.ExpensesList, ExpenseTypes.AdministrationFee);
            adminFeeValue = adminFeeExpenseValue.ToString(CultureInfo.InvariantCulture);

            remunerationFeeValue = this.GetValueFromExpensesList(riyOutput.ExpensesList, ExpenseTypes.RemunerationFee).ToString(CultureInfo.InvariantCulture);
            
            rowDetails.Add(month.ToString());
            // Nullable amounts become null entries and therefore empty cells, unlike missing fees,
            // which show as 0.
            rowDetails.Add(riyUpfrontOutput.GrossInvestmentAmt?.ToString(CultureInfo.InvariantCulture));
            rowDetails.Add(riyUpfrontOutput.UpfrontAdministrationFeeAmt?.ToString(CultureInfo.InvariantCulture));
            rowDetails.Add(riyUpfrontOutput.UpfrontRemunerationFeeAmt?.ToString(CultureInfo.InvariantCulture));
            rowDetails.Add(riyUpfrontOutput.UpfrontUnitTrustFeeAmt?.ToString(CultureInfo.InvariantCulture));
            rowDetails.Add(riyOutput.NettInvestmentAmt?.ToString(CultureInfo.InvariantCulture));
            
            rowDetails.Add(riyOutput.GrossFundValueBeforeFeesAmt?.ToString(CultureInfo.InvariantCulture));
            rowDetails.Add(amfValue);
            rowDetails.Add(riyOutput.GrossIncomeAmt?.ToString(CultureInfo.InvariantCulture));
           
            rowDetails.Add(adminFeeValue);
            rowDetails.Add(remunerationFeeValue);
            rowDetails.Add(riyOutput.NettFundValueAfterFeesAmt?.ToString(CultureInfo.InvariantCulture));
        }      

        /// <summary>
        /// Every value is followed by a comma, so ["1","2"] becomes "1,2," and an empty list gives
        /// an empty string; values are not quoted.
        /// </summary>
        private string GenerateCommaDelimitedStringFromStringBuilder(IList<string> stringBuilder)
        {
            string result = string.Empty;
            
            foreach (string value in stringBuilder)
            {
                result += value + ",";
            }

            return result;
        }

        protected bool WriteCalculateGrowthAmountResultToCSV(string onceOffDetailsHeader, string onceOffDetails, string repeatedDetailsHeader, string[] repeatedDetails)
        {
            if (!Directory.Exists(this._filePath))
            {
                Directory.CreateDirectory(this._filePath);
            }

            // Otherwise ".csv" is appended, so a decimal point in the start percent stays part of
            // the name.
            var extension = Path.GetExtension(this._fileName);

            // A name ending in "10.5" has the extension ".5", so it becomes "...10.5.csv". The
            // field keeps the ".csv" suffix, so a later call does not add it a second time.
            if (extension != ".csv")
            {
                this._fileName = this._fileName + ".csv";
            }

            string fileNameAndPath = Path.Combine(this._filePath, this._fileName);

            if (File.Exists(fileNameAndPath))
            {
                File.Delete(fileNameAndPath);
            }

            // StreamWriter writes UTF-8 by default; the using block disposes the writer even if a
            // write throws.
            using (var output = new StreamWriter(fileNameAndPath))
            {
                output.WriteLine(onceOffDetailsHeader);
                output.WriteLine(onceOffDetails);

                output.WriteLine(repeatedDetailsHeader);

                foreach (string repeatedDetail in repeatedDetails)
                {
                    output.WriteLine(repeatedDetail);
                }
   
                output.Close();
            }

            // Returns whether the file exists after writing; WriteToFile ignores this result.
            return File.Exists(fileNameAndPath);
        }

        #endregion Methods
    }
}
