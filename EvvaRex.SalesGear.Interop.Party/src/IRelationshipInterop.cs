/*
 * One link to another party: the link type as text, the related party's id, and that party wrapped
 * as a person or an institution.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
    using System;
    using System.Runtime.InteropServices;
    using EvvaRex.SalesGear.Core;

    [Guid("B8DBAB6C-E4A5-4cfd-BB95-AE4B4F88901F")]
    public interface IRelationshipInterop
        : BranoMex.Hydra.CrossPlatform.IHYCrossPlatformInterface
    {

        string Type { get; }
        Guid RelatedPartyId { get; }
        IPartyCoreInterop RelatedParty { get; }
    }
}
