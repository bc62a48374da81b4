/*
 * Builds a fixed, in-memory catalogue of sales regions and exposes it through a lazily created
 * shared instance. The private constructor creates each Region in a set order, giving it a string
 * id, a display name, a channel and a territory, and appends it to the inherited InnerList.
 * Callers reach the catalogue through Items, which builds it on the first read that finds no
 * stored instance and returns the stored one after that. GetItem looks a region up by id on that
 * shared instance. Because the constructor reads members of Channels and Territories, those must
 * be usable whenever Items is first read.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.Intermediary.Info
{
    /// <summary>
    /// Derives from ReferenceObjectList keyed by string, so the id given to each Region constructor
    /// is the key that Items[key] and GetItem use. Every id created below is distinct, while
    /// display names repeat across groups, so the id is the value to store and compare.
    /// </summary>
    public class Regions : ReferenceObjectList<Region, string>
    {

        #region Id Constants
        /// <summary>
        /// Ids for the six PFA regions and the six PFDirect regions. Both sets use the same letter
        /// suffixes, and the constructor pairs each suffix with the same place name in both
        /// channels; for example, id_PFA_A and id_PFDirect_A both name Kwazulu Natal (A).
        /// </summary>
        public const string id_PFA_A = "PFA_A";
        public const string id_PFA_J = "PFA_J";
        public const string id_PFA_G = "PFA_G";
        public const string id_PFA_L = "PFA_L";
        public const string id_PFA_E = "PFA_E";
        public const string id_PFA_C = "PFA_C";
        public const string id_PFDirect_A = "PFDirect_A";
        public const string id_PFDirect_J = "PFDirect_J";
        public const string id_PFDirect_G = "PFDirect_G";
        public const string id_PFDirect_L = "PFDirect_L";
        public const string id_PFDirect_E = "PFDirect_E";
        public const string id_PFDirect_C = "PFDirect_C";


        /// <summary>
        /// Ids for the ten BD regions. Each suffix matches the letter or digit shown in brackets in
        /// that region's Name; for example, BD_6 becomes "Inland (6)".
        /// </summary>
        public const string id_BD_2 = "BD_2";
        public const string id_BD_6 = "BD_6";
        public const string id_BD_7 = "BD_7";
        public const string id_BD_8 = "BD_8";
        public const string id_BD_9 = "BD_9";
        public const string id_BD_R = "BD_R";
        public const string id_BD_W = "BD_W";
        public const string id_BD_X = "BD_X";
        public const string id_BD_Y = "BD_Y";
        public const string id_BD_Z = "BD_Z";

        /// <summary>
        /// PWM ids are plain ordinals, and the constructor maps 1 to 4 onto four city names.
        /// </summary>
        public const string id_PWM_1 = "PWM_1";
        public const string id_PWM_2 = "PWM_2";
        public const string id_PWM_3 = "PWM_3";
        public const string id_PWM_4 = "PWM_4";

        /// <summary>
        /// AFD ids mix digits and letter suffixes, and there is no AFD_2 constant. The ids do not
        /// follow the two-letter codes that start each Name; for example, id_AFD_3 gets a Name
        /// beginning "MC" and id_AFD_7 one beginning "MK".
        /// </summary>
        public const string id_AFD_1 = "AFD_1";
        public const string id_AFD_3 = "AFD_3";
        public const string id_AFD_4 = "AFD_4";
        public const string id_AFD_5 = "AFD_5";
        public const string id_AFD_6 = "AFD_6";
        public const string id_AFD_MH = "AFD_MH";
        public const string id_AFD_MJ = "AFD_MJ";
        public const string id_AFD_7 = "AFD_7";
        public const string id_AFD_8 = "AFD_8";
        public const string id_AFD_9 = "AFD_9";


        /// <summary>
        /// The constructor splits GS ids 1 to 20 into two channels of ten: 1 to 10 go to OMGSBD and
        /// 11 to 20 go to OMGSADV. Both halves use the same ten place names in the same order, so
        /// GS_1 and GS_11 both read Western Cape. The constructor also creates GS_21 to GS_30 from
        /// string literals that have no constant here, so code needing those ids must write the
        /// literal strings.
        /// </summary>
        public const string id_GS_1 = "GS_1";
        public const string id_GS_2 = "GS_2";
        public const string id_GS_3 = "GS_3";
        public const string id_GS_4 = "GS_4";
        public const string id_GS_5 = "GS_5";
        public const string id_GS_6 = "GS_6";
        public const string id_GS_7 = "GS_7";
        public const string id_GS_8 = "GS_8";
        public const string id_GS_9 = "GS_9";
        public const string id_GS_10 = "GS_10";
        public const string id_GS_11 = "GS_11";
        public const string id_GS_12 = "GS_12";
        public const string id_GS_13 = "GS_13";
        public const string id_GS_14 = "GS_14";
        public const string id_GS_15 = "GS_15";
        public const string id_GS_16 = "GS_16";
        public const string id_GS_17 = "GS_17";
        public const string id_GS_18 = "GS_18";
        public const string id_GS_19 = "GS_19";
        public const string id_GS_20 = "GS_20";

        /// <summary>
        /// Ids for the regions placed in the Namibia territory: four under PFA and one under BD.
        /// </summary>
        public const string id_PFA_NAM_A = "PFA_NAM_A";
        public const string id_PFA_NAM_B = "PFA_NAM_B";
        public const string id_PFA_NAM_C = "PFA_NAM_C";
        public const string id_PFA_NAM_D = "PFA_NAM_D";
        public const string id_BD_NAM = "BD_NAM";

        /// <summary>
        /// Catch-all id, which the constructor also uses unchanged as that region's display name.
        /// </summary>
        public const string id_Other = "Other";
        #endregion

        /// <summary>
        /// Holds the shared instance. It is null until Items is first read, and nothing in this
        /// class sets it back to null.
        /// </summary>
        static Regions _default = null;
        /// <summary>
        /// Private, so callers get instances through Items. Entries are appended to InnerList in
        /// the order written, which gives 6 PFA + 10 BD + 4 PWM + 10 AFD + 10 OMGSBD + 10 OMGSADV +
        /// 5 Namibia + 10 OMGSBR + 6 PFDirect + 1 Other = 72 entries. Adding a region means adding
        /// a block here, and normally a constant above, with an id no other entry uses, because
        /// lookups go by id.
        /// </summary>
        private Regions()
        {

            #region PFA
            // One local variable is reused for every entry. Each block assigns a fresh Region
            // before setting its fields, so entries already added are not changed by later
            // assignments to region1.
            Region region1 = new Region(id_PFA_A);
            region1.Name = "PFA Kwazulu Natal (A)";
            region1.Channel = Channels.PFA;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_PFA_J);
            region1.Name = "PFA Northern Region (J)";
            region1.Channel = Channels.PFA;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_PFA_G);
            region1.Name = "PFA Johannesburg (G)";
            region1.Channel = Channels.PFA;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_PFA_L);
            region1.Name = "PFA Central Region (L)";
            region1.Channel = Channels.PFA;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_PFA_E);
            region1.Name = "PFA Western Cape (E)";
            region1.Channel = Channels.PFA;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_PFA_C);
            region1.Name = "PFA Eastern Cape (C)";
            region1.Channel = Channels.PFA;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);
            #endregion


            #region BD
            // All ten BD entries in this block carry the SouthAfrica territory. The only BD entry
            // under Namibia is BD_NAM in the Namibia block below.
            region1 = new Region(id_BD_2);
            region1.Name = "MH Non-Ringfenced (2)";
            region1.Channel = Channels.BD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_BD_6);
            region1.Name = "Inland (6)";
            region1.Channel = Channels.BD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_BD_7);
            region1.Name = "SIU Region (7)";
            region1.Channel = Channels.BD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_BD_8);
            region1.Name = "General (8)";
            region1.Channel = Channels.BD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_BD_9);
            region1.Name = "Bank Segment (9)";
            region1.Channel = Channels.BD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_BD_R);
            region1.Name = "Namibia (R)";
            region1.Channel = Channels.BD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_BD_W);
            region1.Name = "Johannesburg (W)";
            region1.Channel = Channels.BD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_BD_X);
            region1.Name = "Pretoria (X)";
            region1.Channel = Channels.BD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_BD_Y);
            region1.Name = "Western Cape (Y)";
            region1.Channel = Channels.BD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_BD_Z);
            region1.Name = "KZN (Z)";
            region1.Channel = Channels.BD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);
            #endregion


            #region PWM
            // PWM entries: ids 1 to 4 in order, each with a city name and the SouthAfrica
            // territory.
            region1 = new Region(id_PWM_1);
            region1.Name = "PWM Cape Town";
            region1.Channel = Channels.PWM;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_PWM_2);
            region1.Name = "PWM Pretoria";
            region1.Channel = Channels.PWM;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_PWM_3);
            region1.Name = "PWM Johannesburg";
            region1.Channel = Channels.PWM;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_PWM_4);
            region1.Name = "PWM Durban";
            region1.Channel = Channels.PWM;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);
            #endregion


            #region AFD
            // AFD entries. The ids follow the order written rather than the letter codes inside
            // the Names, so code should find these regions by id, not by parsing the Name.
            region1 = new Region(id_AFD_1);
            region1.Name = "MA - T Fielding";
            region1.Channel = Channels.AFD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_AFD_3);
            region1.Name = "MC - Karel Venter";
            region1.Channel = Channels.AFD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_AFD_4);
            region1.Name = "MD - D Harper";
            region1.Channel = Channels.AFD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_AFD_5);
            region1.Name = "ME - S Morton";
            region1.Channel = Channels.AFD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_AFD_6);
            region1.Name = "MG - T Fielding 2";
            region1.Channel = Channels.AFD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_AFD_MH);
            region1.Name = "MH - D Harper 2";
            region1.Channel = Channels.AFD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_AFD_MJ);
            region1.Name = "MJ - K Venter 2";
            region1.Channel = Channels.AFD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_AFD_7);
            region1.Name = "MK - T Fielding 3";
            region1.Channel = Channels.AFD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_AFD_8);
            region1.Name = "MM - BD Franchise Channel";
            region1.Channel = Channels.AFD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_AFD_9);
            region1.Name = "ML - S Morton 3";
            region1.Channel = Channels.AFD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);
            #endregion


            #region "Specialist Business"
            // First GS block: GS_1 to GS_10 under OMGSBD. The same ten Names reappear under
            // OMGSADV and OMGSBR, so a Name alone cannot identify a region; the id or the Channel
            // tells them apart.
            region1 = new Region(id_GS_1);
            region1.Name = "Western Cape";
            region1.Channel = Channels.OMGSBD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_GS_2);
            region1.Name = "North West";
            region1.Channel = Channels.OMGSBD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_GS_3);
            region1.Name = "Mpumulanga";
            region1.Channel = Channels.OMGSBD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_GS_4);
            region1.Name = "Limpopo";
            region1.Channel = Channels.OMGSBD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_GS_5);
            region1.Name = "Greater Gauteng";
            region1.Channel = Channels.OMGSBD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_GS_6);
            region1.Name = "Gauteng Central";
            region1.Channel = Channels.OMGSBD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_GS_7);
            region1.Name = "Kwazulu Natal";
            region1.Channel = Channels.OMGSBD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_GS_8);
            region1.Name = "Northern Cape";
            region1.Channel = Channels.OMGSBD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_GS_9);
            region1.Name = "Freestate";
            region1.Channel = Channels.OMGSBD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_GS_10);
            region1.Name = "Eastern Cape";
            region1.Channel = Channels.OMGSBD;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);
            #endregion

            #region "Specialist Advisors"
            // Second GS block: GS_11 to GS_20 under OMGSADV. Each id is the OMGSBD id with the
            // same Name plus 10; for example, GS_4 and GS_14 are both Limpopo.
            region1 = new Region(id_GS_11);
            region1.Name = "Western Cape";
            region1.Channel = Channels.OMGSADV;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_GS_12);
            region1.Name = "North West";
            region1.Channel = Channels.OMGSADV;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_GS_13);
            region1.Name = "Mpumulanga";
            region1.Channel = Channels.OMGSADV;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_GS_14);
            region1.Name = "Limpopo";
            region1.Channel = Channels.OMGSADV;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_GS_15);
            region1.Name = "Greater Gauteng";
            region1.Channel = Channels.OMGSADV;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_GS_16);
            region1.Name = "Gauteng Central";
            region1.Channel = Channels.OMGSADV;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_GS_17);
            region1.Name = "Kwazulu Natal";
            region1.Channel = Channels.OMGSADV;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_GS_18);
            region1.Name = "Northern Cape";
            region1.Channel = Channels.OMGSADV;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_GS_19);
            region1.Name = "Freestate";
            region1.Channel = Channels.OMGSADV;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_GS_20);
            region1.Name = "Eastern Cape";
            region1.Channel = Channels.OMGSADV;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1); ;
            #endregion

            #region NAM
            // The only block that uses the Namibia territory. It holds both PFA and BD entries, so
            // filtering by Channel alone returns Namibian and South African regions together, and
            // filtering by Territory alone mixes the two channels.
            region1 = new Region(id_PFA_NAM_A);
            region1.Name = "Coastal & Inland Region";
            region1.Channel = Channels.PFA;
            region1.Territory = Territories.Namibia;
            this.InnerList.Add(region1);

            region1 = new Region(id_PFA_NAM_B);
            region1.Name = "Far North Region";
            region1.Channel = Channels.PFA;
            region1.Territory = Territories.Namibia;
            this.InnerList.Add(region1);

            region1 = new Region(id_PFA_NAM_C);
            region1.Name = "North East Region";
            region1.Channel = Channels.PFA;
            region1.Territory = Territories.Namibia;
            this.InnerList.Add(region1);

            region1 = new Region(id_PFA_NAM_D);
            region1.Name = "Central Region";
            region1.Channel = Channels.PFA;
            region1.Territory = Territories.Namibia;
            this.InnerList.Add(region1);

            region1 = new Region(id_BD_NAM);
            region1.Name = "BD Namibia Region";
            region1.Channel = Channels.BD;
            region1.Territory = Territories.Namibia;
            this.InnerList.Add(region1);
            #endregion


            #region "Specialist BR Business"
            // Third GS block: GS_21 to GS_30 under OMGSBR, created from literal ids. Each id is
            // the OMGSBD id with the same Name plus 20; for example, GS_27 and GS_7 are both
            // Kwazulu Natal.
            region1 = new Region("GS_21");
            region1.Name = "Western Cape";
            region1.Channel = Channels.OMGSBR;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region("GS_22");
            region1.Name = "North West";
            region1.Channel = Channels.OMGSBR;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region("GS_23");
            region1.Name = "Mpumulanga";
            region1.Channel = Channels.OMGSBR;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region("GS_24");
            region1.Name = "Limpopo";
            region1.Channel = Channels.OMGSBR;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region("GS_25");
            region1.Name = "Greater Gauteng";
            region1.Channel = Channels.OMGSBR;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region("GS_26");
            region1.Name = "Gauteng Central";
            region1.Channel = Channels.OMGSBR;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region("GS_27");
            region1.Name = "Kwazulu Natal";
            region1.Channel = Channels.OMGSBR;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region("GS_28");
            region1.Name = "Northern Cape";
            region1.Channel = Channels.OMGSBR;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region("GS_29");
            region1.Name = "Freestate";
            region1.Channel = Channels.OMGSBR;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region("GS_30");
            region1.Name = "Eastern Cape";
            region1.Channel = Channels.OMGSBR;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);
            #endregion


            #region PFDirect
            // PFDirect entries mirror the PFA block: the same suffixes and place names in the same
            // order. They differ only in the id prefix, the Name prefix and the channel, so a
            // change to one block's place names usually needs the matching change in the other.
            region1 = new Region(id_PFDirect_A);
            region1.Name = "PFDirect Kwazulu Natal (A)";
            region1.Channel = Channels.PFDirect;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_PFDirect_J);
            region1.Name = "PFDirect Northern Region (J)";
            region1.Channel = Channels.PFDirect;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_PFDirect_G);
            region1.Name = "PFDirect Johannesburg (G)";
            region1.Channel = Channels.PFDirect;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_PFDirect_L);
            region1.Name = "PFDirect Central Region (L)";
            region1.Channel = Channels.PFDirect;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_PFDirect_E);
            region1.Name = "PFDirect Western Cape (E)";
            region1.Channel = Channels.PFDirect;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);

            region1 = new Region(id_PFDirect_C);
            region1.Name = "PFDirect Eastern Cape (C)";
            region1.Channel = Channels.PFDirect;
            region1.Territory = Territories.SouthAfrica;
            this.InnerList.Add(region1);
            #endregion

            // Last entry, added after every channel block. Channel and Territory are never
            // assigned, so they keep their default values. Code that reads either property from a
            // region, or groups regions by them, has to handle this entry.
            region1 = new Region(id_Other);
            region1.Name = id_Other;
            this.InnerList.Add(region1);
        }

        /// <summary>
        /// Builds the list on the first read that finds _default null and stores it there. Later
        /// reads return that same object and the same Region instances, so a change made to a
        /// Region through one caller is seen by every other caller.
        /// </summary>
        public static Regions Items
        {
            get
            {
                if (_default == null)
                {
                    _default = new Regions();
                }
                return _default;
            }
        }

        /// <summary>
        /// Looks the key up through the indexer of the shared instance, so a first call here also
        /// builds the whole list. The result for an unknown or null key depends on that inherited
        /// indexer. For example, GetItem(Regions.id_PWM_2) returns the entry named "PWM Pretoria".
        /// </summary>
        public static Region GetItem(string key)
        {
            return Items[key];
        }


    }
}
