/*
 * Builds JSON contracts for entities. NHibernate proxy types are described by their base type, new
 * objects are created by resolving that type from the Unity container, and methods marked
 * OnDeserializingJson or OnDeserializedJson become deserialization callbacks.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Unity;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using NHibernate.Proxy;

namespace EvvaRex.SalesGear.Core.Json
{
  public class EntityContractResolver : DefaultContractResolver
  {
    private readonly IUnityContainer _iocContainer;

    public EntityContractResolver(IUnityContainer iocContainer)
    {
      _iocContainer = iocContainer;
    }

    public EntityContractResolver()
    {
      
    }

    protected override JsonContract CreateContract(Type objectType)
    {
      var contract = base.CreateContract(objectType);

      return contract;
    }

    /// <summary>
    /// Scans public and non-public instance methods, with attribute lookup that includes
    /// inheritance, and registers only the first match.
    /// </summary>
    private void HookMethods(System.Type objectType, System.Type attribute, Action<MethodInfo> setter)
    {
      var methodInfos = objectType.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
      foreach (var mi in methodInfos)
      {
        var extended = mi.GetCustomAttributes(attribute, true);
        if (extended.Length > 0)
        {
          setter(mi);
          break;
        }        
      }
    }

    protected override List<MemberInfo> GetSerializableMembers(Type objectType)
    {
      var baseType = typeof (INHibernateProxy).IsAssignableFrom(objectType) ? objectType.BaseType : objectType;
      return base.GetSerializableMembers(baseType);
    }

    protected override JsonObjectContract CreateObjectContract(Type objectType)
    {
      var baseType = typeof(INHibernateProxy).IsAssignableFrom(objectType) ? objectType.BaseType : objectType;
      var result = base.CreateObjectContract(baseType);
      // Objects are created through the container, so entity types must be resolvable from it.
      result.DefaultCreator = () => _iocContainer.Resolve(baseType);

      // Each callback invokes the marked method with the StreamingContext as its only argument, so
      // the method must take exactly one parameter that accepts it.
      HookMethods(baseType, typeof (OnDeserializingJson), m => result.OnDeserializingCallbacks.Add((o, context) => m.Invoke(o, new object[] { context })));
      HookMethods(baseType, typeof (OnDeserializedJson), m => result.OnDeserializedCallbacks.Add((o, context) => m.Invoke(o, new object[] { context })));

      return result;
    }
  }
}
