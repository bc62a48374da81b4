/*
 * Holds one reference-data entry: a string id handed to the base class, plus a display name, a
 * channel and a territory, all of which callers can set freely after construction.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.Intermediary.Info
{
    [CollectionAttribute(typeof(Regions))]
    public class Region : XmlReferenceObject<string>
    {
        public Region()
            : base()
        {

        }

        public Region(string refId)
            : base(refId)
        {

        }

        string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        Channel _Channel;
        public Channel Channel
        {
            get { return _Channel; }
            set { _Channel = value; }
        }

        Territory _Territory;
        public Territory Territory
        {
            get { return _Territory; }
            set { _Territory = value; }
        }


        /// <summary>
        /// Returns Name, so the display text is null until Name is set, and it can repeat across
        /// regions that have different ids.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
