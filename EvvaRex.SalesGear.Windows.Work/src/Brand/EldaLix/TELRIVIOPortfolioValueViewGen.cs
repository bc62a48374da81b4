// additional namespaces


namespace EvvaRex.SalesGear.Windows.Work.Brand.EldaLix
{
    /// <summary>
    /// Specializes Core.SubjectView for Domain.Work.Contracts.Contract and adds only an empty
    /// public parameterless constructor.
    /// </summary>
    public class TELRIVIOPortfolioValueViewGen : Core.SubjectView<Domain.Work.Contracts.Contract>
    {
        public TELRIVIOPortfolioValueViewGen()
        { }
    }
}
