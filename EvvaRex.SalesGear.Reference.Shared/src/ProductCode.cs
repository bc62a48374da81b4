/*
 * A product code record: its Id comes from the base class, License, SellType and BackEndCode are
 * plain settable fields, and Territory is derived from the Id. ProductCodes builds the known
 * instances.
 */
using System.Xml.Serialization;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Reference.Shared
{
  [Collection(typeof(ProductCodes))]
  public class ProductCode : XmlReferenceObject<string>, IProductCode
  {
    #region Constructors

    public ProductCode()
    {
    }

    public ProductCode(string refId)
      : base(refId)
    {
    }

    #endregion Constructors

    #region refernce properties

    private LicenseType _License;

    public LicenseType License
    {
      get { return _License; }
      set { _License = value; }
    }

    private SellType _SellType;

    public SellType SellType
    {
      get { return _SellType; }
      set { _SellType = value; }
    }

    private string _BackEndCode;

    public string BackEndCode
    {
      get { return _BackEndCode; }
      set { _BackEndCode = value; }
    }

    /// <summary>
    /// Intended Territory
    /// </summary>
    Territory IProductCode.Territory
    {
      // Only the exact id NAM_LISP_ULN01_ANNUITY yields Namibia. Every other id yields
      // SouthAfrica, including other NAM_ ids such as NAM_LISP_INV02_STANDALONE.
      get { return this.Id == "NAM_LISP_ULN01_ANNUITY" ? Territories.Namibia : Territories.SouthAfrica; }
    }
    #endregion refernce properties
  }
}
