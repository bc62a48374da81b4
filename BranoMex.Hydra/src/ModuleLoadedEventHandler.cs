/*
 * Public event signatures for a module loading and a module loaded, each with its own args type.
 */
namespace BranoMex.Hydra {
    public delegate void ModuleLoadedEvent(object aSender, ModuleLoadedEventArgs aArgs);
    public delegate void ModuleLoadingEvent(object aSender, ModuleLoadingEventArgs aArgs);
}
