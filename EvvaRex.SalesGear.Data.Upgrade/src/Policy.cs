// A case's policy as the upgrade steps block it with the case (own code the tree lacked; WorkItem.GetPersistentPolicy as an extension).
using System.Xml;
using EvvaRex.SalesGear.Domain.Work.WorkItems;

namespace EvvaRex.SalesGear.IO
{
    /// <summary>
    /// The policy a case carries in its stored XML (its Policy element). The ID stays 0 until a
    /// policy is issued; a change of CanModify is written back into the case's data, which the
    /// session saves with the case.
    /// </summary>
    public class Policy
    {
        private readonly WorkItem _workItem;
        private readonly XmlElement _element;

        public Policy(WorkItem workItem, XmlElement element)
        {
            _workItem = workItem;
            _element = element;
        }

        public int ID
        {
            get
            {
                int id;
                int.TryParse(_element.GetAttribute("ID"), out id);
                return id;
            }
        }

        public bool CanModify
        {
            get { return _element.GetAttribute("CanModify") != "false"; }
            set
            {
                _element.SetAttribute("CanModify", value ? "true" : "false");
                _workItem.Data.AsString = _element.OwnerDocument.OuterXml;
            }
        }
    }

    public static class WorkItemPolicy
    {
        /// <summary>
        /// Null when the case holds no data or no policy.
        /// </summary>
        public static Policy GetPersistentPolicy(this WorkItem workItem)
        {
            string data = workItem.Data.AsString;
            if (string.IsNullOrEmpty(data))
                return null;

            var document = new XmlDocument { XmlResolver = null };
            document.LoadXml(data);
            var element = (XmlElement)document.SelectSingleNode("//Policy");
            return element == null ? null : new Policy(workItem, element);
        }
    }
}
