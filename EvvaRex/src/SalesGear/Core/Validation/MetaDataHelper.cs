/*
 * Builds, once per type, a description of which public methods are rules or states and which
 * properties each depends on, read from their attributes, plus details for every public property.
 * GetMetaData looks the type up in a static cache and, on a miss, walks every public method,
 * letting each attribute kind fill or merge into a lazily created MethodMetaData, then records the
 * properties and caches the result. Rule-side and state-side attributes on one method produce two
 * separate entries in the type's Methods list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace EvvaRex.SalesGear.Core.Validation
{
    /// <summary>
    /// Helper to cache reflection-data for the Rules-attributes.
    /// </summary>
    internal static class MetaDataHelper
    {
        /// <summary>
        /// Built metadata per type; entries are added once and never removed, so later calls return
        /// the same EntityMetaData instance.
        /// </summary>
        private static readonly Dictionary<System.Type, EntityMetaData> RuleMetaData = new Dictionary<System.Type, EntityMetaData>();

        /// <summary>
        /// Used to compile a list of RuleAttribute.
        /// </summary>
        /// <typeparam name="TAttr">Which Attribute to fetch from the methodInfo.</typeparam>
        /// <param name="type">Status vs Rule</param>
        /// <param name="entity">Meta-data to add the method to.</param>
        /// <param name="method">Current estimated state/rule.</param>
        /// <param name="methodInfo">Current method.</param>
        /// <param name="setter">Which method to execute on new estimated state/rule.</param>
        private static void ProcessAttribute<TAttr>(MethodType type, EntityMetaData entity, ref MethodMetaData method, MethodInfo methodInfo,
                                                   Action<MethodMetaData, string[]> setter) where TAttr : PropertyListAttribute
        {
            
            // Inherited attributes count too, since the second argument is true.
            object[] attrs = methodInfo.GetCustomAttributes(typeof(TAttr), true);

            // A method without this attribute gets no entry from this call, so only attributed
            // methods reach Methods.
            if (attrs.Length == 0)
            {
                return;
            }

            var lst = new System.Collections.Generic.List<string>();

            // All matching attributes are merged into one flat list of property names, keeping
            // each attribute's order and any duplicates.
            foreach (TAttr attr in attrs)
            {
                lst.AddRange(attr.Properties);
            }

            // The ref parameter lets successive calls for the same method share one
            // MethodMetaData: the first attribute found creates and registers it, and later ones
            // only fill other members.
            if (method == null)
            {
                method = new MethodMetaData(methodInfo, type);
                entity.Methods.Add(method);
            }

            // The setter replaces the target array rather than appending, e.g. a Rule attribute
            // listing "A" and "B" yields PropertyNames ["A","B"].
            setter(method, lst.ToArray());
        }

        private static void ProcessNestedAttribute<T>(MethodType type, EntityMetaData entity, ref MethodMetaData method, MethodInfo methodInfo, Func<MethodMetaData, List<Tuple<string, string[], System.Type>>> getter) where T : NestedPropertyListAttribute
        {
            object[] attrs = methodInfo.GetCustomAttributes(typeof(T), true);

            if (attrs.Length == 0)
            {
                return;
            }

            foreach (T attr in attrs)
            {
                var lst = new List<string>();

                lst.AddRange(attr.Properties);

                if (method == null)
                {
                    method = new MethodMetaData(methodInfo, type);
                    entity.Methods.Add(method);
                }

                List<Tuple<string, string[], System.Type>> col = getter(method);
                // Tuples are matched by NestedProperty name; a match is removed and its names
                // appended after the new ones, so one tuple per nested property remains.
                Tuple<string, string[], System.Type> existing = col.Find(it => it.Item1 == attr.NestedProperty);

                if (existing != null)
                {
                    getter(method).Remove(existing);
                    lst.AddRange(existing.Item2);
                }

                // E.g. attributes for "Lines" with ["Qty"] and then ["Price"], processed in that
                // order, leave one tuple ("Lines", ["Price","Qty"]) at the end of the list,
                // carrying the second attribute's NestedType.
                getter(method).Add(new Tuple<string, string[], System.Type>(attr.NestedProperty, lst.ToArray(), attr.NestedType));
            }
        }

        private static void ProcessProperties(EntityMetaData result, System.Type type)
        {
            // GetProperties without flags returns the public instance and static properties,
            // including inherited ones.
            PropertyInfo[] propInfos = type.GetProperties();
            foreach (PropertyInfo propInfo in propInfos)
            {
                var details = new EventBroker.PropertyDetails(propInfo);
                // Indexer assignment lets a later property with the same name, such as one hidden
                // with new, overwrite an earlier one instead of throwing.
                result.Properties[propInfo.Name] = details;
            }
        }

        /// <summary>
        /// Get Meta-data for a type.
        /// </summary>
        /// <param name="type">Type to fetch Meta-data for.</param>
        /// <returns>Meta-data for the supplied type.</returns>
        public static EntityMetaData GetMetaData(System.Type type)
        {
            EntityMetaData result;
            if (!RuleMetaData.TryGetValue(type, out result))
            {
                result = new EntityMetaData();

                // Public methods only, including inherited ones; non-public rule or state methods
                // are not found.
                MethodInfo[] infos = type.GetMethods();

                foreach (MethodInfo methodInfo in infos)
                {

                    // Rule, Extra, ChildRule, ChildExtra and CollectionRule attributes all share
                    // this variable, so on one method they fill a single entry.
                    MethodMetaData rule = null;
                    ProcessAttribute<RuleAttribute>(MethodType.Rule, result, ref rule, methodInfo, (md, lst) => md.PropertyNames = lst);
                    ProcessAttribute<ExtraAttribute>(MethodType.Rule, result, ref rule, methodInfo, (md, lst) => md.ExtraPropertyNames = lst);
                    ProcessNestedAttribute<ChildRuleAttribute>(MethodType.Rule, result, ref rule, methodInfo, (md) => md.ChildPropertyNames);
                    ProcessNestedAttribute<ChildExtraAttribute>(MethodType.Rule, result, ref rule, methodInfo, (md) => md.ChildExtraPropertyNames);
                    ProcessNestedAttribute<CollectionRuleAttribute>(MethodType.Rule, result, ref rule, methodInfo, (md) => md.CollectionPropertyNames);

                    // State-side attributes start from a fresh null, so a method with both kinds
                    // gets a separate State entry.
                    MethodMetaData state = null;
                    ProcessAttribute<StateAttribute>(MethodType.State, result, ref state, methodInfo, (md, lst) => md.PropertyNames = lst);
                    ProcessNestedAttribute<ChildStateAttribute>(MethodType.State, result, ref state, methodInfo, (md) => md.ChildPropertyNames);

                }

                ProcessProperties(result, type);

                RuleMetaData.Add(type, result);
            }
            return result;
        }

        public static EntityMetaData GetMetaData(object sender)
        {
            // Looks up by the runtime type of the object, so a null sender throws.
            return GetMetaData(sender.GetType());
        }
    }

    /// <summary>
    /// Controller with rule and state attributes attached and property lists attached to those.
    /// </summary>
    internal sealed class MethodMetaData
    {
        /// <summary>
        /// Constructor; initializes the ChildPropertyNames, ChildExtraPropertyNames and CollectionPropertyNames.
        /// </summary>
        /// <param name="method">Needed to execute it.</param>
        /// <param name="type">To group State/Rule.</param>
        public MethodMetaData(MethodInfo method, MethodType type)
        {
            // Every list and array starts empty rather than null, so callers can enumerate any
            // member of an entry that received only some attribute kinds.
            ChildPropertyNames = new System.Collections.Generic.List<Tuple<string, string[], System.Type>>();
            ChildExtraPropertyNames = new System.Collections.Generic.List<Tuple<string, string[], System.Type>>();
            CollectionPropertyNames = new System.Collections.Generic.List<Tuple<string, string[], System.Type>>();
            PropertyNames = new string[0];
            ExtraPropertyNames = new string[0];

            Method = method;
            Type = type;
        }

        /// <summary>
        /// <see cref="MethodInfo"/>
        /// </summary>
        public MethodInfo Method { get; private set; }

        /// <summary>
        /// <see cref="MethodType"/>
        /// </summary>
        public MethodType Type { get; private set; }

        /// <summary>
        /// From <see cref="RuleAttribute"/><remarks>Ignored when State.</remarks>
        /// </summary>
        public string[] PropertyNames
        {
            get;
            internal set;
        }

        /// <summary>
        /// From <see cref="ChildRuleAttribute"/><remarks>Ignored when State.</remarks>
        /// </summary>
        public System.Collections.Generic.List<Tuple<string, string[], System.Type>> ChildPropertyNames
        {
            get;
            internal set;
        }

        /// <summary>
        /// From <see cref="ExtraAttribute"/><remarks>Ignored when State.</remarks>
        /// </summary>
        public string[] ExtraPropertyNames { get; internal set; }

        /// <summary>
        /// From <see cref="ChildExtraAttribute"/><remarks>Ignored when State.</remarks>
        /// </summary>
        public System.Collections.Generic.List<Tuple<string, string[], System.Type>> ChildExtraPropertyNames
        {
            get;
            internal set;
        }

        /// <summary>
        /// From <see cref="CollectionRuleAttribute"/><remarks>Ignored when State.</remarks>
        /// </summary>
        public System.Collections.Generic.List<Tuple<string, string[], System.Type>> CollectionPropertyNames
        {
            get;
            internal set;
        }
    }
}
