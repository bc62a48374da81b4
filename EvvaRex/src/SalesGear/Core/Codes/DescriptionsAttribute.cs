/*
 * Attaches a list of description strings to a class, once per class and not inherited; the given
 * array is kept as is.
 */
using System;

namespace EvvaRex.SalesGear.Core.Codes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class DescriptionsAttribute : Attribute
    {
        public DescriptionsAttribute(params string[] descriptions)
        {
            Descriptions = descriptions;
        }

        public string[] Descriptions { get; set; }
    }
}
