/*
 * Reporting contexts that each chain to a parent BaseReportingContext: one carries a strongly
 * typed entity, the other an XPathNavigator positioned in report XML.
 */
using System.Xml.XPath;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Reporting.Core
{
    public class TypedReportingContext<entityType> : ReportingContext
            where entityType : class
    {
        public TypedReportingContext(BaseReportingContext parent)
            : base(parent)
        { }

        public TypedReportingContext(entityType entity, BaseReportingContext parent)
            : base(parent)
        {
            this.Entity = entity;
        }

        public new entityType Entity
        {
            // Because the cast uses "as", this reads null when the stored entity is not an
            // entityType.
            get { return base.Entity as entityType; }
            // The setter is private, so only this class can set the entity, and here only its
            // constructor does.
            private set { base.Entity = value; }
        }
    }

    public class XmlReportingContext : BaseReportingContext
    {
        public XmlReportingContext(BaseReportingContext parent)
            : base(parent)
        { }

        public XmlReportingContext(XPathNavigator xpath, BaseReportingContext parent)
            : base(parent)
        {
            // The navigator can also be replaced later through XPath.
            navContext = xpath;
        }

        XPathNavigator navContext;

        public XPathNavigator XPath
        {
            get { return navContext; }
            set { navContext = value; }
        }
    }
}
