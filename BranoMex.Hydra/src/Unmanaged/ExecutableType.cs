/*
 * Enum of executable kinds (native or CLR, 32- or 64-bit), where zero is Error.
 */
using BranoMex.Hydra.CrossPlatform;

namespace BranoMex.Hydra.Unmanaged {
    enum ExecutableType : int{
        Error = 0,
        Win32 = 1,
        Win64 = 2,
        Clr32 = 3,
        Clr64 = 4
    }
}
