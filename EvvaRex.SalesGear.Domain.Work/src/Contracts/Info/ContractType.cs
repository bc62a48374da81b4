/*
 * Two kinds of contract: a simple contract and a Greenlight contract.
 */
namespace EvvaRex.SalesGear.Domain.Work.Contracts.Info
{
	public enum ContractType
	{
		Simple = 0,
		Greenlight = 1
	}
}
