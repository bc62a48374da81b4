/*
 * Exposes an encoded bond rate adjustment as a fraction. It is applicable only when the
 * intermediary profile resolved from the container has FixedBondSpecialRate set.
 */
namespace EvvaRex.SalesGear.Reference.Work
{
    using EvvaRex.SalesGear.Core.Codes;
    using EvvaRex.SalesGear.Domain.Intermediary.Info;

    using Unity;

    [Info("Bond Code Adjustment", "Codes2007", "BondCodeExtra", "P2", AltName="BondCodeExtra")]
    [Encoded(DecimalPlaces = 1, 
             Charset = "ZLRT74GK92NHA6JSUV5YQDC8PBMWEX3F", 
             BlankChar = '7', 
             PeriodType=PeriodType.Continuous,
             UpperLimit = 7,
             PercentFlag = 1)]
    public class BondExtra : Code
    {
        private readonly IUnityContainer _iocContainer;

        public BondExtra(IUnityContainer iocContainer)
        {
            _iocContainer = iocContainer;
        }

        public override bool IsApplicable
        {
            // Resolved on every read, so an IIntermediaryProfile must be registered whenever
            // IsApplicable is queried.
            get { return _iocContainer.Resolve<IIntermediaryProfile>().FixedBondSpecialRate; }
        }

        public decimal Rate 
        {
            // An invalid code yields 0; otherwise slot 0 is divided by 100, so 2.5 gives 0.025.
            get { return IsValid ? this[0] / 100 : 0; }  
        }
    }
}
