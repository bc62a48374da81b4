using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Windows.Core
{
	/// <summary>
	/// SparseObjectBindingSource which handles the ResetBindingsCall correctly
	/// </summary>
	[ToolboxBitmap(typeof(BindingSource))]
	public class SparseObjectBindingSource : ObjectBindingSource
	{
		/// <summary>
		/// Starts true so that bindings are reset the first time the list holds items.
		/// </summary>
		private bool _resetRequired = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="SparseObjectBindingSource"/> class.
		/// </summary>
		public SparseObjectBindingSource()
			: base()
		{

		}
		/// <summary>
		/// Initializes a new instance of the <see cref="SparseObjectBindingSource"/> class.
		/// </summary>
		/// <param name="container">The container.</param>
		public SparseObjectBindingSource(IContainer container) : base(container)
		{

		}
		/// <summary>
		/// Raises the <see cref="E:ListChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.ComponentModel.ListChangedEventArgs"/> that contains the event data.</param>
		protected override void OnListChanged(ListChangedEventArgs e)
		{
			base.OnListChanged(e);
			// An empty list re-arms the reset, so each change from empty to non-empty resets
			// bindings once. Bound controls then pick up the item properties again.
			if (Count == 0)
				_resetRequired = true;

			if (Count > 0 && _resetRequired)
			{
				// Cleared before ResetBindings, which raises ListChanged again and would otherwise
				// re-enter this branch.
				_resetRequired = false;
				ResetBindings(true);
			}
		}

		/// <summary>
		/// Returns the collection of PropertyDescriptor objects representing the properties for each item displayed by a data-bound control.
		/// </summary>
		/// <param name="listAccessors">An array of PropertyDescriptor objects to find in the collection as bindable. This can be null.</param>
		/// <returns>
		/// The System.ComponentModel.PropertyDescriptorCollection that represents the properties on the item or items represented by the data source.
		/// </returns>
		public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			// While CulturePropertyDescriptor.Runtime is false, the SparseEntry<object, object>
			// properties come first. Each original property follows, wrapped in a
			// SparsePropertyDescriptor.
			if (!CulturePropertyDescriptor.Runtime)
			{
				//Merge run-time-add-properties
				var props = TypeDescriptor.GetProperties(typeof(SparseEntry<object, object>));
				var original = base.GetItemProperties(listAccessors);
				List<PropertyDescriptor> descriptors = new List<PropertyDescriptor>();
				PropertyDescriptor d;

				foreach (var p in props)
				{
					d = (PropertyDescriptor)p;
					descriptors.Add(d);
				}

				foreach (var o in original)
				{
					d = (PropertyDescriptor)o;
					//Copy Attributes
					var attributes = new Attribute[d.Attributes.Count];
					d.Attributes.CopyTo(attributes, 0);
					descriptors.Add(new SparsePropertyDescriptor(d, attributes));
				}



				return new PropertyDescriptorCollection(descriptors.ToArray());
			}
			else
				return base.GetItemProperties(listAccessors);

		}
	}
}
