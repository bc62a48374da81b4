using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Domain.Work.Advice.Interfaces
{
	/// <summary>
	/// The finalisor session a risk contract exports into; the quote server hands it across the
	/// Hydra boundary and the contract passes it on untouched, so it names no members of its own.
	/// </summary>
	public interface IFinalisorHelper : IHYCrossPlatformInterface
	{
	}
}
