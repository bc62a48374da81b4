/*
 * Builds one shared list of investment objective profiles, each with a numeric id and names per
 * culture, and exposes it through Items and shortcut properties. The list is created on the first
 * read of Items and reused afterwards, so every lookup returns the same profile objects. Profile
 * names resolve through the current thread's culture and fall back to the neutral entry.
 * CoreFundSelection uses a profile's Id to choose which IAT rating to show.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    public class InvestmentObjectiveProfiles : ReferenceObjectList<InvestmentObjectiveProfile, int>
    {
        private static InvestmentObjectiveProfiles _default;

        /// <summary>
        /// Builds five profiles with ids 1 to 5, each with a neutral name under the empty key and
        /// an af-ZA name.
        /// </summary>
        private InvestmentObjectiveProfiles()
        {
            InvestmentObjectiveProfile profile;

            profile = new InvestmentObjectiveProfile(id__1);
            profile.set_Name("", "High Interest");
            profile.set_Name("af-ZA", "Hoë Rente");
            this.InnerList.Add(profile);

            profile = new InvestmentObjectiveProfile(id__2);
            profile.set_Name("", "Real Preservation");
            profile.set_Name("af-ZA", "Reële Beskerming");
            this.InnerList.Add(profile);

            profile = new InvestmentObjectiveProfile(id__3);
            profile.set_Name("", "Stable Growth");
            profile.set_Name("af-ZA", "Stabiele Groei");
            this.InnerList.Add(profile);

            profile = new InvestmentObjectiveProfile(id__4);
            profile.set_Name("", "Balanced Growth");
            profile.set_Name("af-ZA", "Gebalanseerde Groei");
            this.InnerList.Add(profile);

            profile = new InvestmentObjectiveProfile(id__5);
            profile.set_Name("", "High Growth");
            profile.set_Name("af-ZA", "Hoë Groei");
            this.InnerList.Add(profile);
        }

        /// <summary>
        /// Gets the single static instance of Investment Objective Profiles.
        /// </summary>
        /// <value>The items.</value>
        public static InvestmentObjectiveProfiles Items
        {
            get
            {
                // Creates the list on first access; later calls return the same instance.
                if (_default == null)
                {
                    _default = new InvestmentObjectiveProfiles();
                }
                return _default;
            }
        }

        /// <summary>
        /// Ids 1 to 5 match the profiles built in the constructor, and they are the keys that the
        /// shortcut properties and GetItem pass to the list indexer.
        /// </summary>
        public const int id__1 = 1;
        public const int id__2 = 2;
        public const int id__3 = 3;
        public const int id__4 = 4;
        public const int id__5 = 5;
        public const int id__6 = 6;

        public static InvestmentObjectiveProfile _1
        {
            get
            {
                return Items[id__1];
            }
        }

        public static InvestmentObjectiveProfile _2
        {
            get
            {
                return Items[id__2];
            }
        }

        public static InvestmentObjectiveProfile _3
        {
            get
            {
                return Items[id__3];
            }
        }

        public static InvestmentObjectiveProfile _4
        {
            get { return Items[id__4]; }
        }

        public static InvestmentObjectiveProfile _5
        {
            get { return Items[id__5]; }
        }

        /// <summary>
        /// Looks the profile up by id through the shared list, so it returns the same object as the
        /// matching shortcut property.
        /// </summary>
        public static InvestmentObjectiveProfile GetItem(int key)
        {
            return Items[key];
        }
    }

    [Core.Collection(typeof(Domain.Work.Funds.Info.InvestmentObjectiveProfiles))]
    public class InvestmentObjectiveProfile : Core.XmlReferenceObject<int>
    {
        #region Contructors
        public InvestmentObjectiveProfile():
            base()
        {
            // do nothing
        }

        public InvestmentObjectiveProfile(int refId) :
            base(refId)
        {
            // do nothing
        }
        #endregion

        /// <summary>
        /// Gets the description
        /// </summary>
        /// <value>The Description.</value>
        public string Name
        {
            get
            {
                return this.get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
        }

        private IDictionary<string, string> _Name = new Dictionary<string, string>();
        /// <summary>
        /// en-ZA always reads the neutral entry. Other cultures use their own entry and fall back
        /// to the neutral one only when that lookup yields null, so a stored empty string is
        /// returned as is. Example: fr-FR has no key, so profile 1 yields High Interest. With
        /// neither key present, the result is null.
        /// </summary>
        internal string get_Name(string culture)
        {
            string s = "";
            if (culture == "en-ZA")
            {
                this._Name.TryGetValue("", out s);
                return s;
            }
            else
            {
                this._Name.TryGetValue(culture, out s);
                if (s == null)
                    this._Name.TryGetValue("", out s);
                return s;
            }

        }
        /// <summary>
        /// Adds or replaces the name for a culture; it is internal, so only this assembly can
        /// change names.
        /// </summary>
        internal void set_Name(string culture, string value)
        {
            _Name[culture] = value;
        }
        public override string ToString()
        {
            return Name;
        }
    }
}
