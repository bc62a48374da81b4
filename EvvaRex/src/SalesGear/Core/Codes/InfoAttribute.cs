/*
 * Attaches a description, section, name and mask to a code class, with an optional AltName;
 * CodeCore.Description reads it from the runtime class only, since it is not inherited.
 */
using System;

namespace EvvaRex.SalesGear.Core.Codes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=false, Inherited = false)]
    public class InfoAttribute : Attribute
    {
        readonly String _description;
        public InfoAttribute(String description, String section, String name, String mask)
        {
            _description = description;
            Section = section;
            Name = name;
            Mask = mask;
        }

        public String Description
        {
            get { return _description; }
        }

        public String AltName { get; set; }
        public String Name { get; set; }
        public String Mask { get; set; }
        public String Section { get; set; }
    }
}
