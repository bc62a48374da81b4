/*
 * Builds the fixed list of three genders once, on first use of Items, and caches it in a static
 * field; the named properties and GetItem look items up by Id in that single instance.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Core.Types
{
    public class Genders: ReferenceObjectList<Gender, string>
    {
        /// <summary>
        /// Private, so Items is the only way to get an instance; the base constructor has already
        /// filled InnerList, and these items are added after it.
        /// </summary>
        Genders()
        {
            var gender = new Gender(id_Female);
            gender.set_Name("", id_Female);
            gender.set_Name("af-ZA", "Vroulik");
            InnerList.Add(gender);

            gender = new Gender(id_Male); 
            gender.set_Name("", id_Male);
            gender.set_Name("af-ZA", "Manlik");
            InnerList.Add(gender);

            gender = new Gender(id_None);
            // The None entry shows 'N/A' as its neutral name, while Female and Male use their Ids
            // as text.
            gender.set_Name("", "N/A");
            gender.set_Name("af-ZA", "N.v.t.");
            InnerList.Add(gender);
        }

        static Genders _default;
        public const string id_Female = "Female";
        public const string id_Male = "Male";
        public const string id_None = "None";
        
        public static Genders Items
        {
            get { return _default ?? (_default = new Genders()); }
        }
        
        public static Gender Female
        {
            get { return Items[id_Female]; }
        }
        
        public static Gender Male
        {
            get { return Items[id_Male]; }
        }
        
        public static Gender None
        {
            get { return Items[id_None]; }
        }
        
        /// <summary>
        /// Returns null for an unknown or null key, through the typed indexer.
        /// </summary>
        public static Gender GetItem(string key)
        {
            return Items[key];
        }
    }
}
