using System;
using System.Reflection.Emit;
using System.Reflection;

namespace EvvaRex.SalesGear.Interop.Core
{
    /// <summary>
    /// Creates dynamically generated wrappers that implement an interface on top of a class.
    /// </summary>
    public class DynamicInterfaceWrapper
    {
        /// <summary>
        /// Takes a class that has similar-named methods to the methods in TInterface, and generates a wrapper that implements these methods.
        /// </summary>
        /// <typeparam name="TInterface">The Interface that is to be implemented</typeparam>
        /// <typeparam name="TClass">The class that contains similar-named methods that implement calls to TInterface</typeparam>
        /// <param name="obj">Instance of TClass whose similar-named methods are called to implement TInterface</param>
        /// <returns>An instance of TInterface</returns>
        public static TInterface GetWrapper<TInterface, TClass>(TClass obj)
            where TInterface : class
            where TClass : class
        {
            if (obj == null)
                throw new ArgumentNullException("obj");

            Type interfaceType = typeof(TInterface);
            Type classType = typeof(TClass);
            
            // Check to make sure the type given for TInterface is an interface.
            if (!interfaceType.IsInterface)
                throw new ArgumentException("TInterface is not a Interface");

            if (!classType.IsClass)
                throw new ArgumentException("TClass is not a Class");

            // When TClass already implements TInterface the object is returned as is and no
            // wrapper type is generated.
            if (interfaceType.IsAssignableFrom(classType))
                return obj as TInterface;

            // Returns null when no wrapper type was built, since the "as" cast yields null rather
            // than throwing.
            return GetWrapperCore(interfaceType, classType, obj) as TInterface;
        }

        /// <summary>
        /// Non-generic form of GetWrapper for callers that only have the types at runtime; obj must
        /// be an instance of classType or a subclass.
        /// </summary>
        public static object GetWrapper(Type interfaceType, Type classType, object obj)
        {
            if (interfaceType == null || !interfaceType.IsInterface)
                throw new ArgumentNullException("interfaceType");

            if (classType == null || !classType.IsClass)
                throw new ArgumentNullException("classType");

            // A non-null obj of the wrong type also throws ArgumentNullException, so the exception
            // type alone does not tell a null argument from a mismatched one.
            if (obj == null || !classType.IsAssignableFrom(obj.GetType()))
                throw new ArgumentNullException("obj");

            if (interfaceType.IsAssignableFrom(classType))
                return obj;

            return GetWrapperCore(interfaceType, classType, obj);
        }
        
        /// <summary>
        /// Wrapper types are cached per interface and class pair, so only the first call for a pair
        /// pays the cost of emitting a type.
        /// </summary>
        private static object GetWrapperCore(Type interfaceType, Type classType, object obj)
        {
            Type ctype = WrapperManager.GetHelper(interfaceType, classType).GetWrapperType();
            
            // If the above returns a null type, then there were problems.
            if (ctype == null)
                return null;

            // The generated type's only constructor takes the wrapped instance, so obj is passed
            // as its single argument.
            return Activator.CreateInstance(ctype, obj);
        }
    }
}
