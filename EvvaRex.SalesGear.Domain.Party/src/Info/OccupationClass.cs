namespace EvvaRex.SalesGear.Domain.Party.Info
{
    /// <summary>
    /// Occupation classes A to E; values 0 to 4 may be stored, so keep them fixed.
    /// </summary>
    public enum OccupationClass
    {
        ///<summary>
        ///source(A)
        ///</summary>
        A = 0,
        ///<summary>
        ///source(B)
        ///</summary>
        B = 1,
        ///<summary>
        ///source(C)
        ///</summary>
        C = 2,
        ///<summary>
        ///source(D)
        ///</summary>
        D = 3,
        ///<summary>
        ///source(E)
        ///</summary>
        E = 4
    }
}
