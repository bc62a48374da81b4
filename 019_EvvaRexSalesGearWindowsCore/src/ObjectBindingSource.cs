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
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectBindingSource"/> class.
		/// </summary>
		/// <param name="container">The container.</param>
		public ObjectBindingSource(IContainer container) : base(container)
		{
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
