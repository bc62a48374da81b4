/*
 * Read-only description of a product code: its territory, license type, sell type and back-end
 * code, plus an Id tagged as an XML attribute.
 */
using System.Xml.Serialization;

namespace EvvaRex.SalesGear.Reference.Shared
{
    public interface IProductCode
    {
        Territory Territory { get; }
        LicenseType License { get; }
        SellType SellType { get; }
        string BackEndCode { get; }

        [XmlAttribute]
        string Id { get; }
    }
}
