/*
 * Lazily creates and caches one list holding the single-life and joint-life annuity types;
 * SingleLife, JointLife and GetItem all read from that cached list by string Id.
 */
using System;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Core.Types
{
    public class GuaranteedAnnuityTypes: ReferenceObjectList<GuaranteedAnnuityType, string>
    {
        GuaranteedAnnuityTypes()
        {
            var guaranteedAnnuityType = new GuaranteedAnnuityType(id_SingleLife);
            // Both types carry the same text for the neutral and af-ZA names, so the displayed
            // name does not change with culture.
            guaranteedAnnuityType.set_Name("", "Single Life");
            guaranteedAnnuityType.set_Name("af-ZA", "Single Life");
            InnerList.Add(guaranteedAnnuityType);

            guaranteedAnnuityType = new GuaranteedAnnuityType(id_JointLife);
            guaranteedAnnuityType.set_Name("", "Joint Life");
            guaranteedAnnuityType.set_Name("af-ZA", "Joint Life");
            InnerList.Add(guaranteedAnnuityType);
        }

        static GuaranteedAnnuityTypes _default;
        public static GuaranteedAnnuityTypes Items
        {
            get { return _default ?? (_default = new GuaranteedAnnuityTypes()); }
        }
        public const string id_SingleLife = "SingleLife";
        public const string id_JointLife = "JointLife";

        public static GuaranteedAnnuityType SingleLife
        {
            get { return Items[id_SingleLife]; }
        }

        public static GuaranteedAnnuityType JointLife
        {
            get { return Items[id_JointLife]; }
        }

        /// <summary>
        /// An Id not in the list, or a null Id, gives null rather than an exception.
        /// </summary>
        public static GuaranteedAnnuityType GetItem(string key)
        {
            return Items[key];
        }
    }
}
