/*
 * Binds a report to a root entity of type T. Each constructor passes culture and territory to the
 * base report, along with XML text or an XML context where given, then calls SetChartColors and
 * stores a typed context as the root. The first two constructors wrap the entity in a new context
 * with no parent, and the third takes a context the caller built.
 */
using EvvaRex.SalesGear.Core;
using System.Xml.XPath;

using Unity;
using EvvaRex.SalesGear.Reference.Shared;
using System.IO.Compression;

namespace EvvaRex.SalesGear.Reporting.Core
{
    public abstract class FrontOfficeReport<T> : FrontOfficeReport
        where T : EntityCore
    {
        #region Constructors

        protected FrontOfficeReport(T rootEntity, string culture, Territory territory)
            : base(culture, territory)
        {
            SetChartColors();
            this.EntityRootContext = new TypedReportingContext<T>(rootEntity, null);
        }

        protected FrontOfficeReport(string xml, T rootEntity, string culture, Territory territory)
            : base(xml, culture, territory)
        {
            SetChartColors();
            this.EntityRootContext = new TypedReportingContext<T>(rootEntity, null);
        }

        protected FrontOfficeReport(XmlReportingContext context, TypedReportingContext<T> typedContext, string culture, Territory territory)
            : base(context, culture, territory)
        {
            SetChartColors();
            this.EntityRootContext = typedContext;
        }

        #endregion

        #region Properties

        protected new TypedReportingContext<T> EntityRootContext
        {
            // Because the cast uses "as", this reads null if the base slot holds a context that is
            // not a TypedReportingContext<T>.
            get { return base.EntityRootContext as TypedReportingContext<T>; }
            set { base.EntityRootContext = value; }
        }

        #endregion
    }
}
