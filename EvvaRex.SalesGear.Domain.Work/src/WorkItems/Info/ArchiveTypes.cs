/*
 * Defines three archive types keyed by strings equal to their constant names, each carrying a
 * single English Description and no per-culture names. The private constructor fills the list, and
 * Items builds it on first read and returns the same instance afterwards. The static properties
 * and GetItem look items up by string key.
 */
using EvvaRex.SalesGear.Core;


namespace EvvaRex.SalesGear.Domain.Work.WorkItems.Info
{
    [Collection(typeof(ArchiveTypes))]
    public class ArchiveType : XmlReferenceObject<string>
    {
        string _Description;
        /// <summary>
        /// Parameterless constructor beside the keyed one; it sets no id or description itself.
        /// </summary>
        public ArchiveType() { }
        public ArchiveType(string refId) : base(refId) { }

        public string Description {
            get { return _Description; }
            set { _Description = value; }  
        }

        public override string ToString()
        {
            // There is no culture lookup, so ToString gives the same text under every culture, and
            // null if Description was never set.
            return Description;
        }
    }

    public class ArchiveTypes : ReferenceObjectList<ArchiveType, string>
    {
        public const string id_AdviceReport_ERNI = "AdviceReport_ERNI";
        public const string id_AdviceReport_BERNI = "AdviceReport_BERNI";
        public const string id_AdviceReport_IAT = "AdviceReport_IAT";

        private static ArchiveTypes _default;

        private ArchiveTypes()
        {
            ArchiveType info;
            
            info = new ArchiveType(id_AdviceReport_ERNI);

            info.Description = "Advice Report - ERNI";
            InnerList.Add(info);

            info = new ArchiveType(id_AdviceReport_BERNI);
            
            info.Description = "Advice Report - BERNI";
            InnerList.Add(info);

            info = new ArchiveType(id_AdviceReport_IAT);

            info.Description = "Advice Report - IAT";
            InnerList.Add(info);
        }

        public new static ArchiveTypes Items
        {
            get
            {
                if (_default == null)
                {
                    _default = new ArchiveTypes();
                }

                return _default;
            }
        }
        #region Public properties
        public static ArchiveType AdviceReport_ERNI { get { return Items[id_AdviceReport_ERNI]; } }

        public static ArchiveType AdviceReport_BERNI { get { return Items[id_AdviceReport_BERNI]; } }

        public static ArchiveType AdviceReport_IAT { get { return Items[id_AdviceReport_IAT]; } }
        #endregion

        #region Public methods
        /// <summary>
        /// Any string can be passed; only the three constants above have items.
        /// </summary>
        public static ArchiveType GetItem(string key)
        {
            return Items[key];
        }
        #endregion
    }
}
