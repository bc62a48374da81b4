/*
 * A localized reference item. Names are stored per culture in a dictionary, and Name picks one for
 * the current thread's culture. DisplayOrder holds the position given by ProductSubCategories.
 */
using System.Collections.Generic;
using System.Threading;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Products.Info
{
    [Collection(typeof(ProductSubCategories))]
    public class ProductSubCategory : XmlReferenceObject<string>
    {
        public ProductSubCategory() { }
        public ProductSubCategory(string refId) : base(refId) { }
        
        /// <summary>
        /// Read again on each access, so the text follows the calling thread's culture at that
        /// moment.
        /// </summary>
        public string Name { get { return @get_Name(Thread.CurrentThread.CurrentCulture.Name); } }
        
        private int _DisplayOrder;
        public int DisplayOrder
        {
            get { return _DisplayOrder; }
            set { _DisplayOrder = value; }
        }

        #region Localization

        private IDictionary<string, string> _Name = new Dictionary<string, string>();

        /// <summary>
        /// With "" set to "Pre-retirement" and "af-ZA" set to "Voor Aftrede", en-ZA and fr-FR both
        /// give "Pre-retirement", and af-ZA gives "Voor Aftrede". If there is no empty-key entry,
        /// the result is null.
        /// </summary>
        internal string get_Name(string culture)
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

        internal void set_Name(string culture, string value)
        {
            _Name[culture] = value;
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }

    }
}
