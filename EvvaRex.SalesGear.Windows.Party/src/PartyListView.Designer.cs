using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Party
{
	partial class PartyListView
	{
		private IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof(PartyListView));
			gcParties = new ExGridControl();
			gvParty = new ExGridView();
			colFullName = new GridColumn();
			gcImage = new GridColumn();
			peImage = new RepositoryItemPictureEdit();
			icType = new ImageCollection(components);
			((ISupportInitialize) obsView).BeginInit();
			((ISupportInitialize) eepView).BeginInit();
			((ISupportInitialize) gcParties).BeginInit();
			((ISupportInitialize) gvParty).BeginInit();
			((ISupportInitialize) peImage).BeginInit();
			((ISupportInitialize) icType).BeginInit();
			SuspendLayout();
			// 
			// obsView
			// 
			obsView.DataSource = typeof(PartyCore);
			// 
			// gcParties
			// 
			gcParties.DataSource = obsView;
			gcParties.Dock = DockStyle.Fill;
			gcParties.Location = new Point(0, 0);
			gcParties.MainView = gvParty;
			gcParties.Name = "gcParties";
			gcParties.RepositoryItems.AddRange(new RepositoryItem[] { peImage });
			gcParties.ShowOnlyPredefinedDetails = true;
			gcParties.Size = new Size(306, 350);
			gcParties.TabIndex = 0;
			gcParties.ViewCollection.AddRange(new BaseView[] { gvParty });
			// 
			// gvParty
			// 
			gvParty.BorderStyle = BorderStyles.NoBorder;
			gvParty.Columns.AddRange(new GridColumn[] { colFullName, gcImage });
			gvParty.GridControl = gcParties;
			gvParty.Name = "gvParty";
			gvParty.OptionsBehavior.Editable = false;
			gvParty.OptionsSelection.EnableAppearanceFocusedCell = false;
			gvParty.OptionsView.ShowAutoFilterRow = true;
			gvParty.OptionsView.ShowColumnHeaders = false;
			gvParty.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
			gvParty.OptionsView.ShowGroupPanel = false;
			gvParty.OptionsView.ShowHorzLines = false;
			gvParty.OptionsView.ShowIndicator = false;
			gvParty.OptionsView.ShowVertLines = false;
			gvParty.SortInfo.AddRange(new[] { new GridColumnSortInfo(colFullName, ColumnSortOrder.Ascending) });
			gvParty.CustomUnboundColumnData += gvParty_CustomUnboundColumnData;
			gvParty.FocusedRowChanged += gvParty_FocusedRowChanged;
			gvParty.Click += gvParty_Click;
			gvParty.BeforeLeaveRow += gvParty_BeforeLeaveRow;
			// 
			// colFullName
			// 
			colFullName.Caption = "Name";
			colFullName.FieldName = "FullName";
			colFullName.Name = "colFullName";
			colFullName.OptionsColumn.AllowEdit = false;
			colFullName.OptionsColumn.ReadOnly = true;
			colFullName.OptionsFilter.AllowFilter = false;
			colFullName.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
			colFullName.Visible = true;
			colFullName.VisibleIndex = 1;
			colFullName.Width = 286;
			// 
			// gcImage
			// 
			gcImage.Caption = "gridColumn1";
			gcImage.ColumnEdit = peImage;
			gcImage.FieldName = "Image";
			gcImage.MaxWidth = 20;
			gcImage.Name = "gcImage";
			gcImage.UnboundType = UnboundColumnType.Object;
			gcImage.Visible = true;
			gcImage.VisibleIndex = 0;
			gcImage.Width = 20;
			// 
			// peImage
			// 
			peImage.Name = "peImage";
			// 
			// icType
			// 
			icType.ImageStream = (ImageCollectionStreamer) resources.GetObject("icType.ImageStream");
			icType.Images.SetKeyName(0, "Head_16.png");
			// 
			// PartyListView
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(gcParties);
			Name = "PartyListView";
			Size = new Size(306, 350);
			((ISupportInitialize) obsView).EndInit();
			((ISupportInitialize) eepView).EndInit();
			((ISupportInitialize) gcParties).EndInit();
			((ISupportInitialize) gvParty).EndInit();
			((ISupportInitialize) peImage).EndInit();
			((ISupportInitialize) icType).EndInit();
			ResumeLayout(false);
		}

		private ExGridControl gcParties;
		private ExGridView gvParty;
		private GridColumn colFullName;
		private GridColumn gcImage;
		private RepositoryItemPictureEdit peImage;
		private ImageCollection icType;
	}
}
