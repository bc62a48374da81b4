// Stand-in for ActiveSharp (ActiveSharp.PropertyMapping.PropertyMap): finds the property whose backing
// field is the field passed by reference. The field is found by comparing its offset inside the object
// with the offset of the reference; the property is the one whose getter (else setter) IL loads that field.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;

namespace ActiveSharp.PropertyMapping
{
    public static class PropertyMap
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<Type, Dictionary<long, PropertyInfo>> _cache = new Dictionary<Type, Dictionary<long, PropertyInfo>>();
        private static readonly Dictionary<short, OpCode> _opCodes = new Dictionary<short, OpCode>();

        private sealed class RawData
        {
            public byte Data;
        }

        static PropertyMap()
        {
            foreach (var fi in typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var code = (OpCode)fi.GetValue(null);
                _opCodes[code.Value] = code;
            }
        }

        /// <summary>
        /// Returns the property of owner backed by field, which must be a field of owner passed by reference;
        /// throws ArgumentException when it is not.
        /// </summary>
        public static PropertyInfo GetProperty<T>(object owner, ref T field)
        {
            if (owner == null)
                throw new ArgumentNullException("owner");

            var offset = OffsetOf(owner, ref field);
            var type = owner.GetType();

            lock (_cache)
            {
                Dictionary<long, PropertyInfo> byOffset;
                if (!_cache.TryGetValue(type, out byOffset))
                    _cache[type] = byOffset = new Dictionary<long, PropertyInfo>();

                PropertyInfo result;
                if (byOffset.TryGetValue(offset, out result))
                    return result;

                var fieldInfo = FindField(owner, offset, ref field);
                if (fieldInfo == null)
                    throw new ArgumentException("The reference is not a field of " + type.FullName, "field");

                result = FindProperty(type, fieldInfo);
                if (result == null)
                    throw new ArgumentException("No property of " + type.FullName + " uses field " + fieldInfo.Name, "field");

                byOffset[offset] = result;
                return result;
            }
        }

        /// <summary>
        /// Byte offset of the reference from the start of the object's fields; both are interior
        /// references into the same object, so the difference holds even when the object moves.
        /// </summary>
        private static long OffsetOf<T>(object owner, ref T field)
        {
            ref byte start = ref Unsafe.As<RawData>(owner).Data;
            return (long)Unsafe.ByteOffset(ref start, ref Unsafe.As<T, byte>(ref field));
        }

        private static long FieldOffset(FieldInfo fi, object owner)
        {
            var method = new DynamicMethod("off_" + fi.Name, typeof(long), new[] { typeof(object) }, typeof(PropertyMap), true);
            var il = method.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Castclass, fi.DeclaringType);
            il.Emit(OpCodes.Ldflda, fi);
            il.Emit(OpCodes.Conv_U);
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldflda, typeof(RawData).GetField("Data"));
            il.Emit(OpCodes.Conv_U);
            il.Emit(OpCodes.Sub);
            il.Emit(OpCodes.Conv_I8);
            il.Emit(OpCodes.Ret);
            return ((Func<object, long>)method.CreateDelegate(typeof(Func<object, long>)))(owner);
        }

        private static FieldInfo FindField<T>(object owner, long offset, ref T field)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                foreach (var fi in type.GetFields(Members))
                {
                    if (fi.FieldType != typeof(T))
                        continue;

                    if (FieldOffset(fi, owner) == offset)
                        return fi;
                }
            }
            return null;
        }

        private static PropertyInfo FindProperty(Type type, FieldInfo field)
        {
            // A getter of the field's own type wins over one that converts it (e.g. a typed view of a list).
            PropertyInfo byGetter = null, bySetter = null;
            for (var t = type; t != null; t = t.BaseType)
            {
                foreach (var property in t.GetProperties(Members))
                {
                    if (Loads(property.GetGetMethod(true), field))
                    {
                        if (property.PropertyType == field.FieldType)
                            return property;
                        if (byGetter == null)
                            byGetter = property;
                    }
                    if (bySetter == null && Loads(property.GetSetMethod(true), field))
                        bySetter = property;
                }
            }
            return byGetter ?? bySetter;
        }

        /// <summary>
        /// True when the method body holds an ldfld or ldflda of field.
        /// </summary>
        private static bool Loads(MethodInfo method, FieldInfo field)
        {
            var body = method == null ? null : method.GetMethodBody();
            if (body == null)
                return false;

            var il = body.GetILAsByteArray();
            var typeArgs = method.DeclaringType.IsGenericType ? method.DeclaringType.GetGenericArguments() : null;
            var pos = 0;
            while (pos < il.Length)
            {
                short value = il[pos++];
                if (value == 0xFE)
                    value = unchecked((short)(0xFE00 | il[pos++]));

                OpCode code;
                if (!_opCodes.TryGetValue(value, out code))
                    return false;

                if (code == OpCodes.Ldfld || code == OpCodes.Ldflda)
                {
                    var token = BitConverter.ToInt32(il, pos);
                    FieldInfo loaded;
                    try
                    {
                        loaded = method.Module.ResolveField(token, typeArgs, null);
                    }
                    catch (ArgumentException)
                    {
                        loaded = null;
                    }
                    if (loaded != null && loaded.Name == field.Name && loaded.MetadataToken == field.MetadataToken && loaded.Module == field.Module)
                        return true;
                }
                pos += OperandSize(code, il, pos);
            }
            return false;
        }

        private static int OperandSize(OpCode code, byte[] il, int pos)
        {
            switch (code.OperandType)
            {
                case OperandType.InlineNone:
                    return 0;
                case OperandType.ShortInlineBrTarget:
                case OperandType.ShortInlineI:
                case OperandType.ShortInlineVar:
                    return 1;
                case OperandType.InlineVar:
                    return 2;
                case OperandType.InlineI8:
                case OperandType.InlineR:
                    return 8;
                case OperandType.InlineSwitch:
                    return 4 + 4 * BitConverter.ToInt32(il, pos);
                default:
                    return 4;
            }
        }
    }
}
