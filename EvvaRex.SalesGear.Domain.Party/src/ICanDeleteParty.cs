namespace EvvaRex.SalesGear.Domain.Party
{
    ///<summary>Determines whether a party may be deleted</summary>
    public interface ICanDeleteParty
    {
        /// <summary>
        /// Returns false when the party must be kept; Message then explains why.
        /// </summary>
        bool CanDelete(PartyCore party);
        string Message { get; }
    }
}
