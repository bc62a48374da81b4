/*
 * Wraps the kernel32 calls for loading libraries and looking up exports, and calls a native
 * stdcall entry point that writes a module interface into an out parameter. The call goes through
 * a method emitted at run time on first use, which is cached for later calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection.Emit;
using System.Reflection;
using System.Resources;

namespace BranoMex.Hydra.Unmanaged {
    /// <summary>
    /// Shape of a native entry point that hands back the module through its single out parameter.
    /// </summary>
    internal delegate void UnmanagedEntryPoint(out BranoMex.Hydra.CrossPlatform.IHYCrossPlatformModule x);

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal static class UnsafeNativeMethods {

        [DllImport("kernel32.dll", SetLastError = true)]
        public extern static IntPtr LoadLibrary(string aFilename);

        [DllImport("kernel32.dll", SetLastError = true)]
        public extern static IntPtr FreeLibrary(IntPtr aHandle);

        /// <summary>
        /// Marshals the found function pointer straight into an UnmanagedEntryPoint delegate.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public extern static UnmanagedEntryPoint GetProcAddress(IntPtr aHandle, string aMethodName);

        /// <summary>
        /// Same export as above, but returns the raw pointer that CallUnmanagedEntryPoint takes.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", SetLastError = true)]
        public extern static IntPtr GetProcAddressInt(IntPtr aHandle, string aMethodName);

        //Ok, maybe its a little overkill, but at least its fast.
        private static MethodInfo fMethodInfo = null;
        public static BranoMex.Hydra.CrossPlatform.IHYCrossPlatformModule CallUnmanagedEntryPoint(IntPtr aMethod) {
            // The method is emitted only while the cache is empty; later calls go straight to
            // Invoke.
            if (fMethodInfo == null) {
                AssemblyName lAssemblyName = new AssemblyName();
                lAssemblyName.Name = "InternalAssembly";
                AssemblyBuilder lNewAssembly = AppDomain.CurrentDomain.DefineDynamicAssembly(lAssemblyName, AssemblyBuilderAccess.Run);
                ModuleBuilder lModuleBuilder = lNewAssembly.DefineDynamicModule("module");
                TypeBuilder lTb = lModuleBuilder.DefineType("MainType", TypeAttributes.Public);

                MethodBuilder lMethodBuilder = lTb.DefineMethod("CallUnmanagedEntryPoint",
                  MethodAttributes.Public | MethodAttributes.HideBySig | MethodAttributes.Static, typeof(BranoMex.Hydra.CrossPlatform.IHYCrossPlatformModule),
                  new Type[] {typeof(IntPtr) });
                ILGenerator lill = lMethodBuilder.GetILGenerator();

                LocalBuilder lLocalBuilder = lill.DeclareLocal(typeof(BranoMex.Hydra.CrossPlatform.IHYCrossPlatformModule));
                // Pushes the local's address as the out argument, then the target pointer, which
                // calli consumes last.
                lill.Emit(OpCodes.Ldloca, lLocalBuilder);
                lill.Emit(OpCodes.Ldarg_0);
                // The by-ref interface type, found by name with a trailing ampersand, makes the
                // argument match an out parameter.
                lill.EmitCalli(OpCodes.Calli, CallingConvention.StdCall, typeof(void), new Type[] { typeof(CrossPlatform.IHYCrossPlatformModule).Assembly.GetType("BranoMex.Hydra.CrossPlatform.IHYCrossPlatformModule&", true, true) });
                lill.Emit(OpCodes.Ldloc, lLocalBuilder);
                lill.Emit(OpCodes.Ret);

                var lUpperClass = lTb.CreateType();
                fMethodInfo = lUpperClass.GetMethod("CallUnmanagedEntryPoint");
            }
            // Invoked by reflection on every call; the returned object is cast back to the
            // interface.
            return fMethodInfo.Invoke(null, new object[] { aMethod }) as BranoMex.Hydra.CrossPlatform.IHYCrossPlatformModule;
        }
    }
}
