/*
 * Presents one master item of a SparseList as a bindable row with a Selected flag, a Description
 * and the properties of an optional inner entity. Selecting asks the source list to add an inner
 * entity for the master and keeps it. Deselecting removes that entity and keeps whatever the list
 * then finds for the master. Changes from the inner entity, and from the master's description
 * property when one is named, are relayed through this row's PropertyChanged. The type descriptor
 * merges the row's own properties with those of TInner, so a grid can show both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EvvaRex.SalesGear.Core.Validation;

namespace EvvaRex.SalesGear.Core.Sparse
{
  public class SparseEntry<TInner, TOuter> : INotifyPropertyChanged, ICustomTypeDescriptor, IPropertyStateInfo
    where TInner : class
    where TOuter : class
  {
    private TInner _coreEntity;
    private readonly TOuter _masterEntry;
    private readonly SparseList<TInner, TOuter> _source;
    private PropertyChangedEventHandler _propertyChanged;
    private string _descriptionProperty;

    internal SparseEntry(SparseList<TInner, TOuter> source, TOuter masterEntry, string descriptionProperty)
    {
      _descriptionProperty = descriptionProperty;
      _source = source;
      _masterEntry = masterEntry;

      // The master is watched only when a description property is named; otherwise Description
      // never raises a change.
      var np = _masterEntry as INotifyPropertyChanged;
      if (np != null && !string.IsNullOrEmpty(descriptionProperty))
        np.PropertyChanged += ChildPropertyChanged;
    }

    private void ChildPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // An empty name means any property may have changed, so Description is refreshed then too.
      if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == _descriptionProperty)
        DoNotify("Description");
    }

    private void DoNotify(string propertyName)
    {
      if (_propertyChanged != null)
        _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    public bool Selected
    {
      get
      {
        // Without an entity the row is unselected; with an entity whose type has no Included
        // property, it counts as selected.
        bool selected = true;

        if (_coreEntity != null)
        {
          var prop = _coreEntity.GetType().GetProperty("Included");
          if (prop != null)
          {
            // Included must be a bool. The row is selected only when Included is true and the
            // source still maps the master to this same entity; otherwise, reading Selected
            // removes the entity from the source.
            selected = (bool) prop.GetValue(_coreEntity, null) && (_source.FindItem(_masterEntry) == _coreEntity);
            if (!selected)
              _source.RemoveItem(_masterEntry, this.Entity);
          }

          return selected;
        }

        return false;
      }
      set
      {
        if (value)
          this.Entity = _source.AddItem(_masterEntry);
        else if(this.Entity != default(TInner))
        {
          _source.RemoveItem(_masterEntry, this.Entity);
          this.Entity = _source.FindItem(_masterEntry);
        }

        DoNotify("Selected");
        // The empty-name notification tells bound controls to refresh every column.
        DoNotify(string.Empty);
      }
    }

    public string Description
    {
      get { return ((TOuter) _masterEntry).ToString(); }
    }

    [Browsable(false)]
    public TInner Entity
    {
      get { return _coreEntity; }
      set
      {
        _coreEntity = value;

        // Relays the entity's changes under the same names, which match the TInner columns added
        // by GetProperties.
        var np = _coreEntity as INotifyPropertyChanged;
        if (np != null)       
          np.PropertyChanged += (s, e) => DoNotify(e.PropertyName);
      }
    }

    [Browsable(false)]
    public TOuter Source
    {
      get { return _masterEntry; }
    }

    event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
    {
      add { _propertyChanged += value; }
      remove { _propertyChanged -= value; }
    }

    AttributeCollection ICustomTypeDescriptor.GetAttributes()
    {
      return TypeDescriptor.GetAttributes(GetType());
    }

    string ICustomTypeDescriptor.GetClassName()
    {
      return TypeDescriptor.GetClassName(GetType());
    }

    string ICustomTypeDescriptor.GetComponentName()
    {
      return TypeDescriptor.GetComponentName(GetType());
    }

    TypeConverter ICustomTypeDescriptor.GetConverter()
    {
      return TypeDescriptor.GetConverter(GetType());
    }

    EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
    {
      return TypeDescriptor.GetDefaultEvent(GetType());
    }

    PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
    {
      return TypeDescriptor.GetDefaultProperty(GetType());
    }

    object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
    {
      return TypeDescriptor.GetEditor(GetType(), editorBaseType);
    }

    EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
    {
      return TypeDescriptor.GetEvents(GetType(), attributes);
    }

    EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
    {
      return ((ICustomTypeDescriptor) this).GetEvents(null);
    }

    PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
    {
      var pdc = TypeDescriptor.GetProperties(GetType(), attributes);

      var properties = pdc.Cast<PropertyDescriptor>().ToList();
      // The first generic argument is TInner. Its properties are added without the attribute
      // filter, each wrapped in a SparsePropertyDescriptor with a copy of its attributes.
      var dataListType = GetType().GetGenericArguments()[0];
      pdc = TypeDescriptor.GetProperties(dataListType);
      foreach (PropertyDescriptor pd in pdc)
      {
        var attrs = new Attribute[pd.Attributes.Count];
        pd.Attributes.CopyTo(attrs, 0);

        properties.Add(new SparsePropertyDescriptor(pd, attrs));
      }

      return new PropertyDescriptorCollection(properties.ToArray());
    }

    PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
    {
      return ((ICustomTypeDescriptor) this).GetProperties(null);
    }

    object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
    {
      return this;
    }

    void IPropertyStateInfo.GetInfo(string propertyName, PropertyStateInfo info)
    {
      // Property state comes from the entity when it provides it; otherwise info is left as
      // passed.
      var propertyState = this.Entity as IPropertyStateInfo;
      if (propertyState != null)
        propertyState.GetInfo(propertyName, info);
    }

    void IPropertyStateInfo.GetInfo(PropertyStateInfo info)
    {
      var propertyState = this.Entity as IPropertyStateInfo;
      if (propertyState != null)
        propertyState.GetInfo(info);
    }
  }
}
