/*
 * A Hashtable of plugin descriptors keyed by their Name. Add throws when a name is already
 * present. Remove does nothing when the name is absent, and the indexer returns null for an
 * unknown name. Enumeration and ToArray follow Hashtable order, which is unspecified.
 */
namespace BranoMex.Hydra
{
  using System;
  using System.Collections;

  public class PluginList : MarshalByRefObject, IEnumerable
  {
    private Hashtable fPlugins = new Hashtable();

    public PluginList()
    {
    }

    public void Add(PluginDescriptor aPlugin)
    {
      fPlugins.Add(aPlugin.Name, aPlugin);
    }

    public void Remove(PluginDescriptor aPlugin)
    {
      fPlugins.Remove(aPlugin.Name);
    }

    [System.Runtime.CompilerServices.IndexerName("Items")]
    public PluginDescriptor this[string aName]
    {
      get { return (PluginDescriptor)fPlugins[aName]; }
    }

    // introduce ToArray rather than using ICollection.CopyTo 
    // so that implementation can easily change.
    public PluginDescriptor[] ToArray()
    {
      // A snapshot sized by Count, so callers can change the list while iterating the array, as
      // ModuleManager.RegisterPlugins does.
      PluginDescriptor[] tNarray = new PluginDescriptor[fPlugins.Count];
       
      int tIndex = 0;
      if (fPlugins.Values != null) foreach (PluginDescriptor tCurr in fPlugins.Values)
        {
          tNarray[tIndex] = tCurr;
          ++tIndex;
        }
      return tNarray;
    }

    public IEnumerator GetEnumerator()
    {
      // Iterates the live table; changing the list during this enumeration makes the Hashtable
      // enumerator throw.
      foreach (object value in fPlugins.Values)
        yield return value;
    }
  }
}
