using System.ComponentModel;
using System.Drawing;

using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Party
{
	public class PartyView : PartyCoreView
	{
		#region Fields

		/// <summary>
		/// Static, so one toolbar is shared by every PartyView instance rather than built per view.
		/// </summary>
		protected static Bar SelectionBar;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="PartyView"/> class.
		/// </summary>
		public PartyView()
		{
			this.InitializeComponent();

			// Chaining obsTax to obsView makes the tax editors follow whichever party obsView
			// currently holds, so it must run after InitializeComponent has created obsTax.
			this.obsTax.DataSource = this.obsView;
			this.obsTax.DataMember = "Tax";
		}

		/// <summary>
		/// Allows to prepare the view just after having been initialised
		/// </summary>
		public override void AfterInitialise()
		{
			base.AfterInitialise();

			// Only the first view to initialise creates the bar; later views reuse it, which
			// avoids duplicate Selection toolbars.
			if (PartyView.SelectionBar == null)
			{
				PartyView.SelectionBar =
					this.CreateContextBar(
						"Selection",
						new string[] { "bliPartyAdd", "bbiPartyRemove", "bliPartyCopy" });
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components is null if InitializeComponent never ran, so the check avoids a null
			// dereference.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.obsTax = new ObjectBindingSource(this.components);
			this.pspTax = new PropertyStateProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.obsTax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pspTax)).BeginInit();
			this.SuspendLayout();
			// 
			// obsView
			// 
			this.obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Party.PartyCore);
			// 
			// obsTax
			// 
			this.obsTax.DataSource = typeof(EvvaRex.SalesGear.Domain.Party.Tax);
			// 
			// pspTax
			// 
			this.pspTax.ContainerControl = this;
			this.pspTax.DataSource = this.obsTax;
			// 
			// PartyView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "PartyView";
			this.Size = new System.Drawing.Size(671, 447);
			((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.obsTax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pspTax)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private IContainer components;
		protected ObjectBindingSource obsTax;
		protected PropertyStateProvider pspTax;
	}
}
