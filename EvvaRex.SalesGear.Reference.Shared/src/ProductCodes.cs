/*
 * Holds the fixed catalogue of product codes as one lazily built shared list. The private
 * constructor creates each ProductCode with its license, sell type and back-end code and adds it
 * to the inherited InnerList. Items builds that list on first use and hands back the same instance
 * afterwards. Each static getter and GetItem looks an entry up in Items by its string id, so the
 * ids declared at the top are the keys that tie the constructor and the getters together. Back-end
 * codes repeat across entries, so only the id identifies an entry uniquely.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Reference.Shared
{
  public class ProductCodes : ReferenceObjectList<ProductCode, string>
  {
    #region Well Known Ids

    /// <summary>
    /// Each id is used twice: as the refId passed to ProductCode in the constructor and as the key
    /// its typed getter passes to the Items indexer. Changing a value changes the stored key, so
    /// both sides rely on the same constant.
    /// </summary>
    public const string id_SA_LISP_INV02_STANDALONE = "SA_LISP_INV02_STANDALONE";
    public const string id_NAM_LISP_INV02_STANDALONE = "NAM_LISP_INV02_STANDALONE";
    public const string id_SA_LISP_RAP02_RA = "SA_LISP_RAP02_RA";
    public const string id_SA_LISP_PRP02_PRESPEN = "SA_LISP_PRP02_PRESPEN";
    public const string id_SA_LISP_PRV02_PRESPRO = "SA_LISP_PRV02_PRESPRO";
    public const string id_SA_LISP_ULA01_ANNUITY = "SA_LISP_ULA01_ANNUITY";
    public const string id_NAM_LISP_ULN01_ANNUITY = "NAM_LISP_ULN01_ANNUITY";
    public const string id_SA_LIFE_LSD_STANDALONE = "SA_LIFE_LSD_STANDALONE";
    public const string id_SA_LIFE_BLSD_STANDALONE = "SA_LIFE_BLSD_STANDALONE";
    public const string id_SA_LIFE_BLSERDB_ACCELERATOR = "SA_LIFE_BLSERDB_ACCELERATOR";
    public const string id_SA_LIFE_BLSRDB_ACCELERATOR = "SA_LIFE_BLSRDB_ACCELERATOR";
    public const string id_SA_LIFE_BLSDT_ACCELERATOR = "SA_LIFE_BLSDT_ACCELERATOR";
    public const string id_SA_LIFE_BLSEODB_ACCELERATOR = "SA_LIFE_BLSEODB_ACCELERATOR";
    public const string id_SA_LIFE_BLSODB_ACCELERATOR = "SA_LIFE_BLSODB_ACCELERATOR";
    public const string id_SA_LIFE_FCD_STANDALONE = "SA_LIFE_FCD_STANDALONE";
    public const string id_SA_LIFE_FCC_STANDALONE = "SA_LIFE_FCC_STANDALONE";
    public const string id_SA_LIFE_BIODB_STANDALONE = "SA_LIFE_BIODB_STANDALONE";
    public const string id_SA_LIFE_LIP01_STANDALONE = "SA_LIFE_LIP01_STANDALONE";
    public const string id_SA_LISP_ICA01_STANDALONE = "SA_LISP_ICA01_STANDALONE";
    public const string id_NAM_LISP_ICA01_STANDALONE = "NAM_LISP_ICA01_STANDALONE";
    public const string id_SA_LIFE_FLEXINV_TRANSFER_GCF = "SA_LIFE_FLEXINV_TRANSFER_GCF";
    public const string id_SA_LIFE_FLEXINV_TRANSFER_MAT = "SA_LIFE_FLEXINV_TRANSFER_MAT";
    public const string id_SA_LIFE_FLEXINV_TRANSFER_RA = "SA_LIFE_FLEXINV_TRANSFER_RA";
    public const string id_NAM_LIFE_SELECTINV_TRANSFER_GCF = "NAM_LIFE_SELECTINV_TRANSFER_GCF";
    public const string id_NAM_LIFE_SELECTINV_TRANSFER_MAT = "NAM_LIFE_SELECTINV_TRANSFER_MAT";
    public const string id_NAM_LIFE_SELECTINV_TRANSFER_RA = "NAM_LIFE_SELECTINV_TRANSFER_RA";
    public const string id_SA_LISP_UT_PRESPEN = "SA_LISP_UT_PRESPEN";
    public const string id_SA_LISP_UT_PRESPROV = "SA_LISP_UT_PRESPROV";
    public const string id_SA_LISP_ISP01_ANNUITY = "SA_LISP_ISP01_ANNUITY";
    public const string id_SA_LIFE_BLSESI1_ACCELERATOR = "SA_LIFE_BLSESI1_ACCELERATOR";
    /// <summary>
    /// This constant's value is not the text of its identifier. The string stored as the entry's
    /// Id, and used for lookup, is the value NAM_LISP_INV02_SPECIAL.
    /// </summary>
    public const string id_NAM_LISP_INV02_SHAUN = "NAM_LISP_INV02_SPECIAL";

    /// <summary>
    /// Two ids share the TELRIVIO stem, one under LIFE and one under LISP.
    /// </summary>
    public const string id_SA_LIFE_TELRIVIO = "SA_LIFE_TELRIVIO";
    public const string id_SA_LISP_TELRIVIO = "SA_LISP_TELRIVIO";

    /// <summary>
    /// Shares the back-end code TELRIVIO with id_SA_LIFE_TELRIVIO, so the back-end code cannot tell these
    /// two apart; use the id.
    /// </summary>
    public const string id_SA_LIFE_TELRIVIO_TRF = "SA_LIFE_TELRIVIO_TRF";

    #endregion Well Known Ids

    #region Singleton facade

    /// <summary>
    /// Null until Items is first read. From then on it holds the one list that all static getters
    /// read.
    /// </summary>
    private static ProductCodes _default;

    /// <summary>
    /// Ids are unique in this list, but BackEndCode is not. INV02, ICA01, FLEXINV, NSELECTINV and
    /// TELRIVIO each appear on more than one entry, so matching by back-end code can return several
    /// products.
    /// </summary>
    private ProductCodes()
    {
      var tmp = default(ProductCode);

      // INV02 is also the back-end code of the NAM_LISP_INV02_STANDALONE entry, with the same
      // License and SellType. The two differ only by Id, and Territory is SouthAfrica for both,
      // because ProductCode maps only NAM_LISP_ULN01_ANNUITY to Namibia.
      tmp = new ProductCode(id_SA_LISP_INV02_STANDALONE) { License = LicenseType.LISP, SellType = SellType.STANDALONE, BackEndCode = "INV02" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_NAM_LISP_INV02_STANDALONE) { License = LicenseType.LISP, SellType = SellType.STANDALONE, BackEndCode = "INV02" };
      this.InnerList.Add(tmp);

      // This is the only LISP entry with SellType RA. The other RA entries are the LIFE transfer
      // products FLEXINV and NSELECTINV.
      tmp = new ProductCode(id_SA_LISP_RAP02_RA) { License = LicenseType.LISP, SellType = SellType.RA, BackEndCode = "RAP02" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_SA_LISP_PRP02_PRESPEN) { License = LicenseType.LISP, SellType = SellType.PRESPEN, BackEndCode = "PRP02" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_SA_LISP_PRV02_PRESPRO) { License = LicenseType.LISP, SellType = SellType.PRESPRO, BackEndCode = "PRV02" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_SA_LISP_ULA01_ANNUITY) { License = LicenseType.LISP, SellType = SellType.ANNUITY, BackEndCode = "ULA01" };
      this.InnerList.Add(tmp);

      // This is the one id for which ProductCode's IProductCode.Territory returns Namibia.
      tmp = new ProductCode(id_NAM_LISP_ULN01_ANNUITY) { License = LicenseType.LISP, SellType = SellType.ANNUITY, BackEndCode = "ULN01" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_SA_LIFE_LSD_STANDALONE) { License = LicenseType.LIFE, SellType = SellType.STANDALONE, BackEndCode = "LSD" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_SA_LIFE_BLSD_STANDALONE) { License = LicenseType.LIFE, SellType = SellType.STANDALONE, BackEndCode = "BLSD" };
      this.InnerList.Add(tmp);

      // These accelerator entries, and BLSESI1 further down, all use License LIFE and SellType
      // ACCELERATOR. Each has its own back-end code.
      tmp = new ProductCode(id_SA_LIFE_BLSERDB_ACCELERATOR) { License = LicenseType.LIFE, SellType = SellType.ACCELERATOR, BackEndCode = "BLSERDB" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_SA_LIFE_BLSRDB_ACCELERATOR) { License = LicenseType.LIFE, SellType = SellType.ACCELERATOR, BackEndCode = "BLSRDB" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_SA_LIFE_BLSDT_ACCELERATOR) { License = LicenseType.LIFE, SellType = SellType.ACCELERATOR, BackEndCode = "BLSDT" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_SA_LIFE_BLSEODB_ACCELERATOR) { License = LicenseType.LIFE, SellType = SellType.ACCELERATOR, BackEndCode = "BLSEODB" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_SA_LIFE_BLSODB_ACCELERATOR) { License = LicenseType.LIFE, SellType = SellType.ACCELERATOR, BackEndCode = "BLSODB" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_SA_LIFE_FCD_STANDALONE) { License = LicenseType.LIFE, SellType = SellType.STANDALONE, BackEndCode = "FCD" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_SA_LIFE_FCC_STANDALONE) { License = LicenseType.LIFE, SellType = SellType.STANDALONE, BackEndCode = "FCC" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_SA_LIFE_BIODB_STANDALONE) { License = LicenseType.LIFE, SellType = SellType.STANDALONE, BackEndCode = "BIODB" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_SA_LIFE_LIP01_STANDALONE) { License = LicenseType.LIFE, SellType = SellType.STANDALONE, BackEndCode = "LIP01" };
      this.InnerList.Add(tmp);

      // ICA01 is shared with the NAM_LISP_ICA01_STANDALONE entry, and License and SellType match
      // too.
      tmp = new ProductCode(id_SA_LISP_ICA01_STANDALONE) { License = LicenseType.LISP, SellType = SellType.STANDALONE, BackEndCode = "ICA01" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_NAM_LISP_ICA01_STANDALONE) { License = LicenseType.LISP, SellType = SellType.STANDALONE, BackEndCode = "ICA01" };
      this.InnerList.Add(tmp);

      // The three FLEXINV entries share License LIFE and the back-end code. GCF and MAT are both
      // STANDALONE, so only the id separates them, while the RA variant also differs by SellType.
      tmp = new ProductCode(id_SA_LIFE_FLEXINV_TRANSFER_GCF) { License = LicenseType.LIFE, SellType = SellType.STANDALONE, BackEndCode = "FLEXINV" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_SA_LIFE_FLEXINV_TRANSFER_MAT) { License = LicenseType.LIFE, SellType = SellType.STANDALONE, BackEndCode = "FLEXINV" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_SA_LIFE_FLEXINV_TRANSFER_RA) { License = LicenseType.LIFE, SellType = SellType.RA, BackEndCode = "FLEXINV" };
      this.InnerList.Add(tmp);

      // NSELECTINV follows the same pattern: GCF and MAT are identical except for Id, and RA uses
      // SellType.RA.
      tmp = new ProductCode(id_NAM_LIFE_SELECTINV_TRANSFER_GCF) { License = LicenseType.LIFE, SellType = SellType.STANDALONE, BackEndCode = "NSELECTINV" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_NAM_LIFE_SELECTINV_TRANSFER_MAT) { License = LicenseType.LIFE, SellType = SellType.STANDALONE, BackEndCode = "NSELECTINV" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_NAM_LIFE_SELECTINV_TRANSFER_RA) { License = LicenseType.LIFE, SellType = SellType.RA, BackEndCode = "NSELECTINV" };
      this.InnerList.Add(tmp);

      // These use the same SellType values as the PRP02 and PRV02 entries but carry their own
      // back-end codes.
      tmp = new ProductCode(id_SA_LISP_UT_PRESPEN) { License = LicenseType.LISP, SellType = SellType.PRESPEN, BackEndCode = "UT_PRESPEN" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_SA_LISP_UT_PRESPROV) { License = LicenseType.LISP, SellType = SellType.PRESPRO, BackEndCode = "UT_PRESPROV" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_SA_LISP_ISP01_ANNUITY) { License = LicenseType.LISP, SellType = SellType.ANNUITY, BackEndCode = "ISP01" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_SA_LIFE_BLSESI1_ACCELERATOR) { License = LicenseType.LIFE, SellType = SellType.ACCELERATOR, BackEndCode = "BLSESI1" };
      this.InnerList.Add(tmp);

      // Although its id contains INV02, this entry's back-end code is SM02, so matching on
      // BackEndCode will not group it with the INV02 products.
      tmp = new ProductCode(id_NAM_LISP_INV02_SHAUN) { License = LicenseType.LISP, SellType = SellType.STANDALONE, BackEndCode = "SM02" };
      this.InnerList.Add(tmp);

      tmp = new ProductCode(id_SA_LIFE_TELRIVIO) { License = LicenseType.LIFE, SellType = SellType.STANDALONE, BackEndCode = "TELRIVIO" };
      this.InnerList.Add(tmp);

      // The trailing underscore keeps this back-end code distinct from the LIFE entry's TELRIVIO.
      tmp = new ProductCode(id_SA_LISP_TELRIVIO) { License = LicenseType.LISP, SellType = SellType.STANDALONE, BackEndCode = "TELRIVIO_" };
      this.InnerList.Add(tmp);

      // License, SellType and BackEndCode all equal those of the SA_LIFE_TELRIVIO entry, so the Id
      // string is the only property that separates them.
      tmp = new ProductCode(id_SA_LIFE_TELRIVIO_TRF) { License = LicenseType.LIFE, SellType = SellType.STANDALONE, BackEndCode = "TELRIVIO" };
      this.InnerList.Add(tmp);
    }

    /// <summary>
    /// Creates the list on the first read and caches it in _default. Every later read returns that
    /// same instance, so the constructor's entries are built once.
    /// </summary>
    public static ProductCodes Items
    {
      get
      {
        if (_default == null)
          _default = new ProductCodes();
        return _default;
      }
    }

    #endregion Singleton facade

    #region typed getter properties

    /// <summary>
    /// Each typed getter indexes Items on every call rather than keeping the entry in a field, so
    /// the first call to any of them also triggers construction of the list.
    /// </summary>
    public static ProductCode SA_LISP_INV02_STANDALONE
    {
      get { return Items[id_SA_LISP_INV02_STANDALONE]; }
    }
    public static ProductCode NAM_LISP_INV02_STANDALONE
    {
      get { return Items[id_NAM_LISP_INV02_STANDALONE]; }
    }
    public static ProductCode SA_LISP_RAP02_RA
    {
      get { return Items[id_SA_LISP_RAP02_RA]; }
    }
    public static ProductCode SA_LISP_PRP02_PRESPEN
    {
      get { return Items[id_SA_LISP_PRP02_PRESPEN]; }
    }
    public static ProductCode SA_LISP_PRV02_PRESPRO
    {
      get { return Items[id_SA_LISP_PRV02_PRESPRO]; }
    }
    public static ProductCode SA_LISP_ULA01_ANNUITY
    {
      get { return Items[id_SA_LISP_ULA01_ANNUITY]; }
    }
    public static ProductCode NAM_LISP_ULN01_ANNUITY
    {
      get { return Items[id_NAM_LISP_ULN01_ANNUITY]; }
    }
    public static ProductCode SA_LIFE_LSD_STANDALONE
    {
      get { return Items[id_SA_LIFE_LSD_STANDALONE]; }
    }
    public static ProductCode SA_LIFE_BLSD_STANDALONE
    {
      get { return Items[id_SA_LIFE_BLSD_STANDALONE]; }
    }
    public static ProductCode SA_LIFE_BLSERDB_ACCELERATOR
    {
      get { return Items[id_SA_LIFE_BLSERDB_ACCELERATOR]; }
    }
    public static ProductCode SA_LIFE_BLSRDB_ACCELERATOR
    {
      get { return Items[id_SA_LIFE_BLSRDB_ACCELERATOR]; }
    }
    public static ProductCode SA_LIFE_BLSDT_ACCELERATOR
    {
      get { return Items[id_SA_LIFE_BLSDT_ACCELERATOR]; }
    }
    public static ProductCode SA_LIFE_BLSEODB_ACCELERATOR
    {
      get { return Items[id_SA_LIFE_BLSEODB_ACCELERATOR]; }
    }
    public static ProductCode SA_LIFE_BLSODB_ACCELERATOR
    {
      get { return Items[id_SA_LIFE_BLSODB_ACCELERATOR]; }
    }
    public static ProductCode SA_LIFE_FCD_STANDALONE
    {
      get { return Items[id_SA_LIFE_FCD_STANDALONE]; }
    }
    public static ProductCode SA_LIFE_FCC_STANDALONE
    {
      get { return Items[id_SA_LIFE_FCC_STANDALONE]; }
    }
    public static ProductCode SA_LIFE_BIODB_STANDALONE
    {
      get { return Items[id_SA_LIFE_BIODB_STANDALONE]; }
    }
    public static ProductCode SA_LIFE_LIP01_STANDALONE
    {
      get { return Items[id_SA_LIFE_LIP01_STANDALONE]; }
    }
    public static ProductCode SA_LISP_ICA01_STANDALONE
    {
      get { return Items[id_SA_LISP_ICA01_STANDALONE]; }
    }
    public static ProductCode NAM_LISP_ICA01_STANDALONE
    {
      get { return Items[id_NAM_LISP_ICA01_STANDALONE]; }
    }

    public static ProductCode SA_LIFE_FLEXINV_TRANSFER_GCF
    {
      get { return Items[id_SA_LIFE_FLEXINV_TRANSFER_GCF]; }
    }
    public static ProductCode SA_LIFE_FLEXINV_TRANSFER_MAT
    {
      get { return Items[id_SA_LIFE_FLEXINV_TRANSFER_MAT]; }
    }
    public static ProductCode SA_LIFE_FLEXINV_TRANSFER_RA
    {
      get { return Items[id_SA_LIFE_FLEXINV_TRANSFER_RA]; }
    }
    public static ProductCode NAM_LIFE_SELECTINV_TRANSFER_GCF
    {
      get { return Items[id_NAM_LIFE_SELECTINV_TRANSFER_GCF]; }
    }
    public static ProductCode NAM_LIFE_SELECTINV_TRANSFER_MAT
    {
      get { return Items[id_NAM_LIFE_SELECTINV_TRANSFER_MAT]; }
    }
    public static ProductCode NAM_LIFE_SELECTINV_TRANSFER_RA
    {
      get { return Items[id_NAM_LIFE_SELECTINV_TRANSFER_RA]; }
    }

    public static ProductCode SA_LISP_UT_PRESPEN
    {
      get { return Items[id_SA_LISP_UT_PRESPEN]; }
    }
    public static ProductCode SA_LISP_UT_PRESPROV
    {
      get { return Items[id_SA_LISP_UT_PRESPROV]; }
    }
    public static ProductCode SA_LISP_ISP01_ANNUITY
    {
      get { return Items[id_SA_LISP_ISP01_ANNUITY]; }
    }

    public static ProductCode SA_LIFE_BLSESI1_ACCELERATOR
    {
      get { return Items[id_SA_LIFE_BLSESI1_ACCELERATOR]; }
    }


    /// <summary>
    /// Looks up the key NAM_LISP_INV02_SPECIAL, which is the constant's value, not the getter's
    /// name.
    /// </summary>
    public static ProductCode NAM_LISP_INV02_SHAUN
    {
      get{ return Items[id_NAM_LISP_INV02_SHAUN]; }
    }

    public static ProductCode SA_LIFE_TELRIVIO
    {
      get { return Items[id_SA_LIFE_TELRIVIO]; }
    }

    public static ProductCode SA_LISP_TELRIVIO
    {
      get { return Items[id_SA_LISP_TELRIVIO]; }
    }

    public static ProductCode SA_LIFE_TELRIVIO_TRF
    {
      get { return Items[id_SA_LIFE_TELRIVIO_TRF]; }
    }
    #endregion typed getter properties

    #region typesafe getters

    /// <summary>
    /// Takes any string id, typically one of the id_ constants, and passes it straight to the
    /// inherited indexer. What happens for an unknown or null key is decided there.
    /// </summary>
    public static ProductCode GetItem(string key)
    {
      return Items[key];
    }

    #endregion typesafe getters
  }
}
