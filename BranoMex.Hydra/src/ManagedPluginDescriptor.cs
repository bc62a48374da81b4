/*
 * Describes one plugin type from a managed assembly. Every query is answered by reflection on the
 * stored Type. Name is the type's full name, which PluginList and ModuleManager use as the lookup
 * key.
 */
namespace BranoMex.Hydra
{
  using System;
  using System.Reflection;

  using BranoMex.Hydra.CrossPlatform;

  public class ManagedPluginDescriptor : PluginDescriptor
  {
    private readonly Type fType;

    internal ManagedPluginDescriptor(LoadedModule aModule, Type aType)
      : base(aModule)
    {
      this.fType = aType;
    }

    public Type Type { get { return fType; } }

    public override string Name
    {
      get { return Type.FullName; }
    }

    public override string UserData
    {
      get
      {
        string result = null;
        // Only attributes declared directly on the type are read. The first one with non-null
        // UserData wins, and null is returned when none has any.
        if (fType.GetCustomAttributes(typeof(PluginAttribute), false) is PluginAttribute[] defs) foreach (PluginAttribute def in defs)
          if (def.UserData != null)
          {
            result = def.UserData;
            break;
          }
        return result;
      }
    }

    public override bool CheckPluginInterface(Type aInterface)
    {
      bool result = false;
      // GetInterfaces includes interfaces picked up through base classes and base interfaces, so
      // those match too; the comparison is exact Type identity.
      if (fType.GetInterfaces() is Type[] ints) foreach (Type currentInterf in ints)
        if (currentInterf == aInterface)
          return true;
        return result;
    }

    public override bool CheckPluginAttribute(Type aAttribute, bool aInherited)
    {
      object[] attrs = fType.GetCustomAttributes(aAttribute, aInherited);
      return (attrs == null ? 0 : attrs.Length) > 0;
    }
    
    public override bool CheckPluginType(string aType)
    {
      // The match is case-insensitive against the attribute class name with a trailing "attribute"
      // removed. For example, an attribute class FooAttribute matches "foo" or "FOO" but not
      // "FooAttribute". Only PluginTypeAttribute-derived attributes declared directly on the type
      // count.
      aType = aType.ToLower();
      bool result = false;
      if (fType.GetCustomAttributes(typeof(PluginTypeAttribute), false) is Attribute[] ptis) foreach(Attribute pti in ptis)
        {
          string lName = pti.GetType().Name.ToLower();
          if (lName.EndsWith("attribute"))
            lName = lName.Substring(0, lName.Length - "attribute".Length);
          if (lName == aType)
            return true;
        }
      return result;
    }
  }
}
