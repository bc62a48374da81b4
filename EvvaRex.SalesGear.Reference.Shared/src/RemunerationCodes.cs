/*
 * Builds the fixed list of remuneration codes, each with a heading and localised names, as one
 * lazily created shared instance. The private constructor creates each RemunerationCode, sets its
 * name through set_Name once per culture key, and adds it to the inherited InnerList. Items
 * creates the list on first use and reuses it. The static getters and GetItem all read entries
 * from Items by string id.
 */
using System;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Reference.Shared{
  public class RemunerationCodes : ReferenceObjectList<RemunerationCode, string>
  {
		#region Well Known Ids

    /// <summary>
    /// Each id is both the refId given to RemunerationCode in the constructor and the key its typed
    /// getter looks up, so the value must match on both sides.
    /// </summary>
    public const string id_UpfrontRemunerationFee = "UpfrontRemunerationFee";
    public const string id_TrailRemunerationFee_STANDARD = "TrailRemunerationFee_STANDARD";
    public const string id_TrailRemunerationFee_ELITE_Discount = "TrailRemunerationFee_ELITE_Discount";
    public const string id_TrailRemunerationFee_ELITE_Additional = "TrailRemunerationFee_ELITE_Additional";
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

    /// <summary>
    /// Null until Items is first read. After that it holds the single list every getter uses.
    /// </summary>
    private static RemunerationCodes _default;

    /// <summary>
    /// For each entry the heading goes in the object initializer, while names are added afterwards
    /// through set_Name calls keyed by culture, because set_Name is a method rather than a settable
    /// property.
    /// </summary>
    private RemunerationCodes()
    {
      RemunerationCode tmp;

      // Names carry the default (en-ZA) and af-ZA text. Entries given only the default show it in
      // Afrikaans too.
      tmp = new RemunerationCode(id_UpfrontRemunerationFee) { Heading=String.Empty }; tmp.set_Name("", "Initial Adviser Fee"); tmp.set_Name("af-ZA", "Aanvanklike Adviseurgeld");
      this.InnerList.Add(tmp);

      tmp = new RemunerationCode(id_TrailRemunerationFee_STANDARD) { Heading="Standard Funds" }; tmp.set_Name("", "Annual Adviser Fee"); tmp.set_Name("af-ZA", "Jaarlikse Adviseurgeld");
      this.InnerList.Add(tmp);

      // Its names match those of TrailRemunerationFee_ELITE_MATADOR_Discount. Only the Heading
      // differs (Elite Funds here, empty there), so the id is what distinguishes them.
      tmp = new RemunerationCode(id_TrailRemunerationFee_ELITE_Discount) { Heading="Elite Funds" }; tmp.set_Name("", "Annual Adviser Fee Discount"); tmp.set_Name("af-ZA", "Jaarlikse Adviseurgeld Afslag");
      this.InnerList.Add(tmp);

      tmp = new RemunerationCode(id_TrailRemunerationFee_ELITE_Additional) { Heading = "Elite Funds" }; tmp.set_Name("", "Additional Annual Adviser Fee"); tmp.set_Name("af-ZA", "Addisionele Jaarlikse Adviseurgeld");
      this.InnerList.Add(tmp);

      tmp = new RemunerationCode(id_TrailRemunerationFee_ELITE_MATADOR_Discount) { Heading=String.Empty }; tmp.set_Name("", "Annual Adviser Fee Discount"); tmp.set_Name("af-ZA", "Jaarlikse Adviseurgeld Afslag");
      this.InnerList.Add(tmp);

      tmp = new RemunerationCode(id_TrailRemunerationFee_ELITE_MATADOR_Additional) { Heading=String.Empty }; tmp.set_Name("", "Additional Annual Adviser Fee"); tmp.set_Name("af-ZA", "Addisionele Jaarlikse Adviseurgeld");
      this.InnerList.Add(tmp);

      // The escaped quotes make the heading read "All-in-fee" Funds, with the quotation marks
      // included.
      tmp = new RemunerationCode(id_TrailRemunerationFee_ALL_IN_Additional) { Heading="\"All-in-fee\" Funds" }; tmp.set_Name("", "Additional Annual Adviser Fee"); tmp.set_Name("af-ZA", "Addisionele Jaarlikse Adviseurgeld");
      this.InnerList.Add(tmp);

      // There is no initializer here, so Heading keeps whatever value RemunerationCode starts
      // with, unlike the entries above that set String.Empty explicitly. The same applies to each
      // later entry without a heading.
      tmp = new RemunerationCode(id_DistributionFee); tmp.set_Name("", "Distribution Fee"); tmp.set_Name("af-ZA", "Verspreidingsfooi");
      this.InnerList.Add(tmp);

      // Shares the English name Annual Adviser Fee with TrailRemunerationFee_STANDARD, but sets no
      // heading.
      tmp = new RemunerationCode(id_TrailRemuneration_FCash); tmp.set_Name("", "Annual Adviser Fee");
      this.InnerList.Add(tmp);

      // AsAndWhenRemuneration and AssetRemuneration get identical heading and names in both
      // cultures, so their display text alone cannot tell them apart.
      tmp = new RemunerationCode(id_AsAndWhenRemuneration) { Heading = "Scaling %" }; tmp.set_Name("", "Remuneration Scaling %"); tmp.set_Name("af-ZA", "Vergoeding Skaalpunt %");
      this.InnerList.Add(tmp);

      tmp = new RemunerationCode(id_AssetRemuneration) { Heading = "Scaling %" }; tmp.set_Name("", "Remuneration Scaling %"); tmp.set_Name("af-ZA", "Vergoeding Skaalpunt %");
      this.InnerList.Add(tmp);

      // The last three entries set only the default-culture name and no heading.
      tmp = new RemunerationCode(id_UpfrontCommission); tmp.set_Name("", "Commission");
      this.InnerList.Add(tmp);

      tmp = new RemunerationCode(id_AssetCommission); tmp.set_Name("", "Asset Commission");
      this.InnerList.Add(tmp);

      tmp = new RemunerationCode(id_FinancialPlanningFee); tmp.set_Name("", "Financial Planning Fee");
      this.InnerList.Add(tmp);

    }

    /// <summary>
    /// Creates the list on the first read, stores it in _default, and returns that same instance on
    /// every later read.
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

    /// <summary>
    /// Each getter indexes Items anew on every call, and the first such call builds the list.
    /// </summary>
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
    /// Passes the key unchanged to the inherited indexer. The result for an id not added in the
    /// constructor depends on that indexer.
    /// </summary>
    public static RemunerationCode GetItem( string key)
    {
      return Items[key];
    }

    #endregion
  }
}
