/*
 * Looks up IFundInfoInterop records within one product. Single funds are found by code or by
 * numeric id, and arrays of all funds or core funds are returned for an intermediary code.
 */
using System.Runtime.InteropServices;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Interop.Core;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Work
{    
    [Guid("4269848b-567b-408c-8cd0-ecc6f804a991")]
    public interface IFundServiceInterop : IHYCrossPlatformInterface
    {
        IFundInfoInterop FindByCode(int productId, string code);

        IFundInfoInterop[] GetAllFunds(int productId, string intermediaryCode);

        IFundInfoInterop FindById(int productId, int id);

        IFundInfoInterop[] GetAllCoreFunds(int productId, string intermediaryCode);
    }
}
