namespace EvvaRex.SalesGear.Domain.Party.Info
{
    /// <summary>
    /// Disability classes; OneStar is 0, ahead of One, so numeric order does not follow the names.
    /// </summary>
    public enum DisabilityClass
    {
        ///<summary>
        ///source(1*)
        ///</summary>
        OneStar = 0,
        ///<summary>
        ///source(1)
        ///</summary>
        One = 1,
        ///<summary>
        ///source(2)
        ///</summary>
        Two = 2,
        ///<summary>
        ///source(3)
        ///</summary>
        Three = 3
    }
}
