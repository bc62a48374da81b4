/*
 * Loads tiered rate limits and single rates from a SQL Server database for the calculators,
 * through one static connection. The amount and unit lookups try product tables, then brand
 * tables, then territory tables. Each query result is copied into a DataSet table named after its
 * level and keys, so later calls with the same keys filter in memory without querying again. When
 * a rollup is asked for, a running-total column is added to the cached table, holding for each
 * tier the amount earned by all tiers below it. The summary and single-rate lookups run their
 * queries directly and close the connection when done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Globalization;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Calculators.Interfaces;

namespace EvvaRex.SalesGear.Calculators
{
    /// <summary>
    /// Used mainly through Instance; every instance shares the static connection, and each
    /// constructor call resets its connection string.
    /// </summary>
    public sealed class CalcDatabase : IDisposable
    {
        /// <summary>
        /// Created on the first read of Instance and kept from then on.
        /// </summary>
        private static CalcDatabase instance = null;

        /// <summary>
        /// Static, so shared by every instance; the direct lookups open and close it per call,
        /// while DataAdapter.Fill opens it itself when it is closed and closes it again.
        /// </summary>
        private static SqlConnection connectionSQL = new SqlConnection();
        /// <summary>
        /// Command and adapter are reused for every cache load; each load overwrites CommandText
        /// before filling.
        /// </summary>
        private SqlCommand commandSQL = new SqlCommand();
        private SqlDataAdapter adapterSQL = new SqlDataAdapter();
        /// <summary>
        /// In-memory cache of limit tables, each named by its uppercased cache key.
        /// </summary>
        private DataSet datasetSQL = new DataSet();

        /// <summary>
        /// Cache keys already queried; a key is added before its table is filled, so a table that
        /// came back empty is also never queried again.
        /// </summary>
        private List<string> tablesAlreadyProcessed = new List<string>();

        /// <summary>
        /// {0} is the rates table, {1} the where clause and {2} an extra clause such as the unit
        /// filter, or empty; ordering by LowerLimit makes the running totals add tiers from the
        /// lowest up.
        /// </summary>
        private string basicSelectCalcLimitQuery = "select * from [info].[{0}] where {1} {2} order by LowerLimit";

        /// <summary>
        /// Sums RatePerc over tiers with the same LowerLimit and UpperLimit across product, brand
        /// and territory rows for the given calculation names. Each branch is switched off by an
        /// empty string for its key, and the brand branch also needs a territory match. {0} takes
        /// the quoted, comma-separated name list. Example: a product row 0-1000 at 1.5 and a
        /// territory row 0-1000 at 0.5 give one row 0-1000 at 2.0.
        /// </summary>
        private string sqlSelectLimit =
            "Select LowerLimit, UpperLimit, Sum(RatePerc) as RatePerc from "
            + "(Select LowerLimit, UpperLimit, RatePerc from info.RatesBasedOnDecimalLimitsPerProduct RP where (@productCode <> '') AND (RP.ProductCode = @productCode) AND (RP.CalculationName in ({0})) "
            + "union all "
            + "Select LowerLimit, UpperLimit, RatePerc from info.RatesBasedOnDecimalLimitsPerBrand RB where (@brand <> '') AND (RB.Brand = @brand) AND (RB.CalculationName in ({0})) AND (RB.Territory = @territory) "
            + "union all "
            + "Select LowerLimit, UpperLimit, RatePerc from info.RatesBasedOnDecimalLimitsPerTerritory RT where (@territory <> '') AND (RT.Territory = @territory) AND (RT.CalculationName in ({0}))) Limits group by Limits.LowerLimit, Limits.UpperLimit order by Limits.LowerLimit, Limits.UpperLimit ";

        /// <summary>
        /// These templates splice values in as quoted literals, so each value is passed through
        /// EscapeSqlValue first.
        /// </summary>
        private string calcLimitsPerProductWhere = " CalculationName = '{0}' and ProductCode = '{1}' ";
        private string calcLimitsPerBrandWhere = " CalculationName = '{0}' and Brand = '{1}' and Territory = '{2}' ";
        private string calcLimitsPerTerritoryWhere = " CalculationName = '{0}' and Territory = '{1}' ";
        private string calcLimitsUnitWhere = " and LimitUnit = '{0}' ";
        /// <summary>
        /// Name of the running-total column added to cached tables for rollups.
        /// </summary>
        private readonly string TotalAmountPreviousDBField = "TotalAmountOfPreviousRanges";

        /// <summary>
        /// Built from the AppDomain DataDirectory value and the configured database name; throws
        /// when the file does not exist, which makes the constructor fail.
        /// </summary>
        private static string DatabasePath
        {
            get
            {
                string calcDB = Path.Combine(AppDomain.CurrentDomain.GetData("DataDirectory").ToString(), Calculators.Properties.Settings.Default.DatabaseName);
                if (File.Exists(calcDB))
                    return calcDB;
                else
                    throw new Exception("Cannot find the calculations database! {" + calcDB + "}");
            }
        }

        public CalcDatabase()
        {
            // The configured connection string is a format string whose {0} receives the database
            // file path.
            connectionSQL.ConnectionString = string.Format(Calculators.Properties.Settings.Default.CalcDB, DatabasePath);
        }

        /// <summary>
        /// Passes false, so finalization never touches the connection.
        /// </summary>
        ~CalcDatabase()
        {
            Dispose(false);
        }

        public static CalcDatabase Instance
        {
            get { return instance ?? (instance = new CalcDatabase()); }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed;
        /// <summary>
        /// Only an open connection is disposed, and the static field is then set to null, which
        /// every instance sees; the flag makes repeat calls do nothing.
        /// </summary>
        private void Dispose(bool disposeManagedResources)
        {
            if (!this.disposed)
            {
                if (disposeManagedResources && connectionSQL.State == ConnectionState.Open)
                {
                    connectionSQL.Dispose();
                    connectionSQL = null;
                }
                disposed = true;
            }
        }

        #endregion

        #region get from the database

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. it's becomes
        /// it''s; null stays null, and string.Format then writes it as empty text.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns one Limit per distinct LowerLimit/UpperLimit pair, ordered by the bounds, with
        /// the summed RatePerc and zero as the last argument. A null productCode leaves product
        /// code and territory empty, which switches off the product and territory branches; a null
        /// brandCode switches off the brand branch.
        /// </summary>
        public IList<Limit<decimal>> GetRateLimitsSummary(IList<string> calcNames, IProductCode productCode, string brandCode)
        {
            SqlCommand cmdCalcLimits = connectionSQL.CreateCommand();
            IList<Limit<decimal>> limits = new List<Limit<decimal>>();

            string productCodeId = string.Empty;
            string territory = string.Empty;
            if (productCode != null)
            {
                productCodeId = productCode.Id;
                territory = productCode.Territory.Id;
            }
            string brand = string.Empty;
            if (brandCode != null)
                brand = brandCode;

            // Builds the IN list, e.g. names A and B become 'A','B', with quotes inside names
            // doubled.
            StringBuilder calcNamesInStr = new StringBuilder();
            foreach (string str in calcNames)
            {
                if (calcNamesInStr.Length == 0)
                    calcNamesInStr.AppendFormat("'{0}'", str.Replace("'", "''"));
                else
                    calcNamesInStr.AppendFormat(",'{0}'", str.Replace("'", "''"));
            }
            cmdCalcLimits.CommandText = string.Format(sqlSelectLimit, calcNamesInStr.ToString());
            // Empty strings make the matching "<> ''" test false, so that branch adds no rows.
            cmdCalcLimits.Parameters.AddWithValue("@productCode", productCodeId ?? string.Empty);
            cmdCalcLimits.Parameters.AddWithValue("@brand", brand);
            cmdCalcLimits.Parameters.AddWithValue("@territory", territory ?? string.Empty);
            // Opened here and closed in finally, whether reading succeeds or throws.
            connectionSQL.Open();
            try
            {
                SqlDataReader dr = cmdCalcLimits.ExecuteReader();
                while (dr.Read())
                {
                    limits.Add(new Limit<decimal>(((decimal)dr["LowerLimit"]), ((decimal)dr["UpperLimit"]), ((decimal)dr["RatePerc"]), 0M));
                }
            }
            finally
            {
                connectionSQL.Close();
            }
            return limits;
        }

        /// <summary>
        /// Finds decimal amount tiers for one calculation. It tries product tiers first, then brand
        /// tiers within the product's territory, then territory tiers, and stops at the first level
        /// whose cached table has matching rows. With rollupCalculation the result is the tier that
        /// holds investmentAmount, with its running total; without it, every tier that starts below
        /// the amount. A null productCode skips every level and yields an empty list.
        /// </summary>
        public List<Limit<decimal>> GetLimitsBasedOnAmount(string calcName, IProductCode productCode, string brandCode, decimal investmentAmount, bool rollupCalculation)
        {
            // Lower bound exclusive, upper inclusive: with tiers 0-1000 and 1000-5000, an amount
            // of 1000 selects only 0-1000, and 1000.01 selects 1000-5000.
            string CheckRange = "LowerLimit < {0:F2} and UpperLimit >= {1:F2}";
            List<Limit<decimal>> calculationLimits = new List<Limit<decimal>>();
            Action<DataRowCollection> rollupAction = null;
            DataRow[] selectedRows = null;

            // Points the shared command at the shared connection before any table load.
            commandSQL.Connection = connectionSQL;
            adapterSQL.SelectCommand = commandSQL;

            StringBuilder selectSQLCalcLimits = new StringBuilder();

            string namePrefix = "";
            if (productCode != null)
            {
                // Cache key for the product level, uppercased, so keys that differ only by case
                // share one table.
                namePrefix = (productCode.Id + "_" + calcName + "_LimitsPerProduct").ToUpper();
                // A set rollupAction adds the running-total column when the table is first loaded,
                // and also selects the range filter below.
                if (rollupCalculation)
                    rollupAction = new Action<DataRowCollection>(ProcessDecimalLimits);

                if (!tablesAlreadyProcessed.Contains(namePrefix))
                {
                    selectSQLCalcLimits.Append(
                        string.Format(this.basicSelectCalcLimitQuery,
                            "RatesBasedOnDecimalLimitsPerProduct",
                            string.Format(this.calcLimitsPerProductWhere, EscapeSqlValue(calcName), EscapeSqlValue(productCode.Id)),
                            ""
                    ));
                    AddTableAndDataToDataset(namePrefix, selectSQLCalcLimits.ToString(), rollupAction);
                }

                if (datasetSQL.Tables.Contains(namePrefix))
                {
                    if (rollupAction != null)
                    {
                        // Invariant culture and F2 give a dot decimal point and two decimals
                        // whatever the thread culture, e.g. 2500.456 appears as 2500.46 in the
                        // filter.
                        string filter = string.Format(CultureInfo.InvariantCulture, CheckRange, investmentAmount, investmentAmount);

                        selectedRows = datasetSQL.Tables[namePrefix].Select(filter);
                    }
                    else
                    {
                        // Selects every tier that starts below the amount, e.g. 2500 against
                        // 0-1000 and 1000-5000 selects both.
                        string filter = string.Format(CultureInfo.InvariantCulture, "LowerLimit < {0:F2}", investmentAmount);
                        selectedRows = datasetSQL.Tables[namePrefix].Select(filter);
                    }
                }
            }

            if (selectedRows == null || selectedRows.Length == 0)
            {
                // The brand level is tried only with a productCode, because its key and query also
                // use the product's territory.
                if (productCode != null && brandCode != string.Empty)
                {
                    namePrefix = (brandCode + "_" + productCode.Territory.Id + "_" + calcName + "_LimitsPerBrand").ToUpper();
                    if (rollupCalculation)
                        rollupAction = new Action<DataRowCollection>(ProcessDecimalLimits);

                    if (!tablesAlreadyProcessed.Contains(namePrefix))
                    {
                        // Clears the builder left over from the product level before the brand
                        // query is built.
                        selectSQLCalcLimits.Remove(0, selectSQLCalcLimits.Length);
                        selectSQLCalcLimits.Append(
                            string.Format(this.basicSelectCalcLimitQuery,
                                "RatesBasedOnDecimalLimitsPerBrand",
                                string.Format(this.calcLimitsPerBrandWhere, EscapeSqlValue(calcName), EscapeSqlValue(brandCode), EscapeSqlValue(productCode.Territory.Id)),
                                ""
                        ));
                        AddTableAndDataToDataset(namePrefix, selectSQLCalcLimits.ToString(), rollupAction);
                    }
                }

                if (datasetSQL.Tables.Contains(namePrefix))
                {
                    if (rollupAction != null)
                    {
                        string filter = string.Format(CultureInfo.InvariantCulture, CheckRange, investmentAmount, investmentAmount);

                        selectedRows = datasetSQL.Tables[namePrefix].Select(filter);
                    }
                    else
                    {
                        string filter = string.Format(CultureInfo.InvariantCulture, "LowerLimit < {0:F2}", investmentAmount);
                        selectedRows = datasetSQL.Tables[namePrefix].Select(filter);
                    }
                }
            }

            if (selectedRows == null || selectedRows.Length == 0)
            {
                if (productCode != null)
                {
                    // Territory-level key joins territory id and calculation name, so all products
                    // and brands in a territory share this table.
                    namePrefix = (productCode.Territory.Id + "_" + calcName + "_LimitsPerTerritory").ToUpper();
                    if (rollupCalculation)
                        rollupAction = new Action<DataRowCollection>(ProcessDecimalLimits);

                    if (!tablesAlreadyProcessed.Contains(namePrefix))
                    {
                        selectSQLCalcLimits.Remove(0, selectSQLCalcLimits.Length);
                        selectSQLCalcLimits.Append(
                            string.Format(this.basicSelectCalcLimitQuery,
                                "RatesBasedOnDecimalLimitsPerTerritory",
                                string.Format(this.calcLimitsPerTerritoryWhere, EscapeSqlValue(calcName), EscapeSqlValue(productCode.Territory.Id)),
                                ""
                        ));
                        AddTableAndDataToDataset(namePrefix, selectSQLCalcLimits.ToString(), rollupAction);
                    }

                    if (datasetSQL.Tables.Contains(namePrefix))
                    {
                        if (rollupAction != null)
                        {
                            string filter = string.Format(CultureInfo.InvariantCulture, CheckRange, investmentAmount, investmentAmount);

                            selectedRows = datasetSQL.Tables[namePrefix].Select(filter);
                        }
                        else
                        {
                            string filter = string.Format(CultureInfo.InvariantCulture, "LowerLimit < {0:F2}", investmentAmount);
                            selectedRows = datasetSQL.Tables[namePrefix].Select(filter);
                        }
                    }
                }
            }

            // The running-total column is added on the first load with rollup, or here when a
            // table first loaded without rollup is later asked for with it.
            if (selectedRows != null && selectedRows.Length > 0)
            {
                if (rollupCalculation && !selectedRows[0].Table.Columns.Contains(TotalAmountPreviousDBField))
                    AddTotalAmountOfPreviousRanges(selectedRows[0].Table.TableName, rollupAction);
                foreach (DataRow row in selectedRows)
                {
                    Limit<decimal> newCalcLimit;

                    // The last argument is left at zero; ApplicableAmount is set below only when
                    // the table has a RateAmt column.
                    newCalcLimit = new Limit<decimal>(
                                Decimal.Parse(row["LowerLimit"].ToString()),
                                Decimal.Parse(row["UpperLimit"].ToString()),
                                Decimal.Parse(row["RatePerc"].ToString()),
                                0);

                    // Each tier carries the amount earned by all tiers below it, as computed by
                    // the rollup action.
                    if (rollupCalculation)
                        newCalcLimit.TotalAmountOfPreviousRanges = Decimal.Parse(row[TotalAmountPreviousDBField].ToString());
                    if (row.Table.Columns.Contains("RateAmt"))
                        newCalcLimit.ApplicableAmount = Decimal.Parse(row["RateAmt"].ToString());
                    calculationLimits.Add(newCalcLimit);
                }
            }

            // Empty, never null, when no level matches.
            return calculationLimits;
        }

        /// <summary>
        /// Same product, brand, territory fallback for integer unit tiers, filtered by LimitUnit.
        /// unitName is in both the query and the cache key, so each unitName is cached separately
        /// for a calc name and level.
        /// </summary>
        public List<Limit<int>> GetLimitsBasedOnUnit(string calcName, IProductCode productCode, string brandCode, int unitValue, string unitName, bool rollupCalculation)
        {
            // Integer bounds need no culture handling; lower bound exclusive and upper inclusive,
            // as in the amount lookup.
            string CheckRangeAdHoc = "LowerLimit < {0} and UpperLimit >= {1}";
            // Without rollup, the product and territory levels select with or: any tier that
            // starts below the unit value or ends at or above it, e.g. value 5 with tiers 0-10 and
            // 10-20 selects both.
            string CheckRangeAdHoc2 = "LowerLimit < {0} or UpperLimit >= {1}";
            List<Limit<int>> calculationLimits = new List<Limit<int>>();
            Action<DataRowCollection> rollupAction = null;
            DataRow[] selectedRows = null;

            commandSQL.Connection = connectionSQL;
            adapterSQL.SelectCommand = commandSQL;

            StringBuilder selectSQLCalcLimits = new StringBuilder();

            string namePrefix = "";
            if (productCode != null)
            {
                namePrefix = (productCode.Id + "_" + calcName + "_" + unitName + "_UnitLimitsPerProduct").ToUpper();
                if (rollupCalculation)
                    rollupAction = new Action<DataRowCollection>(ProcessIntegerLimits);

                if (!tablesAlreadyProcessed.Contains(namePrefix))
                {
                    // {2} adds the LimitUnit filter, which the decimal amount queries leave empty.
                    selectSQLCalcLimits.Append(
                        string.Format(this.basicSelectCalcLimitQuery,
                            "RatesBasedOnIntegerUnitLimitsPerProduct",
                            string.Format(this.calcLimitsPerProductWhere, EscapeSqlValue(calcName), EscapeSqlValue(productCode.Id)),
                            string.Format(this.calcLimitsUnitWhere, EscapeSqlValue(unitName))
                    ));
                    AddTableAndDataToDataset(namePrefix, selectSQLCalcLimits.ToString(), rollupAction);
                }

                if (datasetSQL.Tables.Contains(namePrefix))
                {
                    if (rollupAction != null)
                        selectedRows = datasetSQL.Tables[namePrefix].Select(string.Format(CheckRangeAdHoc, unitValue, unitValue));
                    else
                        selectedRows = datasetSQL.Tables[namePrefix].Select(string.Format(CheckRangeAdHoc2, unitValue, unitValue));
                }
            }

            if (selectedRows == null || selectedRows.Length == 0)
            {
                if (productCode != null && brandCode != string.Empty)
                {
                    namePrefix = (brandCode + "_" + productCode.Territory.Id + "_" + calcName + "_" + unitName + "_UnitLimitsPerBrand").ToUpper();
                    if (rollupCalculation)
                        rollupAction = new Action<DataRowCollection>(ProcessIntegerLimits);

                    if (!tablesAlreadyProcessed.Contains(namePrefix))
                    {
                        selectSQLCalcLimits.Remove(0, selectSQLCalcLimits.Length);
                        selectSQLCalcLimits.Append(
                            string.Format(this.basicSelectCalcLimitQuery,
                                "RatesBasedOnIntegerUnitLimitsPerBrand",
                                string.Format(this.calcLimitsPerBrandWhere, EscapeSqlValue(calcName), EscapeSqlValue(brandCode), EscapeSqlValue(productCode.Territory.Id)),
                                string.Format(this.calcLimitsUnitWhere, EscapeSqlValue(unitName))
                        ));
                        AddTableAndDataToDataset(namePrefix, selectSQLCalcLimits.ToString(), rollupAction);
                    }

                    if (datasetSQL.Tables.Contains(namePrefix))
                    {
                        // At brand level the and filter is used whether or not rollupCalculation
                        // is set.
                        selectedRows = datasetSQL.Tables[namePrefix].Select(string.Format(CheckRangeAdHoc, unitValue, unitValue));
                    }
                }
            }

            if (selectedRows == null || selectedRows.Length == 0)
            {
                if (productCode != null)
                {
                    namePrefix = (productCode.Territory.Id + "_" + calcName + "_" + unitName + "_UnitLimitsPerTerritory").ToUpper();
                    if (rollupCalculation)
                        rollupAction = new Action<DataRowCollection>(ProcessIntegerLimits);

                    if (!tablesAlreadyProcessed.Contains(namePrefix))
                    {
                        selectSQLCalcLimits.Remove(0, selectSQLCalcLimits.Length);
                        selectSQLCalcLimits.Append(
                            string.Format(this.basicSelectCalcLimitQuery,
                                "RatesBasedOnIntegerUnitLimitsPerTerritory",
                                string.Format(this.calcLimitsPerTerritoryWhere, EscapeSqlValue(calcName), EscapeSqlValue(productCode.Territory.Id)),
                                string.Format(this.calcLimitsUnitWhere, EscapeSqlValue(unitName))
                        ));
                        AddTableAndDataToDataset(namePrefix, selectSQLCalcLimits.ToString(), rollupAction);
                    }

                    if (datasetSQL.Tables.Contains(namePrefix))
                    {
                        if (rollupAction != null)
                            selectedRows = datasetSQL.Tables[namePrefix].Select(string.Format(CheckRangeAdHoc, unitValue, unitValue));
                        else
                            selectedRows = datasetSQL.Tables[namePrefix].Select(string.Format(CheckRangeAdHoc2, unitValue, unitValue));
                    }
                }
            }
            
            if (selectedRows != null && selectedRows.Length > 0)
            {
                // As in the amount lookup, the running-total column is added on demand when the
                // cached table was first loaded without rollup.
                if (rollupCalculation && !selectedRows[0].Table.Columns.Contains(TotalAmountPreviousDBField))
                    AddTotalAmountOfPreviousRanges(selectedRows[0].Table.TableName, rollupAction);
                foreach (DataRow row in selectedRows)
                {
                    Limit<int> newCalcLimit;

                    // Bounds are parsed as int and the rate as decimal.
                    newCalcLimit = new Limit<int>(
                                int.Parse(row["LowerLimit"].ToString()),
                                int.Parse(row["UpperLimit"].ToString()),
                                Decimal.Parse(row["RatePerc"].ToString()),
                                0);

                    if (rollupCalculation)
                        newCalcLimit.TotalAmountOfPreviousRanges = Decimal.Parse(row[TotalAmountPreviousDBField].ToString());
                    if (row.Table.Columns.Contains("RateAmt"))
                        newCalcLimit.ApplicableAmount = Decimal.Parse(row["RateAmt"].ToString());
                    calculationLimits.Add(newCalcLimit);
                }
            }

            return calculationLimits;
        }

        /// <summary>
        /// Calls the amount lookup with amount 1 and rollup on, so the result is the tier with
        /// LowerLimit below 1 and UpperLimit at least 1, from the first level that has one; null
        /// when none matches.
        /// </summary>
        public Limit<decimal> GetLimitDetailsOfMinimumRangeBasedOnAmount(string calcName, IProductCode productCode, string brandCode)
        {
            List<Limit<decimal>> limits = GetLimitsBasedOnAmount(calcName, productCode, brandCode, 1, true);

            if (limits != null && limits.Count > 0)
                return limits[0];
            else
                return null;
        }

        /// <summary>
        /// Adds the decimal running-total column to a cached table, and the action fills it for all
        /// of the table's rows, not only the selected ones; an unknown table name does nothing.
        /// Callers add it only when the column is missing, since a second column of the same name
        /// throws DuplicateNameException.
        /// </summary>
        private void AddTotalAmountOfPreviousRanges(string tableName, Action<DataRowCollection> processDataRow)
        {
            DataColumn TotalAmountPrevColumn = new DataColumn(TotalAmountPreviousDBField, typeof(Decimal));
            DataTable table = datasetSQL.Tables[tableName];

            if (table != null)
            {

                table.Columns.Add(TotalAmountPrevColumn);

                processDataRow(table.Rows);
            }
        }

        /// <summary>
        /// Stores each tier's running total before adding that tier's own share, RatePerc / 100
        /// times the tier width, so rows must be in LowerLimit order as loaded. Example: tiers
        /// 0-1000 at 2 and 1000-5000 at 1 get totals 0 and 20, since the first tier adds 2 / 100 ×
        /// 1000 = 20.
        /// </summary>
        private void ProcessDecimalLimits(DataRowCollection rowsSelected)
        {
            Decimal TotalLimitAmountSum = 0;
            foreach (DataRow aCalcLimit in rowsSelected)
            {
                aCalcLimit[TotalAmountPreviousDBField] = TotalLimitAmountSum;
                TotalLimitAmountSum += Decimal.Parse(aCalcLimit["RatePerc"].ToString()) / 100 * (Decimal.Parse(aCalcLimit["UpperLimit"].ToString()) - Decimal.Parse(aCalcLimit["LowerLimit"].ToString()));
            }
        }

        /// <summary>
        /// Running total for integer tiers, with the mode chosen from the first row only. If its
        /// RatePerc is zero and a RateAmt column exists, each tier adds its flat RateAmt instead of
        /// a percentage of its width. Example with RateAmt 50 and 30: totals 0 and 50. An empty
        /// collection is left unchanged.
        /// </summary>
        private void ProcessIntegerLimits(DataRowCollection rowsSelected)
        {
            Decimal TotalLimitAmountSum = 0;

            bool ratePercIsNotZero = true;
            string ratePericOrAmoutToProcess = "RatePerc";

            if (rowsSelected.Count > 0)
            {
                // Use the RateAmt if RatePerc is zero
                if (Decimal.Parse(rowsSelected[0][ratePericOrAmoutToProcess].ToString()) == 0
                    && rowsSelected[0].Table.Columns.Contains("RateAmt"))
                {
                    ratePericOrAmoutToProcess = "RateAmt";
                    ratePercIsNotZero = false;
                }

                foreach (DataRow aCalcLimit in rowsSelected)
                {
                    aCalcLimit[TotalAmountPreviousDBField] = TotalLimitAmountSum;
                    if (ratePercIsNotZero)
                        TotalLimitAmountSum += Decimal.Parse(aCalcLimit[ratePericOrAmoutToProcess].ToString()) / 100 * (int.Parse(aCalcLimit["UpperLimit"].ToString()) - int.Parse(aCalcLimit["LowerLimit"].ToString()));
                    else
                        TotalLimitAmountSum += Decimal.Parse(aCalcLimit[ratePericOrAmoutToProcess].ToString());
                }
            }
        }

        /// <summary>
        /// Returns the Rate of one product row whose range holds the amount, or 0 when no row
        /// matches; productCode must not be null. The lower bound is inclusive and the upper
        /// exclusive, the reverse of the cached filters. The connection is closed in finally even
        /// if it was already open before the call.
        /// </summary>
        public Decimal GetRateByAmountForProduct(string rateName, IProductCode productCode, decimal nettInvestment)
        {
            string whereClause = "ProductCode = @productCode and RateName = @rateName and @nettInvestment >= LowerLimit and @nettInvestment < UpperLimit";

            if (connectionSQL.State == ConnectionState.Closed)
                connectionSQL.Open();
            SqlCommand cmdCalcLimits = connectionSQL.CreateCommand();
            try
            {
                cmdCalcLimits.CommandText = string.Format(
                    "Select Top 1 Rate from info.RatesBasedOnDecimalLimitsPerProduct where {0}",
                    whereClause);
                cmdCalcLimits.Parameters.AddWithValue("@productCode", (object)productCode.Id ?? DBNull.Value);
                cmdCalcLimits.Parameters.AddWithValue("@rateName", (object)rateName ?? DBNull.Value);
                cmdCalcLimits.Parameters.AddWithValue("@nettInvestment", nettInvestment);

                object rateObj = cmdCalcLimits.ExecuteScalar();
                // ExecuteScalar gives null when no row matches, which maps to 0.
                return (rateObj == null ? 0 : (Decimal)rateObj);
            }
            finally
            {
                cmdCalcLimits.Dispose();
                connectionSQL.Close();
            }
        }

        /// <summary>
        /// Looks up a flat rate by product and rate name with no range; returns 0 when no row
        /// matches and closes the connection as GetRateByAmountForProduct does.
        /// </summary>
        public Decimal GetRateForProduct(IProductCode productCode, string rateName)
        {
            if (connectionSQL.State == ConnectionState.Closed)
                connectionSQL.Open();
            SqlCommand cmdCalcLimits = connectionSQL.CreateCommand();
            try
            {
                cmdCalcLimits.CommandText =
                    "Select Top 1 Rate from info.RatesPerProduct where ProductCode = @productCode and RateName = @rateName";
                cmdCalcLimits.Parameters.AddWithValue("@productCode", (object)productCode.Id ?? DBNull.Value);
                cmdCalcLimits.Parameters.AddWithValue("@rateName", (object)rateName ?? DBNull.Value);

                object rateObj = cmdCalcLimits.ExecuteScalar();
                return (rateObj == null ? 0 : (Decimal)rateObj);
            }
            finally
            {
                cmdCalcLimits.Dispose();
                connectionSQL.Close();
            }
        }

        /// <summary>
        /// In dev mode only, writes the named cached table with its schema to an XML file in a
        /// fixed local folder. The folder is created when missing, and any earlier file of that
        /// name is replaced.
        /// </summary>
        private void WriteTableOutputData(string tableName)
        {
#pragma warning disable 612, 618
            if (Calculators.Properties.Settings.Default.DevMode)
#pragma warning restore 612, 618
            {
                string tableDataOutPath = @"C:\ToDelete\CalcDataSetOutputs";
                if (!Directory.Exists(tableDataOutPath))
                    Directory.CreateDirectory(tableDataOutPath);

                string filePath = Path.Combine(tableDataOutPath, tableName + ".xml");
                if (File.Exists(filePath))
                    File.Delete(filePath); // always overwrite the old file
                if (datasetSQL.Tables.Contains(tableName))
                    datasetSQL.Tables[tableName].WriteXml(filePath, XmlWriteMode.WriteSchema, true);
            }
        }

        /// <summary>
        /// Loads one query into a new cache table. The empty table is added under tableName first
        /// so that Fill writes into it, and the name is marked as processed. The running-total
        /// column is added when an action is given, and the table is dumped in dev mode.
        /// </summary>
        private void AddTableAndDataToDataset(string tableName, string selectSQL, Action<DataRowCollection> rollupCalculationAction)
        {
            commandSQL.CommandText = selectSQL;
            DataTable table = new DataTable(tableName);
            datasetSQL.Tables.Add(table);
            tablesAlreadyProcessed.Add(tableName);
            // Fill opens the closed connection itself and closes it again afterwards.
            adapterSQL.Fill(datasetSQL, tableName);

            if (rollupCalculationAction != null)
                AddTotalAmountOfPreviousRanges(tableName, rollupCalculationAction);

            WriteTableOutputData(tableName);
        }

        #endregion
    }
}
