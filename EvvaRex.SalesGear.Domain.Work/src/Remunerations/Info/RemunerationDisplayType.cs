/*
 * A remuneration display item that pairs names stored per culture with a RemunerationCode in Type.
 * Name picks the current thread culture's entry and falls back to the empty-key name. Type has a
 * public setter, and RemunerationDisplayTypes sets it when it builds its entry.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Remunerations.Info
{
    [Collection(typeof(RemunerationDisplayTypes))]
    public class RemunerationDisplayType : XmlReferenceObject<string>
    {
        public RemunerationDisplayType(string refId) : base(refId) { }
        
        public string Name { get { return get_Name(Thread.CurrentThread.CurrentCulture.Name); } }
        
        /// <summary>
        /// global:: makes the type name resolve from the root namespace, whatever other types of
        /// that name are in scope.
        /// </summary>
        private global::EvvaRex.SalesGear.Reference.Shared.RemunerationCode _Type;
        public global::EvvaRex.SalesGear.Reference.Shared.RemunerationCode Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        #region Localization

        private IDictionary<string, string> _Name = new Dictionary<string, string>();

        /// <summary>
        /// For example, en-ZA gets the empty-key name, af-ZA its own entry, and any culture without
        /// an entry falls back to the empty key.
        /// </summary>
        public string get_Name(string culture)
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

        public void set_Name(string culture, string value)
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
