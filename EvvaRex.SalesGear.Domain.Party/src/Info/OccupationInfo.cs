/*
 * Describes occupations as reference records keyed by string, each with a localized name,
 * occupation and disability classes, a legacy numeric id and three questionnaire flags.
 * OccupationInfos exposes one lazily created static list, and Unknown and Unemployed look records
 * up by literal keys.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Core.Utils;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
    [DatabaseReferenceObject]
    public class OccupationInfo : ReferenceObject<string>
    {
        public virtual int LegacyOccupationId { get; set; }
        public virtual CultureString Name { get; set; }

        public virtual OccupationClass OccupationClass { get; set; }

        public virtual DisabilityClass DisabilityClass { get; set; }

        public virtual bool OccupationalQuestionaire { get; set; }
        public virtual bool MiningQuestionaire { get; set; }
        public virtual bool AviationQuestionnaire { get; set; }

        public override string ToString()
        {
            // Throws NullReferenceException if Name has not been set.
            return Name.ToString();
        }
    }

    [DatabaseReferenceObject]
    public class OccupationInfos : ReferenceObjectList<OccupationInfo, string>
    {
        private static OccupationInfos _default;

        public static OccupationInfos Items
        {
            // The ?? creates the list only while _default is null; unlike the other lists in this
            // namespace, no constructor here adds records.
            get { return _default ?? (_default = new OccupationInfos()); }
        }

        public static OccupationInfo Unknown
        {
            get { return Items["UNKNOWN"]; }
        }

        public static OccupationInfo Unemployed
        {
            get { return Items["UNEMPLOYED"]; }
        }

        public static OccupationInfo GetItem(string key)
        {
            return Items[key];
        }
    }
}
