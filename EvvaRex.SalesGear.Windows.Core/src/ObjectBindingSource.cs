using System.Windows.Forms;

namespace EvvaRex.SalesGear.Windows.Core
{
	using System.ComponentModel.Design;
	using System.ComponentModel;
	using System.Drawing;

	/// <summary>
	/// Binding source
	/// </summary>
	[ToolboxBitmap(typeof(BindingSource))]
	public class ObjectBindingSource : BindingSource
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectBindingSource"/> class.
		/// </summary>
		public ObjectBindingSource()
		{
			CurrencyManager.Bindings.CollectionChanged += BindingAdded;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectBindingSource"/> class.
		/// </summary>
		/// <param name="container">The container.</param>
		public ObjectBindingSource(IContainer container) : base(container)
		{
			CurrencyManager.Bindings.CollectionChanged += BindingAdded;
		}

		// Mono's Binding drops the formattingEnabled it is made with (true for every binding here), so a value
		// that can't convert (a radio box's unchecked value) throws, where .NET leaves the source as it is.
		private static void BindingAdded(object sender, CollectionChangeEventArgs e)
		{
			if (e.Action == CollectionChangeAction.Add)
				((Binding)e.Element).FormattingEnabled = true;
		}
		public new object DataSource
		{
			get { return base.DataSource; }
			set
			{
				// The designer sets DataMember before DataSource. Mono clears DataMember on every
				// new DataSource, where .NET keeps it; it is set again here (a Type source has no
				// members to chain to; once initialised, only a member the new source has).
				var member = DataMember;
				// Mono's BindingSource resets the enumerator of a source that is no list, which LINQ's
				// enumerators refuse; the items are copied into a list of their type, as .NET does.
				if (value is System.Collections.IEnumerable && !(value is System.Collections.IList || value is IListSource || value is string))
				{
					var list = (System.Collections.IList)System.Activator.CreateInstance(typeof(BindingList<>).MakeGenericType(ListBindingHelper.GetListItemType(value)));
					foreach (var item in (System.Collections.IEnumerable)value)
						list.Add(item);
					value = list;
				}
				base.DataSource = value;
				if (!string.IsNullOrEmpty(member) && DataMember != member && !(value is System.Type)
					&& (!((ISupportInitializeNotification)this).IsInitialized || ListBindingHelper.GetListItemProperties(value).Find(member, true) != null))
					DataMember = member;
			}
		}

		public new string Sort
		{
			get { return base.Sort; }
			set
			{
				// As in .NET, a list that cannot sort is left unsorted (Mono throws).
				if (string.IsNullOrEmpty(value) || SupportsSorting)
					base.Sort = value;
			}
		}

		public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			// Mono binds a control to a source still in BeginInit at once (.NET waits for EndInit),
			// before it makes the source's list: a Type source answers as the list EndInit makes.
			if (!((ISupportInitializeNotification)this).IsInitialized && DataSource is System.Type && string.IsNullOrEmpty(DataMember))
				return ListBindingHelper.GetListItemProperties(System.Activator.CreateInstance(typeof(BindingList<>).MakeGenericType((System.Type)DataSource)), listAccessors);
			return base.GetItemProperties(listAccessors);
		}

		protected override void OnListChanged(ListChangedEventArgs e)
		{
			// Mono tells the chained sources of a new list while the position is still -1, and
			// they then read Current, which throws; .NET moves to the first item first.
			if (e.ListChangedType == ListChangedType.PropertyDescriptorChanged && Count > 0 && Position < 0)
				CurrencyManager.Position = 0;
			base.OnListChanged(e);
			// Mono's Binding pushes a value to its control only on a position change, its property's
			// Changed event or ReadValue; .NET pushes the current item's values on ItemChanged too.
			// .NET writes nothing back while it pushes, where Mono's Binding writes what the control then
			// holds (a box that can't show the value: its empty value, as DBNull): it writes nothing meanwhile.
			if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex == Position)
				foreach (Binding binding in CurrencyManager.Bindings)
				{
					var mode = binding.DataSourceUpdateMode;
					binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
					try
					{
						binding.ReadValue();
					}
					finally
					{
						binding.DataSourceUpdateMode = mode;
					}
				}
		}

		/// <summary>
		/// Raises the <see cref="E:BindingComplete"/> event.
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.Forms.BindingCompleteEventArgs"/> instance containing the event data.</param>
		protected override void OnBindingComplete(BindingCompleteEventArgs e)
		{
			// Re-reads the value from the data source into the control after every completed
			// binding operation. This happens before BindingComplete subscribers run, so the
			// control shows what the source holds.
			e.Binding.ReadValue();
			base.OnBindingComplete(e);
		}

	}
}
