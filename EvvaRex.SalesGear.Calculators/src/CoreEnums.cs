namespace EvvaRex.SalesGear.Calculators
{
        /// <summary>
        /// Its values are separate from ExpenseTypes, so numbers cannot be cast from one enum to
        /// the other by value.
        /// </summary>
        public enum EACExpenseTypes
        {
            None = 0,
            AMFCharges = 1,
            AdviceCharges = 2,
            AdminCharges = 3,
            OtherCharges = 4,
            All = 5,
            AssetManagementCharge = 6,

            // Other names the callers give the same kinds.
            Advice = AdviceCharges,
            Administration = AdminCharges,
            OtherExpenses = OtherCharges
        }

    public enum ExpenseTypes
    {
        None = 0
        ,
        AssetManagementFee = 1
        ,
        RemunerationFee = 2
        ,
        AdministrationFee = 3
        ,
        OpenArchitectureFee = 4
        ,
        DistributionFee = 5
        ,
        OverheadsFee = 6
        ,
        /// <summary>
        /// All sits at 7 and is not the last member, so "All" is a named value rather than an upper
        /// bound for range checks.
        /// </summary>
        All = 7
        ,
        SafetyFee = 8,

        // Other names the callers give the same kinds.
        AdviserFee = RemunerationFee
    }

    // This enumeration is used to decide which funds on which to calculate.
    public enum FundGroups
    {
        None = 0
        ,
        Standard = 1
        ,
        Elite = 2
        ,
        Matador = 3
        ,
        SouthCityAllanGray = 4
        ,
        SouthCityMatador = 5
        ,
        AllInFee = 6
        ,
        EliteOrAllInFee = 7
        ,
        FixedBond = 8
        ,
        SmoothFund = 9
        ,
        AllExclBonds = 10
        ,
        /// <summary>
        /// Groups such as EliteOrAllInFee and AllExclBonds combine others by name only; these are
        /// plain values, not bit flags.
        /// </summary>
        All = 11
    }
}
