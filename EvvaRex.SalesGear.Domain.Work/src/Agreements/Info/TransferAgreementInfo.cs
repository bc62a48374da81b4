/*
 * Declares a transfer agreement, which adds transfer-specific settings to AgreementInfo, and the
 * fixed set of transfer types. TransferTypes builds one shared list the first time Items is read,
 * registering four TransferType entries. Each entry has a name under the empty-string key and
 * under "af-ZA". The static properties and GetItem look entries up in that list by key.
 * TransferType stores its names per culture and resolves the current thread's culture, falling
 * back to the empty-key name.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Domain.Work.Remunerations.Info;
using EvvaRex.SalesGear.Domain.Work.Strategies;
using EvvaRex.SalesGear.Reference.Shared;
using System.Collections.Generic;

namespace EvvaRex.SalesGear.Domain.Work.Agreements.Info
{
    /// <summary>
    /// On top of every AgreementInfo setting, adds a default transfer type and a State setting for
    /// each transfer-related field.
    /// </summary>
    public class TransferAgreementInfo : AgreementInfo
    {
        public virtual TransferType DefaultTransferType { get; protected set; }

        public virtual State StateTransferType { get; protected set; }

        public virtual State StateFlexiPolicyNumber { get; protected set; }

        public virtual State StateSection54 { get; protected set; }

        public virtual State StatePolicyNumberCheckDigit { get; protected set; }

        public virtual State StateCurrentYearContributions { get; protected set; }

        public virtual State StateProviderName { get; protected set; }

        public virtual State StateProductName { get; protected set; }

        public virtual State StateOnBehalfOfMinor { get; protected set; }

        public virtual State StateCPNote { get; protected set; }
    }

    public class TransferTypes : ReferenceObjectList<TransferType, string>
    {
        #region Fields

        public const string id_GCF = "GCF";

        public const string id_Maturity = "Maturity";

        public const string id_RA = "RA";

        public const string id_TransferIn = "TransferIn";

        /// <summary>
        /// Holds the shared list, which stays null until Items is first read.
        /// </summary>
        private static TransferTypes _default = null;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// The constructor is private, so the only instance is the one Items creates. Each type is
        /// given the same text under the empty key and under "af-ZA", so both lookups return that
        /// text.
        /// </summary>
        private TransferTypes()
            : base()
        {
            TransferType item = new TransferType(id_GCF);
            item.set_Name("", "Guatanteed Capital Fund");
            item.set_Name("af-ZA", "Guatanteed Capital Fund");
            this.InnerList.Add(item);

            item = new TransferType(id_Maturity);
            item.set_Name("", id_Maturity);
            item.set_Name("af-ZA", id_Maturity);
            this.InnerList.Add(item);

            item = new TransferType(id_RA);
            item.set_Name("", "Retirement Annuity");
            item.set_Name("af-ZA", "Retirement Annuity");
            this.InnerList.Add(item);

            item = new TransferType(id_TransferIn);
            item.set_Name("", "Transfer In");
            item.set_Name("af-ZA", "Transfer In");
            this.InnerList.Add(item);
        }

        #endregion Constructors

        #region Properties

        public static TransferTypes Items
        {
            get
            {
                // The list is created on the first read, with no locking, and the same instance is
                // returned on every later read.
                if (_default == null)
                {
                    _default = new TransferTypes();
                }
                return _default;
            }
        }

        public static TransferType GCF
        {
            // Each shortcut goes through Items, so reading one builds the list if it does not
            // exist yet.
            get { return TransferTypes.Items[id_GCF]; }
        }

        public static TransferType Maturity
        {
            get { return TransferTypes.Items[id_Maturity]; }
        }

        public static TransferType RA
        {
            get { return TransferTypes.Items[id_RA]; }
        }

        public static TransferType TransferIn
        {
            get { return TransferTypes.Items[id_TransferIn]; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Passes the key to the list's indexer; the keys registered in the constructor are the id_
        /// constants.
        /// </summary>
        public static TransferType GetItem(string key)
        {
            return Items[key];
        }
        #endregion Methods

    }

    /// <summary>
    /// The attribute names TransferTypes as the collection type for this reference type.
    /// </summary>
    [Collection(typeof(TransferTypes))]
    public class TransferType : XmlReferenceObject<string>
    {
        #region Fields

        /// <summary>
        /// Maps a culture name to a display name. The empty-string key holds the name used as a
        /// fallback.
        /// </summary>
        private IDictionary<string, string> _Name = new Dictionary<string, string>();
        #endregion Fields

        #region Constructors

        public TransferType(string refId)
            : base(refId)
        {
        }
        #endregion Constructors

        #region Properties

        public string Name
        {
            get
            {
                // Resolves against the current thread's culture, so the same object can return
                // different names on different threads.
                return this.get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
        }

        public string get_Name(string culture)
        {
            string s = null;

            // For "en-ZA" the empty-key entry is read directly, and any "en-ZA" entry is ignored.
            if (culture == "en-ZA")
            {
                _Name.TryGetValue("", out s);
                return s;
            }

            // Other cultures try their own entry first. For example, "fr-FR" has no entry, so s
            // stays null and the empty-key name is returned instead; null comes back only when
            // neither key is set.
            _Name.TryGetValue(culture, out s);

            if (s == null)
            {
                _Name.TryGetValue("", out s);
            }

            return s;
        }

        public void set_Name(string culture, string value)
        {
            // Adds a new entry for the culture or overwrites the existing one.
            _Name[culture] = value;
        }

        public override string ToString()
        {
            // Can return null when no name is set for either the current culture or the empty key.
            return Name;
        }
        #endregion Properties
    }
}
