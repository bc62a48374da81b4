// Part of the engine stand-in (stubs/FrontOfficeLibrary): reads the lists its contracts and products offer from
// RiskLists.xml beside the assembly.
using System;
using System.IO;
using System.Xml.Linq;

namespace FrontOfficeLibrary
{
    internal static class RiskLists
    {
        private static XDocument _lists;

        /// <summary>
        /// The ids listed under the owner's (Contract or Product) element of that name.
        /// </summary>
        public static string[] Get(string owner, string name)
        {
            if (_lists == null)
                _lists = XDocument.Load(Path.Combine(Path.GetDirectoryName(typeof(RiskLists).Assembly.Location), "RiskLists.xml"));
            return _lists.Root.Element(owner).Element(name).Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
