/*
 * Defines the fixed set of four withdrawal allocation types, each with a default name and an af-ZA
 * name. AllocationTypes builds its single list lazily through Items, and the named static
 * properties and GetItem all read that same list by id. AllocationType keeps its names in a
 * dictionary keyed by culture name. Name passes the current thread's culture to GetName, which
 * falls back to the empty-key default when that culture has no entry.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work.Common;

namespace EvvaRex.SalesGear.Domain.Work.Withdrawals.Info
{
    public class AllocationTypes : ReferenceObjectList<AllocationType, string>
    {
        private static AllocationTypes _default;

        public const string id_AnnualIncomePercent = "AnnualIncomePercent";
        public const string id_AnnualIncomeAmount = "AnnualIncomeAmount";
        public const string id_AmountPerFrequency = "AmountPerFrequency";
        public const string id_PercentageOfFund = "PercentageOfFund";

        /// <summary>
        /// Private, so the only instance comes from Items. Each entry is keyed by its id constant,
        /// which the static properties then use for lookup.
        /// </summary>
        private AllocationTypes()
        {
            AllocationType annualIncomePerc = new AllocationType(id_AnnualIncomePercent);
            annualIncomePerc.SetName("", "Annual Income %");
            annualIncomePerc.SetName("af-ZA", "Jaarlikse Inkomste %");
            this.InnerList.Add(annualIncomePerc);

            AllocationType annualIncomeAmount = new AllocationType(id_AnnualIncomeAmount);
            annualIncomeAmount.SetName("", "Annual Income Amount");
            annualIncomeAmount.SetName("af-ZA", "Jaarlikse Inkomste Bedrag");
            this.InnerList.Add(annualIncomeAmount);

            AllocationType amountPerFrequency = new AllocationType(id_AmountPerFrequency);
            amountPerFrequency.SetName("", "Amount per Frequency");
            amountPerFrequency.SetName("af-ZA", "Bedrag per Frequency");
            this.InnerList.Add(amountPerFrequency);

            AllocationType percentageOfFund = new AllocationType(id_PercentageOfFund);
            percentageOfFund.SetName("", "Annual % of Fund");
            percentageOfFund.SetName("af-ZA", "Jaarlikse Fonds %");
            this.InnerList.Add(percentageOfFund);
        }

        /// <summary>
        /// Created on the first read and reused on every later read; hides the base Items member.
        /// </summary>
        public new static AllocationTypes Items
        {
            get
            {
                if (_default == null)
                {
                    _default = new AllocationTypes();
                }

                return _default;
            }
        }
        public static AllocationType AnnualIncomePercent
        {
            get { return Items[id_AnnualIncomePercent]; }
        }
        public static AllocationType AnnualIncomeAmount
        {
            get { return Items[id_AnnualIncomeAmount]; }
        }
        public static AllocationType AmountPerFrequency
        {
            get { return Items[id_AmountPerFrequency]; }
        }
        public static AllocationType PercentageOfFund
        {
            get { return Items[id_PercentageOfFund]; }
        }

        /// <summary>
        /// Looks up any key in the shared list, for callers that hold a stored id string rather
        /// than using a named property.
        /// </summary>
        public static AllocationType GetItem(string key)
        {
            return Items[key];
        }

    }
    [CollectionAttribute(typeof(AllocationTypes))]
    public class AllocationType : XmlReferenceObject<string>
    {
        /// <summary>
        /// An instance made this way has no names until SetName is called, so until then Name
        /// returns null.
        /// </summary>
        public AllocationType() { }
        public AllocationType(string refId)
            : base(refId)
        { }

        private IDictionary<string, string> _Name = new Dictionary<string, string>();

        public string Name
        {
            get { return GetName(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
        }
        /// <summary>
        /// Internal, like SetName, so names can be read by culture or set only from within this
        /// assembly. Example: under af-ZA the AnnualIncomeAmount entry returns its af-ZA name.
        /// Under en-ZA, or a culture with no entry, it returns "Annual Income Amount".
        /// </summary>
        internal string GetName(string culture)
        {
            string value;
            if (culture == "en-ZA")
            {
                _Name.TryGetValue("", out value);
                return value;
            }

            _Name.TryGetValue(culture, out value);

            if (value == null)
                _Name.TryGetValue("", out value);

            return value;
        }
        internal void SetName(string culture, string value)
        {
            _Name[culture] = value;
        }


        public override string ToString()
        {
            return Name;
        }
    }
}
