/*
 * Pairs an object with a lazily built TI view of it from DynamicInterfaceWrapper, and exposes the
 * object both typed and untyped.
 */
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Core
{
    public class Interop<T, TI> : IInterop where T : class where TI : class
    {
        private readonly T _class;
        private TI _this;

        public Interop(T @class)
        {
            _class = @class;
        }

        object IInterop.Class
        {
            get { return _class; }
        }

        public T Class
        {
            get { return _class; }
        }

        public TI This
        {
            // A null wrapper result is not cached, so the next read tries again.
            get { return _this ?? (_this = DynamicInterfaceWrapper.GetWrapper<TI, T>(_class)); }
        }
    }
}
