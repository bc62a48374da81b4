using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Linq;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Interop.Core
{
    /// <summary>
    /// Emits one wrapper type per interface and class pair. Each interface member forwards to the
    /// public instance member of the wrapped class that has the same name, converting values where
    /// a MethodType requires it.
    /// </summary>
    internal class WrapperHelper : IWrapperHelper
    {
        /// <summary>
        /// An enum that defines how the wrapped method's parameters and return values are converted.
        /// </summary>
        internal enum MethodType
        {
            /// <summary>
            /// No conversion is needed
            /// </summary>
            None,
            /// <summary>
            /// The method returns the same type as the interface method
            /// </summary>
            Value,
            /// <summary>
            /// The property get method return/accept a Reference Type
            /// </summary>
            ReferenceObjectGet,
            /// <summary>
            /// The property set method return/accept a Reference Type
            /// </summary>
            ReferenceObjectSet,
            /// <summary>
            /// The property get method return/accept a Nullable type
            /// </summary>
            NullableGet,
            /// <summary>
            /// The property set method return/accept a Nullable type
            /// </summary>
            NullableSet,
        }

        /// <summary>
        /// A structure holding information about the method that implements the interface specified.
        /// </summary>
        internal struct ImplementedMethodInfo
        {
            internal MethodInfo ImplementedMethod;
            internal Type ImplementedType;
            internal MethodType PropertyType;
        }

        private Type _constructedType;
        private readonly Type _classType;
        private readonly Type _interfaceType;
        private TypeBuilder _typeBuilder;
        private FieldBuilder _field;
        private readonly Dictionary<string, MethodBuilder> _methodBuilders = new Dictionary<string, MethodBuilder>();

        /// <summary>
        /// Default constructor for a WrapperHelper class
        /// </summary>
        /// <param name="interfaceType">Interface type that this class will decorate.</param>
        /// <param name="classType">The class which will be wrapped.</param>
        public WrapperHelper(Type interfaceType, Type classType)
        {
            _classType = classType;
            _interfaceType = interfaceType;
        }

        /// <summary>
        /// Prepares the TypeBuilder for use.
        /// </summary>
        private void PrepareType()
        {
            // The type name is built from the simple names only, so two pairs with the same simple
            // names produce the same name in the shared module.
            _typeBuilder = WrapperManager.Module.DefineType("Dynamic_" + _interfaceType.Name + '_' + _classType.Name, TypeAttributes.Public, typeof(Object), new[] { _interfaceType });
        }

        /// <summary>
        /// Prepares and declares the private field which will hold the wrapped object.
        /// </summary>
        private void PrepareField()
        {
            _field = _typeBuilder.DefineField("_source", _classType, FieldAttributes.Private);
        }

        /// <summary>
        /// Prepares a constructor for the class that takes the wrapped object.
        /// </summary>
        private void PrepareCtor()
        {
            // The wrapped instance is the only constructor argument, matching
            // Activator.CreateInstance(ctype, obj).
            ConstructorBuilder cb = _typeBuilder.DefineConstructor(MethodAttributes.Public,
                CallingConventions.Standard, new[] { _classType });
            ILGenerator ilgen = cb.GetILGenerator();
            ilgen.Emit(OpCodes.Ldarg_0);
            // Calls the object base constructor before the field is stored.
            ilgen.Emit(OpCodes.Call, typeof(Object).GetConstructor(Type.EmptyTypes));
            ilgen.Emit(OpCodes.Ldarg_0);
            ilgen.Emit(OpCodes.Ldarg_1);
            ilgen.Emit(OpCodes.Stfld, _field);
            ilgen.Emit(OpCodes.Ret);
        }

        /// <summary>
        /// Creates implementations for the methods in the interface to call the similarly named methods in the wrapped object.
        /// </summary>
        private void PrepareMethods()
        {
            // Look through methods available in the interface.
            foreach (MethodInfo methodInfo in _interfaceType.GetMethods())
            {
                // Generate a similarly named method in the DynamicWrapper class.
                GenMethod(methodInfo);
            }
        }

        /// <summary>
        /// Method to build a method that calls the similarly named member in the wrapped object.
        /// </summary>
        /// <param name="mi">The method info which is to be built.</param>
        /// <returns>A MethodBuilder object that holds the method info.</returns>
        private MethodBuilder GenMethod(MethodInfo mi)
        {
            try
            {
                ImplementedMethodInfo implementedMethodInfo = FindImplementedMethod(mi);
                MethodInfo implementedMethod = implementedMethodInfo.ImplementedMethod;

                // Parameter types come from the interface method because the emitted method must
                // match its signature exactly to implement it.
                Type[] arguments = GetParameterTypes(mi.GetParameters());

                // Virtual is required for the method to implement the interface member.
                // VtableLayoutMask equals NewSlot.
                MethodBuilder methodBuilder = _typeBuilder.DefineMethod(mi.Name,
                    implementedMethod.Attributes | MethodAttributes.VtableLayoutMask | MethodAttributes.Virtual,
                    implementedMethod.CallingConvention, mi.ReturnType, arguments);

                ILGenerator generator = methodBuilder.GetILGenerator();

                Label loadDefaultValue = generator.DefineLabel();
                Label endMethodLabel = generator.DefineLabel();

                if (mi.ReturnType != typeof(void))
                {
                    generator.DeclareLocal(mi.ReturnType);

                    // Local 1 holds the Nullable result so GetValueOrDefault can be called on its
                    // address.
                    if (implementedMethodInfo.PropertyType == MethodType.NullableGet)
                        generator.DeclareLocal(implementedMethodInfo.ImplementedMethod.ReturnType);
                }

                // Loads the wrapped instance as the target of the forwarded call.
                generator.Emit(OpCodes.Ldarg_0);
                generator.Emit(OpCodes.Ldfld, _field);


                for (int i = 0; i < arguments.Length; i++)
                {
                    // The first three arguments have short opcodes; argument 0 is the wrapper
                    // itself, hence the offset by one.
                    switch (i)
                    {
                        case 0:
                            generator.Emit(OpCodes.Ldarg_1);
                            continue;
                        case 1:
                            generator.Emit(OpCodes.Ldarg_2);
                            continue;
                        case 2:
                            generator.Emit(OpCodes.Ldarg_3);
                            continue;
                        default:
                            // Ldarg_S takes a single byte, so this form works only for up to 255
                            // arguments.
                            generator.Emit(OpCodes.Ldarg_S, (byte)(i + 1));
                            break;
                    }
                }

                switch (implementedMethodInfo.PropertyType)
                {
                    case MethodType.ReferenceObjectSet:
                        {
                            Type implementedType = implementedMethodInfo.ImplementedType;
                            // Converts the incoming value with the static GetItem of the
                            // collection type named by CollectionAttribute, which must be public
                            // and take that value.
                            generator.Emit(OpCodes.Call, implementedType.GetMethod("GetItem",
                                                             BindingFlags.Public | BindingFlags.Static
                                                             | BindingFlags.FlattenHierarchy));
                            break;
                        }

                    case MethodType.NullableSet:
                        {
                            // Wraps the plain value into Nullable<T> so the class's setter
                            // receives a value of the matching type. For example, an int 5 becomes
                            // new int?(5).
                            ConstructorInfo ci =
                                implementedMethodInfo.ImplementedType.GetConstructor(
                                    new[] { implementedMethodInfo.ImplementedType.GetGenericArguments()[0] });

                            generator.Emit(OpCodes.Newobj, ci);
                            break;
                        }
                        
                }

                generator.Emit(OpCodes.Callvirt, implementedMethod);

                switch (implementedMethodInfo.PropertyType)
                {
                    case MethodType.NullableGet:
                        {
                            // A null Nullable comes back as default(T), for example 0 for int.
                            generator.Emit(OpCodes.Stloc_1);
                            generator.Emit(OpCodes.Ldloca_S, (byte)1);
                            generator.Emit(OpCodes.Call,
                                           implementedMethodInfo.ImplementedMethod.ReturnType.GetMethod(
                                               "GetValueOrDefault", Type.EmptyTypes));

                            break;
                        }

                    // Calls the getter a second time after the null check, then returns its Id
                    // property instead of the object.
                    case MethodType.ReferenceObjectGet:
                        {
                            // A variable to hold the result of the null check
                            generator.DeclareLocal(typeof(bool));

                            // Don't return anything other than null if needed
                            generator.Emit(OpCodes.Ldnull);
                            // Compares the getter result with null; on null the method jumps to
                            // return null.
                            generator.Emit(OpCodes.Ceq);
                            generator.Emit(OpCodes.Stloc_1);

                            generator.Emit(OpCodes.Ldloc_1);
                            generator.Emit(OpCodes.Brtrue_S, loadDefaultValue);

                            generator.Emit(OpCodes.Ldarg_0);
                            generator.Emit(OpCodes.Ldfld, _field);
                            generator.Emit(OpCodes.Callvirt, implementedMethod);
                            generator.Emit(OpCodes.Callvirt, implementedMethod.ReturnType.GetMethod("get_Id"));

                            break;
                        }
                }

                // End of the method.  Make sure we return out value back to the caller.
                if (mi.ReturnType != typeof(void))
                {
                    generator.Emit(OpCodes.Stloc_0);
                    if (implementedMethodInfo.PropertyType == MethodType.ReferenceObjectGet)
                    {
                        generator.Emit(OpCodes.Br_S, endMethodLabel);

                        // The fallback stores null into local 0, or 0 for an int Id.
                        generator.MarkLabel(loadDefaultValue);
                        generator.Emit(mi.ReturnType.IsValueType ? OpCodes.Ldc_I4_0 : OpCodes.Ldnull);
                        generator.Emit(OpCodes.Stloc_0);
                        generator.Emit(OpCodes.Br_S, endMethodLabel);

                        generator.MarkLabel(endMethodLabel);
                    }

                    generator.Emit(OpCodes.Ldloc_0);
                }

                generator.Emit(OpCodes.Ret);
                // Properties find their accessors here by name, so PrepareMethods must run before
                // PrepareProperties.
                _methodBuilders[methodBuilder.Name] = methodBuilder;
                return methodBuilder;
            }
            catch (Exception ex)
            {
                // Wraps every failure, including InterfaceNotImplementedException, so Init's catch
                // does not receive that exception from here.
                throw new Exception("GenMethod for " + mi + " failed.", ex);
            }
        }

        /// <summary>
        /// Traverses the properties in the interface and calls GenProperty on them.
        /// </summary>
        private void PrepareProperties()
        {
            foreach (PropertyInfo pi in _interfaceType.GetProperties())
                GenProperty(pi);
        }

        /// <summary>
        /// Defines a similarly named property in the current dynamic class that calls the similarly named property or methods in the wrapped class.
        /// </summary>
        /// <param name="pi">The property to generate.</param>
        private void GenProperty(PropertyInfo pi)
        {
            // Parameter types are null, so indexed properties are not reproduced.
            PropertyBuilder pb =
                _typeBuilder.DefineProperty(pi.Name, pi.Attributes, pi.PropertyType,
                                                   null);

            if (pi.CanRead)
                pb.SetGetMethod(_methodBuilders["get_" + pi.Name]);

            if (pi.CanWrite)
                pb.SetSetMethod(_methodBuilders["set_" + pi.Name]);
        }

        /// <summary>
        /// Traverses the events in the event collection of the type and calls GenEvent.
        /// </summary>
        private void PrepareEvents()
        {
            foreach (EventInfo pi in _interfaceType.GetEvents())
                GenEvent(pi);
        }

        /// <summary>
        /// Creates a similarly named event which calls the Add/Remove events on using the similarly named event in the wrapped object.
        /// </summary>
        /// <param name="pi"></param>
        private void GenEvent(EventInfo pi)
        {

            // Add and remove methods also appear in GetMethods, so they were already generated
            // there and are found here by name, as property accessors are.
            EventBuilder pb = _typeBuilder.DefineEvent(pi.Name, pi.Attributes, pi.EventHandlerType);

            MethodBuilder mb = _methodBuilders[pi.GetAddMethod().Name];
            pb.SetAddOnMethod(mb);

            mb = _methodBuilders[pi.GetRemoveMethod().Name];
            pb.SetRemoveOnMethod(mb);
        }

        /// <summary>
        /// Computes the method information about a given method in the wrapped object.
        /// </summary>
        /// <param name="mi">The method to match against the class.</param>
        /// <returns>The implemented method info</returns>
        private ImplementedMethodInfo FindImplementedMethod(MethodInfo mi)
        {
            ImplementedMethodInfo implementedMethodInfo = new ImplementedMethodInfo();

            // This method info is decorated with the Collection Attribute specifying that the property should
            // be an IIdObject and accessed as such, so lets set things up that way.
            var attributes = mi.GetCustomAttributes(typeof(CollectionAttribute), true);

            // A method with exactly one CollectionAttribute always takes the ReferenceObjectSet
            // path and maps to a method whose parameter is the generic argument of the collection.
            if (attributes.Length == 1)
            {
                Type type = ((CollectionAttribute)attributes[0]).Collection;
                implementedMethodInfo.ImplementedType = type;

                // Walks up the base classes to the first generic type. This throws if the
                // collection type has no generic base.
                while(!type.IsGenericType)
                    type = type.BaseType;

                type = type.GetGenericArguments()[0];
                    
                // The match is made on name and exact parameter types, so the lookup uses the
                // interface signature.
                implementedMethodInfo.ImplementedMethod =
                    _classType.GetMethod(mi.Name,
                                         BindingFlags.Public | BindingFlags.Instance,
                                         null, CallingConventions.HasThis,
                                         new[] { type }, null);

                implementedMethodInfo.PropertyType = MethodType.ReferenceObjectSet;

                if (implementedMethodInfo.ImplementedMethod == null)
                {
                    throw new InterfaceNotImplementedException(mi.Name);
                }

                return implementedMethodInfo;
            }

            // A method in the wrapped class that is similarly named.
            MethodInfo method = _classType.GetMethod(mi.Name, BindingFlags.Public | BindingFlags.Instance, null, CallingConventions.HasThis, GetParameterTypes(mi.GetParameters()), null);

            implementedMethodInfo.ImplementedMethod = method;

            // See if we have a method in the object at all.
            if (method != null)
            {
                // Methods with one parameter are treated as setters. Their return type is not
                // compared, and they never get a getter conversion.
                if (mi.GetParameters().Length == 1)
                {
                    // Does the method take nullable types or Id references?  
                    Type wrappedParam = mi.GetParameters()[0].ParameterType;
                    Type implementParam = method.GetParameters()[0].ParameterType;

                    // Are these the same types?  No need to do further checks if so.
                    if (wrappedParam != implementParam)
                    {
                        // For example, an interface int parameter matches a class parameter of
                        // type int?.
                        Type nullableType = typeof(Nullable<>).MakeGenericType(new[] { wrappedParam });

                        // Do they accept the same value types?  If not we have a problem.
                        if (nullableType != implementParam)
                        {
                            throw new InterfaceNotImplementedException(method.Name);
                        }

                        implementedMethodInfo.PropertyType = MethodType.NullableSet;
                        implementedMethodInfo.ImplementedType = nullableType;

                    }
                }
                else
                {
                    // When no return rule matches, the kind stays None and the class's return
                    // value is passed through unchanged.
                    if (method.ReturnType == mi.ReturnType)
                        implementedMethodInfo.PropertyType = MethodType.Value;
                    else if (typeof(IIdObject).IsAssignableFrom(method.ReturnType) && (mi.ReturnType == typeof(string) || mi.ReturnType == typeof(int)))
                    {
                        implementedMethodInfo.PropertyType = MethodType.ReferenceObjectGet;
                    }
                    else if (method.ReturnType == typeof(Nullable<>).MakeGenericType(new[] { mi.ReturnType }))
                    {
                        implementedMethodInfo.PropertyType = MethodType.NullableGet;
                    }
                }
            }

            // The Collection path has its own check, so this one covers a method with no name and
            // signature match in the class.
            if (implementedMethodInfo.ImplementedMethod == null)
            {
                throw new InterfaceNotImplementedException(mi.Name);
            }

            return implementedMethodInfo;
        }

        Type IWrapperHelper.GetWrapperType()
        {
            return _constructedType;
        }

        void IWrapperHelper.Init()
        {
            try
            {
                PrepareType();
                PrepareField();
                PrepareCtor();
                PrepareMethods();
                PrepareProperties();
                PrepareEvents();
                // CreateType fails when any interface member has no generated implementation.
                _constructedType = _typeBuilder.CreateType();
            }
            catch (InterfaceNotImplementedException)
            {
                // Remove the type builder
                _typeBuilder = null;
                throw;
            }
        }

        private static Type[] GetParameterTypes(IEnumerable<ParameterInfo> pis)
        {
            List<Type> types = new List<Type>();
            foreach (ParameterInfo pi in pis)
            {
                types.Add(pi.ParameterType);
            }

            return types.ToArray();
        }


    }
}
