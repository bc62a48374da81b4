/*
 * Internal event delegate that passes a sender and ModuleLoadErrorEventArgs for module load
 * failures.
 */
using BranoMex.Hydra;

namespace BranoMex.Hydra {
    internal delegate void ModuleLoadErrorEvent(object aSender, ModuleLoadErrorEventArgs aArgs);
}
