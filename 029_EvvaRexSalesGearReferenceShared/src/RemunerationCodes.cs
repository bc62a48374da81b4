using System;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Reference.Shared{
  /// <summary>
  /// Fixed in-code catalogue of adviser fee and commission codes keyed by string id, built once
  /// like ProductCodes.
  /// </summary>
  public class RemunerationCodes : ReferenceObjectList<RemunerationCode, string>
  {
		#region Well Known Ids

    public const string id_UpfrontRemunerationFee = "UpfrontRemunerationFee";
    public const string id_TrailRemunerationFee_STANDARD = "TrailRemunerationFee_STANDARD";
    public const string id_TrailRemunerationFee_ELITE_Discount = "TrailRemunerationFee_ELITE_Discount";
    public const string id_TrailRemunerationFee_ELITE_Additional = "TrailRemunerationFee_ELITE_Additional";
    /// <summary>
    /// The ELITE_MATADOR pair reuses the ELITE display names but has an empty Heading, so only the
    /// id separates them from the ELITE pair.
    /// </summary>
    public const string id_TrailRemunerationFee_ELITE_MATADOR_Discount = "TrailRemunerationFee_ELITE_MATADOR_Discount";
    public const string id_TrailRemunerationFee_ELITE_MATADOR_Additional = "TrailRemunerationFee_ELITE_MATADOR_Additional";
    public const string id_TrailRemunerationFee_ALL_IN_Additional = "TrailRemunerationFee_ALL_IN_Additional";
    public const string id_DistributionFee = "DistributionFee";

    public const string id_TrailRemuneration_FCash = "TrailRemuneration_FCash";

    public const string id_AsAndWhenRemuneration = "AsAndWhenRemuneration";

    public const string id_AssetRemuneration = "AssetRemuneration";

    public const string id_UpfrontCommission = "UpfrontCommission";

    public const string id_AssetCommission = "AssetCommission";

    public const string id_FinancialPlanningFee = "FinancialPlanningFee";

    #endregion

    #region Singleton facade

    private static RemunerationCodes _default;

    private RemunerationCodes()
    {
      // Heading is set explicitly on some entries only. DistributionFee, TrailRemuneration_FCash
      // and the commission and planning-fee entries leave it at its default, which is not
      // necessarily String.Empty.
      RemunerationCode tmp;

      // Names carry en-ZA and af-ZA text. Entries given only en-ZA depend on CultureString's
      // behaviour for a missing culture when shown in Afrikaans.
      tmp = new RemunerationCode(id_UpfrontRemunerationFee) { Name = new CultureString() {{"en-ZA","Initial Adviser Fee"},{"af-ZA","Aanvanklike Adviseurgeld"}},Heading=String.Empty};
      this.InnerList.Add(tmp);

      tmp = new RemunerationCode(id_TrailRemunerationFee_STANDARD) { Name = new CultureString() {{"en-ZA","Annual Adviser Fee"},{"af-ZA","Jaarlikse Adviseurgeld"}},Heading="Standard Funds" };
      this.InnerList.Add(tmp);

      tmp = new RemunerationCode(id_TrailRemunerationFee_ELITE_Discount) { Name = new CultureString() {{"en-ZA","Annual Adviser Fee Discount"},{"af-ZA","Jaarlikse Adviseurgeld Afslag"}},Heading="Elite Funds" };
      this.InnerList.Add(tmp);

      tmp = new RemunerationCode(id_TrailRemunerationFee_ELITE_Additional) { Name = new CultureString() {{"en-ZA","Additional Annual Adviser Fee"},{"af-ZA","Addisionele Jaarlikse Adviseurgeld"}}, Heading = "Elite Funds" };
      this.InnerList.Add(tmp);

      tmp = new RemunerationCode(id_TrailRemunerationFee_ELITE_MATADOR_Discount) { Name = new CultureString() {{"en-ZA","Annual Adviser Fee Discount"},{"af-ZA","Jaarlikse Adviseurgeld Afslag"}},Heading=String.Empty };
      this.InnerList.Add(tmp);

      tmp = new RemunerationCode(id_TrailRemunerationFee_ELITE_MATADOR_Additional) { Name = new CultureString() {{"en-ZA","Additional Annual Adviser Fee"},{"af-ZA","Addisionele Jaarlikse Adviseurgeld"}},Heading=String.Empty };
      this.InnerList.Add(tmp);

      // The Heading embeds literal double quotes around All-in-fee.
      tmp = new RemunerationCode(id_TrailRemunerationFee_ALL_IN_Additional) { Name = new CultureString() {{"en-ZA","Additional Annual Adviser Fee"},{"af-ZA","Addisionele Jaarlikse Adviseurgeld"}},Heading="\"All-in-fee\" Funds"};
      this.InnerList.Add(tmp);

      tmp = new RemunerationCode(id_DistributionFee) { Name = new CultureString() {{"en-ZA","Distribution Fee"},{"af-ZA","Verspreidingsfooi"}} };
      this.InnerList.Add(tmp);

      // English name only, and the same text as TrailRemunerationFee_STANDARD; the id is the only
      // distinction.
      tmp = new RemunerationCode(id_TrailRemuneration_FCash) { Name = new CultureString() {{"en-ZA","Annual Adviser Fee"}} };
      this.InnerList.Add(tmp);

      // AsAndWhenRemuneration and AssetRemuneration share identical Name and Heading, so any
      // display grouped by label merges them.
      tmp = new RemunerationCode(id_AsAndWhenRemuneration) { Name = new CultureString() {{"en-ZA","Remuneration Scaling %"},{"af-ZA", "Vergoeding Skaalpunt %"}}, Heading = "Scaling %" };
      this.InnerList.Add(tmp);

      tmp = new RemunerationCode(id_AssetRemuneration) { Name = new CultureString() {{"en-ZA","Remuneration Scaling %"},{"af-ZA", "Vergoeding Skaalpunt %"}}, Heading = "Scaling %" };
      this.InnerList.Add(tmp);

      tmp = new RemunerationCode(id_UpfrontCommission) { Name = new CultureString() {{"en-ZA","Commission"}} };
      this.InnerList.Add(tmp);

      tmp = new RemunerationCode(id_AssetCommission) { Name = new CultureString() {{"en-ZA","Asset Commission"}} };
      this.InnerList.Add(tmp);

      tmp = new RemunerationCode(id_FinancialPlanningFee) { Name = new CultureString() {{"en-ZA","Financial Planning Fee"}} };
      this.InnerList.Add(tmp);

    }

    /// <summary>
    /// Lazily created shared instance with the same unsynchronised first access as
    /// ProductCodes.Items.
    /// </summary>
    public static RemunerationCodes Items
    {
      get
      {
        if ( _default == null )
          _default = new RemunerationCodes(); 
        return _default;
      }
    }

    #endregion

    #region typed getter properties

    public static RemunerationCode UpfrontRemunerationFee
    {
      get { return Items[id_UpfrontRemunerationFee]; }
    }
    public static RemunerationCode TrailRemunerationFee_STANDARD
    {
      get { return Items[id_TrailRemunerationFee_STANDARD]; }
    }
    public static RemunerationCode TrailRemunerationFee_ELITE_Discount
    {
      get { return Items[id_TrailRemunerationFee_ELITE_Discount]; }
    }
    public static RemunerationCode TrailRemunerationFee_ELITE_Additional
    {
      get { return Items[id_TrailRemunerationFee_ELITE_Additional]; }
    }
    public static RemunerationCode TrailRemunerationFee_ELITE_MATADOR_Discount
    {
      get { return Items[id_TrailRemunerationFee_ELITE_MATADOR_Discount]; }
    }
    public static RemunerationCode TrailRemunerationFee_ELITE_MATADOR_Additional
    {
      get { return Items[id_TrailRemunerationFee_ELITE_MATADOR_Additional]; }
    }
    public static RemunerationCode TrailRemunerationFee_ALL_IN_Additional
    {
      get { return Items[id_TrailRemunerationFee_ALL_IN_Additional]; }
    }
    public static RemunerationCode DistributionFee
    {
      get { return Items[id_DistributionFee]; }
    }
    public static RemunerationCode TrailRemuneration_FCash
    {
      get { return Items[id_TrailRemuneration_FCash]; }
    }
    public static RemunerationCode AsAndWhenRemuneration
    {
      get { return Items[id_AsAndWhenRemuneration]; }
    }
    public static RemunerationCode AssetRemuneration
    {
      get { return Items[id_AssetRemuneration]; }
    }
    public static RemunerationCode UpfrontCommission
    {
      get { return Items[id_UpfrontCommission]; }
    }
    public static RemunerationCode AssetCommission
    {
      get { return Items[id_AssetCommission]; }
    }
    public static RemunerationCode FinancialPlanningFee
    {
      get { return Items[id_FinancialPlanningFee]; }
    }

    #endregion

    #region typesafe getters

    /// <summary>
    /// Lookup by raw id string, behaving like the Items indexer for unknown or null keys.
    /// </summary>
    public static RemunerationCode GetItem( string key)
    {
      return Items[key];
    }

    #endregion
  }
}
