/*
 * Loads the SAFETYINCOME rows of codes.omqc into static fields, so one load serves every instance.
 * It then answers lookups by age, gender, annuity type, escalation rate and fund risk category.
 * The constructor loads only when nothing is loaded yet. ReloadCodes builds a new list and swaps
 * it in at the end. ValidateCodes checks the loaded period against today and records the reason in
 * errorState. Each lookup goes through Find and returns a field of the first matching row, or null
 * when no row matches.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using EvvaRex.SalesGear.Core.Codes;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Core.Utils;

namespace EvvaRex.SalesGear.Reference.Work
{
    /// <summary>
    /// The safety income codes of codes.omqc in the DataDirectory: section SAFETYINCOME, one row a key, each
    /// "AgeFrom,AgeTo,Gender(M/F),JointSingle(S/J),EscalationRate,FundRiskCategory,SafeIncome,SafetyFee,Threshold",
    /// in force from the file's EFFECTIVE LiveDate to its EndDate. The rows are read once and shared by every
    /// instance until ReloadCodes.
    /// </summary>
    public class SafetyIncomeCodeHelper : ISafetyIncomeCodeHelper
    {
        private const string Section = "SAFETYINCOME";

        /// <summary>
        /// Replaced as a whole by ReloadCodes and never changed in place; it is an empty list, not
        /// null, when the file is absent.
        /// </summary>
        private static List<SafteyIncomeCode> _codes;
        /// <summary>
        /// Stays MinValue when the file is missing or has no EndDate, so ValidateCodes then fails
        /// for any date.
        /// </summary>
        private static DateTime _endDate;

        /// <summary>
        /// Set only by ValidateCodes and null after a passing check; it belongs to the instance,
        /// while the codes are shared.
        /// </summary>
        public string errorState;

        public SafetyIncomeCodeHelper()
        {
            if (_codes == null)
                ReloadCodes();
        }

        public void ReloadCodes()
        {
            // The rows go into a local list that is assigned only at the end, so a parse exception
            // from any row leaves _codes as it was.
            var codes = new List<SafteyIncomeCode>();
            var path = Path.Combine(AppDomain.CurrentDomain.GetData("DataDirectory").ToString(), "codes.omqc");
            _endDate = DateTime.MinValue;

            if (File.Exists(path))
            {
                var iniFile = new IniFile(path);
                var liveDate = CodeHelper.ReadDate(iniFile, "LiveDate", DateTime.MinValue);
                _endDate = CodeHelper.ReadDate(iniFile, "EndDate", DateTime.MinValue);

                // Keys of zero length are skipped; apart from that the key name plays no part and
                // only its value is parsed.
                foreach (var key in iniFile.ReadSection(Section).Where(k => k.Length > 0))
                {
                    var values = iniFile.ReadString(Section, key, string.Empty).Split(',');
                    // Rows with other than nine comma-separated fields are dropped silently; for
                    // example, a number written with a comma inside it gives ten fields and drops
                    // the row.
                    if (values.Length != 9)
                        continue;

                    // Every row takes the file's LiveDate as StartDate. Numbers parse with the
                    // invariant culture, so a point is the decimal separator whatever the thread
                    // culture. Gender and JointSingle are trimmed so they compare exactly with the
                    // single letters that Find builds.
                    codes.Add(new SafteyIncomeCode
                    {
                        StartDate = liveDate,
                        AgeFrom = int.Parse(values[0], CultureInfo.InvariantCulture),
                        AgeTo = int.Parse(values[1], CultureInfo.InvariantCulture),
                        Gender = values[2].Trim(),
                        JointSingle = values[3].Trim(),
                        EscalationRate = decimal.Parse(values[4], CultureInfo.InvariantCulture),
                        FundRiskCategory = int.Parse(values[5], CultureInfo.InvariantCulture),
                        SafeIncome = decimal.Parse(values[6], CultureInfo.InvariantCulture),
                        SafetyFee = decimal.Parse(values[7], CultureInfo.InvariantCulture),
                        Threshold = decimal.Parse(values[8], CultureInfo.InvariantCulture)
                    });
                }
            }

            _codes = codes;
        }

        /// <summary>
        /// The codes are valid when there are rows and today lies in their live week; errorState says why not.
        /// </summary>
        public bool ValidateCodes()
        {
            // Only the first row's StartDate is checked, which is enough because every row gets
            // the same LiveDate. Both ends are inclusive, so a today equal to LiveDate or to
            // EndDate passes.
            if (_codes.Count == 0)
                errorState = "No safety income codes have been loaded.";
            else if (DateTime.Today < _codes[0].StartDate || _endDate < DateTime.Today)
                errorState = "The safety income codes are not applicable for this week.";
            else
                errorState = null;

            return errorState == null;
        }

        public decimal? GetSafeIncome(int age, Gender gender, GuaranteedAnnuityType annuityType, decimal? escalationRate)
        {
            // When several rows match, the first in section order wins.
            var code = Find(age, gender, annuityType, escalationRate).FirstOrDefault();
            return code == null ? (decimal?)null : code.SafeIncome;
        }

        public decimal? GetDrawdownThreshold(int age, Gender gender, GuaranteedAnnuityType annuityType, decimal? escalationRate)
        {
            var code = Find(age, gender, annuityType, escalationRate).FirstOrDefault();
            return code == null ? (decimal?)null : code.Threshold;
        }

        public decimal? GetDrawdownThresholdForReport(int age, Gender gender, GuaranteedAnnuityType annuityType, decimal? escalationRate)
        {
            return GetDrawdownThreshold(age, gender, annuityType, escalationRate);
        }

        public decimal? GetSafetyFee(int age, Gender gender, GuaranteedAnnuityType annuityType, decimal? escalationRate, int fundRiskCategory)
        {
            // Applies the fund risk category after the other criteria; the first row in section
            // order that also has this category supplies the fee.
            var code = Find(age, gender, annuityType, escalationRate).FirstOrDefault(c => c.FundRiskCategory == fundRiskCategory);
            return code == null ? (decimal?)null : code.SafetyFee;
        }

        public List<int> GetEscalationRates(int age, Gender gender, GuaranteedAnnuityType annuityType)
        {
            // A null rate makes Find match every rate. The int cast truncates, so rates 2.5 and
            // 2.9 both become 2 and appear once, and the list is sorted ascending.
            return Find(age, gender, annuityType, null).Select(c => (int)c.EscalationRate).Distinct().OrderBy(r => r).ToList();
        }

        /// <summary>
        /// Rows for the age, gender and annuity type, and for the escalation rate unless it is null.
        /// </summary>
        private IEnumerable<SafteyIncomeCode> Find(int age, Gender gender, GuaranteedAnnuityType annuityType, decimal? escalationRate)
        {
            if (gender == null || annuityType == null)
                return Enumerable.Empty<SafteyIncomeCode>();

            // Both age bounds are inclusive, so a 60–64 row matches ages 60 and 64. Only the first
            // character of gender.Id and annuityType.Id is compared, case-sensitively, with the
            // row's letter.
            return _codes.Where(c => c.AgeFrom <= age && age <= c.AgeTo &&
                                     c.Gender == gender.Id.Substring(0, 1) &&
                                     c.JointSingle == annuityType.Id.Substring(0, 1) &&
                                     (escalationRate == null || c.EscalationRate == escalationRate));
        }

        decimal? ISafetyIncomeCodeHelper.GetSafeIncome(int age, Gender gender, GuaranteedAnnuityType annuityType, decimal escalationRate)
        {
            // The non-nullable rate becomes a non-null value here, so these interface calls always
            // filter by rate.
            return GetSafeIncome(age, gender, annuityType, (decimal?)escalationRate);
        }

        decimal? ISafetyIncomeCodeHelper.GetDrawdownThreshold(int age, Gender gender, GuaranteedAnnuityType annuityType, decimal escalationRate)
        {
            return GetDrawdownThreshold(age, gender, annuityType, (decimal?)escalationRate);
        }
    }
}
