/*
 * Defines a three-decimal tuple type and an abstract base for return-in-yield calculators. The
 * constructor stores the product, brand, channel, agreements and expense types, and builds an
 * ApplicableFunds from those agreements; derived strategies reach all of these through protected
 * members. Each subclass supplies CalculateReturnInYield, and a protected helper writes a CSV with
 * one header and row pair, followed by a second header and any number of detail rows.
 */
namespace EvvaRex.SalesGear.Calculators
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using EvvaRex.SalesGear.Reference.Work;
    using EvvaRex.SalesGear.Reference.Shared;
    using EvvaRex.SalesGear.Core.Types;
    using EvvaRex.SalesGear.Core;

    /// <summary>
    /// The values are read back as Item1, Item2 and Item3, in the order target amount, limit
    /// amount, search factor, because no named properties are added.
    /// </summary>
    public class RIYTargetAmountLimitAmountSearchFactor : Tuple<decimal, decimal, decimal>
    {
        public RIYTargetAmountLimitAmountSearchFactor(decimal riyTargetAmount, decimal limitAmount, decimal searchFactor)
            : base(riyTargetAmount, limitAmount, searchFactor)
        {
        }
    }

    public abstract class BaseReturnInYieldStrategy
    {
        #region Protected properties

        /// <summary>
        /// Private variable ProductCode.
        /// </summary>
        protected IProductCode _productCode;

        /// <summary>
        /// Private variable ListOfAgreements.
        /// </summary>
        protected IEnumerable<CalcAgreementDetails> _listOfAgreements;

        /// <summary>
        /// Private variable Channel.
        /// </summary>
        protected Channel _channel;

        /// <summary>
        /// Private variable ApplicableFunds.
        /// </summary>
        protected ApplicableFunds _applicableFunds;

        /// <summary>
        /// Private variable GrowthInvesmentAmount.
        /// </summary>
        protected GrowthInvestmentAmount _growthInvestmentAmount;

        /// <summary>
        /// Private variable SearchForTargetAmount.
        /// </summary>
        protected SearchForTargetAmount _searchForTargetAmount;

        /// <summary>
        /// Private variable ExpensesToInclude in Calculation.
        /// </summary>
        protected IList<ExpenseTypes> ExpensesToIncludeInCalculation
        {
            // Returns the stored list itself, so a derived class sees exactly the instance the
            // constructor assigned.
            get { return this._expensesToIncludeInCalculation; }
        }
       
        protected string _brandCode = string.Empty;
        /// <summary>
        /// The constructor replaces this empty list with the passed array, and an array seen
        /// through IList is fixed-size, so adding to or removing from it throws
        /// NotSupportedException.
        /// </summary>
        private IList<ExpenseTypes> _expensesToIncludeInCalculation = new List<ExpenseTypes>();
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseReturnInYieldStrategy"/> class.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="listOfAgreements">The list of agreements.</param>
        /// <param name="channel">The channel.</param>
        public BaseReturnInYieldStrategy(ExpenseTypes[] expensesToIncludeInCalculation,
                                          IProductCode productCode, string brandCode, Channel channel,
                                          IEnumerable<CalcAgreementDetails> listOfAgreements)
        {
            this._expensesToIncludeInCalculation = expensesToIncludeInCalculation;
            this._productCode = productCode;
            this._channel = channel;
            this._brandCode = brandCode;
            this._listOfAgreements = listOfAgreements;
            // Built once, after the agreements are stored, so every derived strategy shares this
            // one instance.
            this._applicableFunds = new ApplicableFunds(this._listOfAgreements);
        }
        #endregion

        /// <summary>
        /// The reduction in yield of the agreements, worked out by each brand's strategy.
        /// </summary>
        public abstract ReturnInYieldResult CalculateReturnInYield(decimal existingFundValue,
            bool adminFeeDiscountRequired, decimal adminFeeDiscount, bool isConsolidation,
            Frequency withdrawalFrequency, decimal? withdrawalPercentage, decimal startGrossAnnualGrowthRatePerc,
            Bond bondCode, BondExtra bondCodeExtraRate, bool adjustGrossRate, bool isInstitution,
            InstitutionType institutionType, GuaranteedAnnuityType guarType, int guarEscRate);

        /// <summary>
        /// Writes the results to CSV file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="fileName">Name of the file.</param>
        protected bool WriteCalculateGrowthAmountResultToCSV(string filePath, string fileName, string onceOffDetailsHeader, string onceOffDetails, string repeatedDetailsHeader, string[] repeatedDetails)
        {
            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }

            // The comparison is exact and case-sensitive, so "report.CSV" becomes "report.csv",
            // "data.txt" becomes "data.csv", and a name with no extension gains ".csv".
            if (Path.GetExtension(fileName) != ".csv")
            {
                fileName = Path.ChangeExtension(fileName, ".csv");
            }

            string fileNameComplete = Path.Combine(filePath, fileName);

            // An earlier file at the same path is removed, so the result holds only the lines from
            // this call.
            if (File.Exists(fileNameComplete))
            {
                File.Delete(fileNameComplete);
            }

            // No quoting or escaping is applied, so a value that contains a comma shifts the
            // columns that follow it.
            using (StreamWriter streamwriter = new StreamWriter(fileNameComplete))
            {
                streamwriter.WriteLine(onceOffDetailsHeader);

                streamwriter.WriteLine(onceOffDetails);

                streamwriter.WriteLine(repeatedDetailsHeader);

                // An empty array leaves a file of just the first three lines, and a null array
                // throws here.
                foreach (string repeatedDetail in repeatedDetails)
                {
                    streamwriter.WriteLine(repeatedDetail);
                }

                streamwriter.Close();
            }

            // Write failures surface as exceptions, so false is returned only if the file is
            // missing after a successful write.
            return File.Exists(fileNameComplete);
        }

    }
}
