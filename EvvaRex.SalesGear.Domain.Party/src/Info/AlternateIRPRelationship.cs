using System;
using System.Collections.Generic;
using System.Threading;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
    /// <summary>
    /// ReferenceObjectList for AlternateIRPRelationship
    /// </summary>
    public class AlternateIRPRelationships : ReferenceObjectList<AlternateIRPRelationship, string>
    {
        #region Private

        public const string id_Spouse = "Spouse";
        public const string id_Parent = "Parent";
        
        /// <summary>
        /// The entries are built only here. A description keyed by an empty culture name is the
        /// fallback for cultures that have no text of their own.
        /// </summary>
        private AlternateIRPRelationships()
        {
            // inicalize default items here
            AlternateIRPRelationship item = new AlternateIRPRelationship(id_Spouse);
            item.set_Description(String.Empty, id_Spouse);
            item.set_Description("af-ZA", "Gade");
            item.Personal = true;
            InnerList.Add(item);

            item = new AlternateIRPRelationship(id_Parent);
            item.set_Description(String.Empty, id_Parent);
            item.set_Description("af-ZA", "Ouer");
            item.Personal = true;
            InnerList.Add(item);
        }
        #endregion

        #region Properties and Methods

        private static AlternateIRPRelationships _default;
        public static AlternateIRPRelationships Items
        {
            get
            {
                // Lazy creation without locking, so two threads may each build a list on first
                // use.
                if (_default == null)
                    _default = new AlternateIRPRelationships();

                return _default;
            }
        }
        public static AlternateIRPRelationship Spouse
        {
            get { return Items[id_Spouse]; }
        }
        public static AlternateIRPRelationship Parent
        {
            get { return Items[id_Parent]; }
        }
        /// <summary>
        /// The result for a key that is not in the list depends on the indexer of
        /// ReferenceObjectList.
        /// </summary>
        public static AlternateIRPRelationship GetItem(String key) { return (Items[key]); }
        #endregion
    }
    /// <summary>
    /// AlternateIRPRelationship ReferenceObject
    /// </summary>
    [CollectionAttribute(typeof(AlternateIRPRelationships))]
    public class AlternateIRPRelationship : XmlReferenceObject<string>
    {
        #region private
        private bool _Personal;
        private IDictionary<string, string> _Description = new Dictionary<string, string>();
        #endregion

        #region Constructor

        /// <summary>
        /// Constructs a new empty ReferenceObject.
        /// </summary>
        public AlternateIRPRelationship(string refId) : base(refId)
        {}

        #endregion

        #region Properties

        #region Description

        /// <summary>
        ///  Get the Description of the ReferenceObject for the current CultureInfo
        /// </summary>
        public string Description
        {
            get { return get_Description(Thread.CurrentThread.CurrentCulture.Name); }
        }
        #endregion

        #region Personal

        /// <summary>
        ///  Gets whether the Relationship ReferenceObject is Personal or not.
        /// </summary>
        public bool Personal
        {
            get { return _Personal; }
            set { _Personal = value; }
        }
        #endregion
        #endregion

        #region Methods

        #region Description

        /// <summary>
        /// Gets the value of the Description for a selected culture.
        /// </summary>
        /// <param name="culture">The name of the CultureInfo.</param>
        public string get_Description(string culture)
        {
            string desc;
            // en-ZA always uses the fallback text, even if an en-ZA entry was set.
            if (culture == "en-ZA") //default
            {
                _Description.TryGetValue(String.Empty, out desc);
                return desc;
            }

            _Description.TryGetValue(culture, out desc);
            // A culture without its own text falls back to the empty-key text. When neither is
            // set, null is returned.
            if (desc == null)
            {
                _Description.TryGetValue(String.Empty, out desc);
            }

            return desc;
        }
        /// <summary>
        /// Sets the value of the Description for a selected culture.
        /// </summary>
        /// <param name="value">The value to be stored.</param>
        /// <param name="culture">The name of the CultureInfo.</param>
        public void set_Description(string culture, string value)
        {
            // Setting a culture again replaces its text rather than adding a duplicate.
            _Description[culture] = value;
        }
        #endregion

        #region Overrides

        public override string ToString()
        {
            // Returns null when no description has been set for the current culture or for the
            // fallback.
            return Description;
        }
        #endregion
        #endregion
    }
}
