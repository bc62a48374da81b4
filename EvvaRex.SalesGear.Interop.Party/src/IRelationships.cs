/*
 * Read-only, index-based view of a party's relationships; each access yields a new
 * RelationshipInterop.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
    using System;
	using System.Runtime.InteropServices;

	[Guid("DDC5CF1B-B6FA-4b26-B080-957C2E13BBA6")]
	public interface IRelationships
		: BranoMex.Hydra.CrossPlatform.IHYCrossPlatformInterface
    {

        int Count { get; }
        IRelationshipInterop this[int index] { get; }

    }
}
