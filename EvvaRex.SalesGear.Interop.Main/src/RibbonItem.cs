/*
 * Host-side IRibbonItem that stores a name, enabled flag, item list and edit value, and invokes
 * the ItemChanged handler after each setter assigns. Caption returns the same value as Name.
 */
using System;

namespace EvvaRex.SalesGear.Interop.Main
{
  internal class RibbonItem : IRibbonItem
  {
    readonly string m_name;
    string[] m_items;
    bool m_enabled;
    int m_value;
    public RibbonItem(string name, bool enabled, string[] items, EventHandler itemChanged)
    {
      m_name = name;
      m_enabled = enabled;
      ItemChanged = itemChanged;
      // An empty array is stored as null, so HasItems is false for both null and empty input; the
      // Items setter stores its value as-is, so a later empty array makes HasItems true.
      if ((items != null) && (items.Length > 0))
      {
        m_items = items;
      }
    } // RibbonItem

    public bool HasItems
    {
      get { return m_items != null; }
    } // HasItems

    public int EditValue
    {
      get { return m_value; }
      set
      {
        m_value = value;
        // The handler runs even when the new value equals the old one.
        if (ItemChanged != null)
        {
          ItemChanged(this, EventArgs.Empty);
        }
      }
    } // EditValue

    public string Name
    {
      get { return m_name; }
    } // Name

    public string Caption
    {
      get { return m_name; }
    } // Caption

    public bool Enabled
    {
      get { return m_enabled; }
      set
      {
        m_enabled = value;
        if (ItemChanged != null)
        {
          ItemChanged(this, EventArgs.Empty);
        }
      }
    } // Enabled

    public string[] Items
    {
      get { return m_items; }
      set
      {
        m_items = value;
        if (ItemChanged != null)
        {
          ItemChanged(this, EventArgs.Empty);
        }
      }
    } // Items
    /// <summary>
    /// Public delegate field rather than an event, so any holder may replace or call it; the
    /// constructor assigns whatever handler it is given, including null.
    /// </summary>
    public EventHandler ItemChanged;
  } // RibbonItem
} // EvvaRex.SalesGear.Interop.Main
