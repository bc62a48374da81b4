/*
 * Builds a per-client snapshot of savings-goal, budget, in-place provision and contribution
 * figures from a quote XML document, for use by report code. All the work happens once in the
 * constructor. It reads most values relative to a context node, reads some through absolute paths
 * from the document root, then derives goal ratios and looks up the client's personal details by
 * ID. The IsLearner flag picks which nodes supply the goal, need and budget figures and where the
 * client ID comes from. After construction the object is a plain bag of settable properties, and
 * nothing recomputes the derived goal values if their inputs change later.
 */
using System;
using System.Linq;
using System.Xml.XPath;
using EvvaRex.SalesGear.Reporting.Core;


namespace EvvaRex.FrontOffice.Reporting.IAT
{
    /// <summary>
    /// Helper class to hold data about individual clients
    /// </summary>
    class ClientData
    {
        #region Fields

        /// <summary>
        /// Set once from the constructor argument; it records which XML branch filled the goal,
        /// need, budget and client ID fields below.
        /// </summary>
        private bool clientIsLearner;
        /// <summary>
        /// Nullable: when the ClientID node yields no value it stays null, and the client's name
        /// and birth details are then never looked up.
        /// </summary>
        private int? clientID;
        private string clientTitle;
        private string clientInit;
        private string clientSurname;
        private double goalAmount;
        private double futureGoalAmount;
        /// <summary>
        /// Goal minus have amount, so it goes negative when the have amount exceeds the goal.
        /// </summary>
        private double goalShortfallAmount;
        /// <summary>
        /// Magnitude of the same difference, so it is never negative.
        /// </summary>
        private double absGoalAmount;
        private double haveGoalAmount;
        /// <summary>
        /// A plain ratio, not scaled to 100: 75000 have against a 100000 goal gives 0.75.
        /// </summary>
        private double goalMetPercentage;
        private double budgetAmount;
        private double extraBudget;
        private double totalBudget;
        private double inPlaceAmount;
        private double fvInPlaceAmount;
        private double extraInPlaceAmount;
        private double needRegularAmount;
        private double needSingleAmount;
        private double haveRegularAmount;
        private double haveSingleAmount;
        private double haveTransferAmount;
        private bool requirementUse;
        /// <summary>
        /// Filled from the same Requirement/InPlace/TotalAmount node as inPlaceAmount, so the two
        /// hold equal values after construction.
        /// </summary>
        private double provisionAmount;
        private string needFrequency;
        private bool needAPIisCPI;
        private double needAPIRate;
        private string haveFrequency;
        private bool haveAPIisCPI;
        private double haveAPIRate;
        private bool committed;        
        private double inflationRate;
        /// <summary>
        /// Holds DateTime.MinValue when the client's DOB cannot be read, and the type's default
        /// value when no matching Client is found.
        /// </summary>
        private DateTime dateOfBirth;
        /// <summary>
        /// Unlike the title, initials and surname, this field is not preset to empty, so it stays
        /// null when no matching Client node is found.
        /// </summary>
        private string firstNames;
        private int ageLB;
        private int ageNB;
        private double policyInplaceAmount;
        private double cashInplaceAmount;
        private double otherInplaceAmount;
        private int needTerm;

        #endregion Fields

        #region Properties


        public bool ClientIsLearner
        {
            get { return clientIsLearner; }
            set { clientIsLearner = value; }
        }
        
        public int? ClientID
        {
            get { return clientID; }
            set { clientID = value; }
        }

        public string ClientTitle
        {
            get { return clientTitle; }
            set { clientTitle = value; }
        }

        public string ClientInit
        {
            get { return clientInit; }
            set { clientInit = value; }
        }

        public string ClientSurname
        {
            get { return clientSurname; }
            set { clientSurname = value; }
        }

        public double GoalAmount
        {
            get { return goalAmount; }
            set { goalAmount = value; }
        }

        public double FutureGoalAmount
        {
            get { return futureGoalAmount; }
            set { futureGoalAmount = value; }
        }

        public double GoalShortfallAmount
        {
            get { return goalShortfallAmount; }
            set { goalShortfallAmount = value; }
        }

        public double AbsGoalAmount
        {
            get { return absGoalAmount; }
            set { absGoalAmount = value; }
        }

        public double HaveGoalAmount
        {
            get { return haveGoalAmount; }
            set { haveGoalAmount = value; }
        }

        /// <summary>
        /// Derived once in the constructor; setting HaveGoalAmount or GoalAmount afterwards does
        /// not update this value, nor the shortfall and absolute amounts.
        /// </summary>
        public double GoalMetPercentage
        {
            get { return goalMetPercentage; }
            set { goalMetPercentage = value; }
        }

        public double BudgetAmount
        {
            get { return budgetAmount; }
            set { budgetAmount = value; }
        }

        public double ExtraBudget
        {
            get { return extraBudget; }
            set { extraBudget = value; }
        }
        
        public double TotalBudget
        {
            get { return totalBudget; }
            set { totalBudget = value; }
        }
                
        public double InPlaceAmount
        {
            get { return inPlaceAmount; }
            set { inPlaceAmount = value; }
        }        
        
        public double FVInPlaceAmount
        {
            get { return fvInPlaceAmount; }
            set { fvInPlaceAmount = value; }
        }
        
        public double ExtraInPlaceAmount
        {
            get { return extraInPlaceAmount; }
            set { extraInPlaceAmount = value; }
        }

        public double NeedRegularAmount
        {
            get { return needRegularAmount; }
            set { needRegularAmount = value; }
        }
        
        public double NeedSingleAmount
        {
            get { return needSingleAmount; }
            set { needSingleAmount = value; }
        }

        public double HaveRegularAmount
        {
            get { return haveRegularAmount; }
            set { haveRegularAmount = value; }
        }
        
        public double HaveSingleAmount
        {
            get { return haveSingleAmount; }
            set { haveSingleAmount = value; }
        }

        public double HaveTransferAmount
        {
            get { return haveTransferAmount; }
            set { haveTransferAmount = value; }
        }
                
        public bool RequirementUse
        {
            get { return requirementUse; }
            set { requirementUse = value; }
        }

        public double ProvisionAmount
        {
            get { return provisionAmount; }
            set { provisionAmount = value; }
        }

        public string NeedFrequency
        {
            get { return needFrequency; }
            set { needFrequency = value; }
        }

        public bool NeedAPIisCPI
        {
            get { return needAPIisCPI; }
            set { needAPIisCPI = value; }
        }

        public double NeedAPIRate
        {
            get { return needAPIRate; }
            set { needAPIRate = value; }
        }

        public string HaveFrequency
        {
            get { return haveFrequency; }
            set { haveFrequency = value; }
        }

        public bool HaveAPIisCPI { 
            get { return haveAPIisCPI; }
            set { haveAPIisCPI = value; }
        }

        public double HaveAPIRate
        {
            get { return haveAPIRate; }
            set { haveAPIRate = value; }
        }
        
        public bool Committed
        {
            get { return committed; }
            set { committed = value; }
        }
                
        public double InflationRate
        {
            get { return inflationRate; }
            set { inflationRate = value; }
        }
        
        public DateTime DateOfBirth
        {
            get { return dateOfBirth; }
            set { dateOfBirth = value; }
        }

        public string FirstNames
        {
            get { return firstNames; }
            set { firstNames = value; }
        }

        public int ALB
        {
            get { return ageLB; }
            set { ageLB = value; }
        }

        public int ANB
        {
            get { return ageNB; }
            set { ageNB = value; }
        }

        public double PolicyInplaceAmount
        {
            get { return policyInplaceAmount; }
            set { policyInplaceAmount = value; }
        }

        public double CashInplaceAmount
        {
            get { return cashInplaceAmount; }
            set { cashInplaceAmount = value; }
        }

        public double OtherInplaceAmount
        {
            get { return otherInplaceAmount; }
            set { otherInplaceAmount = value; }
        }

        public int NeedTerm
        {
            get { return needTerm; }
            set { needTerm = value; }
        }

        #endregion Properties


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientData"/> class.
        /// </summary>
        /// <param name="root">The xml document navigator.</param>
        /// <param name="context">current navigator position.</param>
        /// <param name="IsLearner">if set to <c>true</c> [is learner] (prime ctx).</param>
        public ClientData(System.Xml.XPath.XPathNavigator root, System.Xml.XPath.XPathNavigator context, bool IsLearner)
        {
            clientIsLearner = IsLearner;
            // These names are preset to empty so they are never null, even when no Client node
            // matches clientID.
            this.clientTitle = string.Empty;
            this.clientInit = string.Empty;
            this.clientSurname = string.Empty;

            // Each ?? default turns a missing or unreadable node into 0 or false, so these fields
            // always get a defined value.
            this.totalBudget = ReportUtils.GetXMLDoubleValue(context, "Requirement/Budget/TotalAmount") ?? 0;
            this.extraBudget = ReportUtils.GetXMLDoubleValue(context, "Requirement/ExtraBudget") ?? 0;
            this.requirementUse = ReportUtils.GetXMLBoolValue(context, "Requirement/Use") ?? false;
            this.inPlaceAmount = ReportUtils.GetXMLDoubleValue(context, "Requirement/InPlace/TotalAmount") ?? 0;
            this.fvInPlaceAmount = ReportUtils.GetXMLDoubleValue(context, "Requirement/FVInPlace/TotalAmount") ?? 0;
            this.extraInPlaceAmount = ReportUtils.GetXMLDoubleValue(context, "Requirement/ExtraInPlace") ?? 0;
            // The have value falls back to the document-wide ProductSelector schedule when the
            // context value is 0, and an explicit 0 in the Have node also triggers the fallback.
            // Because the fallback path starts with '/', XPath resolves it from the document root
            // whatever the context node is.
            this.haveRegularAmount = ReportUtils.GetXMLDoubleValue(context, "Have/RegularAmount") ?? 0;
            if (haveRegularAmount == 0)
                this.haveRegularAmount =
                    ReportUtils.GetXMLDoubleValue(context, @"/Quote/Advice/AdviceRecord/ProductSelector/ScheduledInvestmentAmount") ?? 0;
            this.haveSingleAmount = ReportUtils.GetXMLDoubleValue(context, "Have/SingleAmount") ?? 0;
            if (haveSingleAmount == 0)
                this.haveSingleAmount =
                    ReportUtils.GetXMLDoubleValue(context, @"/Quote/Advice/AdviceRecord/ProductSelector/InvestmentAmount") ?? 0;
            this.haveFrequency = ReportUtils.GetXMLStringValue(context, "Have/Frequency", "");
            // A Have/Frequency that is missing or empty falls back to ScheduledFrequency.
            if (haveFrequency == string.Empty)
                haveFrequency =
                    ReportUtils.GetXMLStringValue(context, @"/Quote/Advice/AdviceRecord/ProductSelector/ScheduledFrequency", "");
            this.haveAPIisCPI = ReportUtils.GetXMLBoolValue(context, "Have/APIisCPI") ?? false;
            // A false flag, whether stated in the node or missing, is replaced by the
            // ProductSelector value.
            if (!haveAPIisCPI)
                this.haveAPIisCPI =
                    ReportUtils.GetXMLBoolValue(context, @"/Quote/Advice/AdviceRecord/ProductSelector/ScheduledAPIIsCPI") ?? false;
            this.haveAPIRate = ReportUtils.GetXMLDoubleValue(context, "Have/APIRate") ?? 0;
            if (haveAPIRate == 0)
                this.haveAPIRate =
                    ReportUtils.GetXMLDoubleValue(context, @"/Quote/Advice/AdviceRecord/ProductSelector/ScheduledAPIPercent") ?? 0;
            this.provisionAmount = (ReportUtils.GetXMLDoubleValue(context, "Requirement/InPlace/TotalAmount") ?? 0);

            this.committed = ReportUtils.GetXMLBoolValue(context, "Committed") ?? false;

            // The XPath predicates pick each in-place item by its Description text, so an item
            // absent from the list leaves that component at 0.
            policyInplaceAmount = ReportUtils.GetXMLDoubleValue(context, "Requirement/InPlace/InplaceItem[Description='Policies']/Amount") ?? 0;
            cashInplaceAmount = ReportUtils.GetXMLDoubleValue(context, "Requirement/InPlace/InplaceItem[Description='Cash']/Amount") ?? 0;
            otherInplaceAmount = ReportUtils.GetXMLDoubleValue(context, "Requirement/InPlace/InplaceItem[Description='Other']/Amount") ?? 0;

            // Read through root with an absolute path, so every client built from the same
            // document gets the same inflation rate.
            inflationRate = ReportUtils.GetXMLDoubleValue(root, @"/Quote/Advice/AdviceRecord/ProductSelector/Rates/Inflation") ?? 0;

            // Learner contexts hold the goal values directly and take their need figures from the
            // Have nodes. Other contexts use separate Need and Have sections and read the client
            // ID from the advice record.
            if (IsLearner)
            {
                this.clientID = ReportUtils.GetXMLIntValue(context, "ClientID");
                this.haveGoalAmount = ReportUtils.GetXMLDoubleValue(context, "GoalAmount") ?? 0;
                this.goalAmount = ReportUtils.GetXMLDoubleValue(context, "NettGoalAmount") ?? 0;
                this.futureGoalAmount = ReportUtils.GetXMLDoubleValue(context, "FutureGoalAmount") ?? 0;

                // These read the same Have nodes as the have fields above, but without the
                // ProductSelector fallbacks. A zero Have value therefore stays zero here, while
                // the matching have field may have been replaced.
                this.needRegularAmount = ReportUtils.GetXMLDoubleValue(context, "Have/RegularAmount") ?? 0;
                this.needSingleAmount = ReportUtils.GetXMLDoubleValue(context, "Have/SingleAmount") ?? 0;
                this.needFrequency = ReportUtils.GetXMLStringValue(context, "Have/Frequency", "");
                this.needAPIisCPI = ReportUtils.GetXMLBoolValue(context, "Have/APIisCPI") ?? false;
                this.needAPIRate = ReportUtils.GetXMLDoubleValue(context, "Have/APIRate") ?? 0;
                this.needTerm = ReportUtils.GetXMLIntValue(context, "Have/Term") ?? 0;

                //Total of ALL budget items
                this.budgetAmount = ReportUtils.GetXMLDoubleValue(context, "sum(Requirement/Budget/SavingsBudgetItem/NeedAmount)") ?? 0;
            }
            else
            {
                // The ID comes from the advice clients path in the whole document, not from the
                // context node.
                this.clientID = ReportUtils.GetXMLIntValue(root, "/Quote/Advice/AdviceRecord/AdviceClients/AdviceClient/ClientID");
                this.haveGoalAmount = ReportUtils.GetXMLDoubleValue(context, "Have/GoalAmount") ?? 0;
                this.goalAmount = ReportUtils.GetXMLDoubleValue(context, "Need/GoalAmount") ?? 0;
                this.futureGoalAmount = ReportUtils.GetXMLDoubleValue(context, "Need/FutureGoalAmount") ?? 0;

                this.needRegularAmount = ReportUtils.GetXMLDoubleValue(context, "Need/RegularAmount") ?? 0;
                this.needSingleAmount = ReportUtils.GetXMLDoubleValue(context, "Need/SingleAmount") ?? 0;
                this.needFrequency = ReportUtils.GetXMLStringValue(context, "Need/Frequency", "");
                this.needAPIisCPI = ReportUtils.GetXMLBoolValue(context, "Need/APIisCPI") ?? false;
                this.needAPIRate = ReportUtils.GetXMLDoubleValue(context, "Need/APIRate") ?? 0;
                this.needTerm = ReportUtils.GetXMLIntValue(context, "Need/Term") ?? 0;

                // Unlike the learner branch, this takes the stored budget total rather than
                // summing the individual items, so it reads the same node as totalBudget.
                this.budgetAmount = ReportUtils.GetXMLDoubleValue(context, "Requirement/Budget/TotalAmount") ?? 0;
            }

            // These run after the branch, so both sources feed the same formulas. With a 100000
            // goal and 120000 have, the ratio is 1.2, the shortfall -20000 and the absolute amount
            // 20000. A zero goal makes the ratio infinite, or NaN when the have amount is also 0,
            // because this is double division.
            this.goalMetPercentage = this.HaveGoalAmount / this.GoalAmount;
            this.goalShortfallAmount = this.GoalAmount - this.HaveGoalAmount;
            this.absGoalAmount = Math.Abs(this.GoalAmount - this.HaveGoalAmount);

            // Client
            if (clientID != null)
            {
                // The ID is formatted into the predicate as quoted text and compared against each
                // Client's ClientID. If no Client matches, MoveNext returns false and the names
                // keep their empty defaults.
                XPathNodeIterator client = root.Select(string.Format("/Quote/Clients/Client[ClientID = '{0}']", clientID));
                if (client.MoveNext())
                {
                    this.clientTitle = ReportUtils.GetXMLStringValue(client.Current, "TitleText", "");
                    this.clientInit = ReportUtils.GetXMLStringValue(client.Current, "Initials", "");
                    this.clientSurname = ReportUtils.GetXMLStringValue(client.Current, "Surname", "");
                    // A missing DOB becomes DateTime.MinValue, and missing ALB or ANB values
                    // become 0.
                    this.dateOfBirth = ReportUtils.GetXMLDateValue(client.Current, "DOB") ?? DateTime.MinValue;
                    this.firstNames = ReportUtils.GetXMLStringValue(client.Current, "FirstNames", "");
                    this.ageLB = ReportUtils.GetXMLIntValue(client.Current, "ALB") ?? 0;
                    this.ageNB = ReportUtils.GetXMLIntValue(client.Current, "ANB") ?? 0;
                }
            }
        }

        #endregion Constructor
    }
}
