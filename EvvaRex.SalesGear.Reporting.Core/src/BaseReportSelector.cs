/*
 * Base for report selectors that stores the XML text, the culture and, optionally, a root entity
 * given at construction. It exposes these read-only to subclasses, which override SelectReport to
 * choose a report; here it returns null.
 */
using EvvaRex.SalesGear.Reporting.Builder;
using EvvaRex.SalesGear.Core;
using Unity;

namespace EvvaRex.SalesGear.Reporting.Core
{
    public class BaseReportSelector
    {
        #region [properties]

        string xml;
        /// <summary>
        /// Unity sets this property only when the selector is resolved or built up through a
        /// container.
        /// </summary>
        [Dependency]
        public IUnityContainer IocContainer { protected get; set; }
        protected string XML
        {
            get { return xml; }
        }
        EntityCore _rootEntity;
        protected EntityCore RootEntity
        {
            get { return _rootEntity; }
        }
        string culture;
        protected string Culture
        {
            get { return culture; }
        }
        #endregion
    
        /// <summary>
        /// RootEntity stays null with this overload.
        /// </summary>
        public BaseReportSelector(string XmlText, string CultureText)
        {
            xml = XmlText;
            culture = CultureText;
        }

        public BaseReportSelector(string XmlText, EntityCore rootEntity, string CultureText)
        {
            xml = XmlText;
            _rootEntity = rootEntity;
            culture = CultureText;
        }

        public virtual FrontOfficeReport SelectReport() {

            return null;
        }

    }
}
