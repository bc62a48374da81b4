/*
 * Stores one name per culture for a strategy and resolves it against the current thread's culture.
 * When no name exists for that culture, it falls back to the name set with an empty culture
 * string.
 */
namespace EvvaRex.SalesGear.Reference.Shared
{
    /// <summary>
    /// The Collection attribute links this type to the TELRIVIOStrategies list.
    /// </summary>
    [EvvaRex.SalesGear.Core.Collection(typeof(TELRIVIOStrategies))]
    public class TELRIVIOStrategy
        : EvvaRex.SalesGear.Core.XmlReferenceObject<int>
    {
        /// <summary>
        /// Each instance has its own dictionary. Calling set_Name again for the same culture
        /// overwrites the earlier name.
        /// </summary>
        private System.Collections.Generic.IDictionary<string, string> _Name = new System.Collections.Generic.Dictionary<string, string>();

        public TELRIVIOStrategy()
        {
        }

        public TELRIVIOStrategy(int refId)
            : base(refId)
        {
        }

        public string Name
        {
            get { return ((TELRIVIOStrategy)this).get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
        }

        internal string get_Name(string culture)
        {
            string _value;

            // For en-ZA, the lookup skips that culture's own entry and reads the empty-culture
            // name. Other cultures try their own entry first: af-ZA finds its name, while fr-FR
            // falls back. If neither name is stored, the result is null.
            if (culture == "en-ZA")
            {
                _Name.TryGetValue("", out _value);
            }
            else
            {
                _Name.TryGetValue(culture, out _value);
                if (_value == null)
                {
                    _Name.TryGetValue("", out _value);
                }
            }

            return _value;
        }

        internal void set_Name(string culture, string value)
        {
            _Name[culture] = value;
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
