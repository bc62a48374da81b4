using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

namespace EvvaRex.SalesGear.Interop.Core
{
    internal static class WrapperManager
    {
        /// <summary>
        /// Guards both the helper cache and the lazy creation of the module.
        /// </summary>
        private static readonly Object _syncRoot;
        private static Dictionary<WrapperKey, IWrapperHelper> _dict = new Dictionary<WrapperKey, IWrapperHelper>();
        private static ModuleBuilder _module;

        static WrapperManager()
        {
            _syncRoot = new Object();
        }

        /// <summary>
        /// Wrapper key class, contains the two types that so far describe an interface that is being inherited.
        /// </summary>
        private sealed class WrapperKey
        {
            /// <summary>
            /// The class type that will implement the interface.
            /// </summary>
            private Type _tClass;

            /// <summary>
            /// The interface type that is being implemented.
            /// </summary>
            private Type _tInterface;

            public WrapperKey(Type tInterface, Type tClass)
            {
                _tClass = tClass;
                _tInterface = tInterface;
            }

            public override bool Equals(object obj)
            {
                WrapperKey key = obj as WrapperKey;
                
                if (key == null)
                    return false;

                return (this._tInterface == key._tInterface && this._tClass == key._tClass);
            }

            public override int GetHashCode()
            {
                // Swapping the two types gives the same hash, but Equals still tells the pairs
                // apart.
                return _tClass.GetHashCode() ^ _tInterface.GetHashCode();
            }
        }
        /// <summary>
        /// Fetches the helper type that does the actual implementation of the interface.
        /// </summary>
        /// <param name="interfaceType">The interface that you wish to implement.</param>
        /// <param name="classType">The class that will implement the interface.</param>
        /// <returns>An IWrapperHelper interface to a WrapperHelper class that does the actual wrapping.</returns>
        public static IWrapperHelper GetHelper(Type interfaceType, Type classType)
        {
            lock (_syncRoot)
            {
                var key = new WrapperKey(interfaceType, classType);
                IWrapperHelper helper;

                if (!_dict.TryGetValue(key, out helper))
                {
                    helper = new WrapperHelper(interfaceType, classType);
                    // The helper is cached before Init runs. If Init throws, the failed helper
                    // stays in the cache and later calls return it with a null wrapper type, so
                    // DynamicInterfaceWrapper returns null.
                    _dict[key] = helper;
                    helper.Init();
                }

                return helper;
            }
        }

        /// <summary>
        /// A single run-only dynamic assembly holds every wrapper type for the life of the
        /// AppDomain.
        /// </summary>
        internal static ModuleBuilder Module
        {
            get
            {
                lock (_syncRoot)
                {
                    if (_module == null)
                    {
                        AssemblyName an = new AssemblyName("DynamicInterfaces");
                        AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(an,
                                                                                           AssemblyBuilderAccess.Run);
                        // True asks for debug symbol information to be emitted.
                        _module = ab.DefineDynamicModule("DynamicInterfaces", true);
                    }
                }

                return _module;
            }
        }
    }
}
