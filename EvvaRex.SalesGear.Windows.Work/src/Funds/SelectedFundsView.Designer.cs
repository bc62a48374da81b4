namespace EvvaRex.SalesGear.Windows.Work.Funds {
    partial class SelectedFundsView {
        private System.ComponentModel.IContainer components;
        private EvvaRex.SalesGear.Windows.Core.ExGridControl gcFunds;
        private EvvaRex.SalesGear.Windows.Core.ExGridView gvFunds;
        private DevExpress.XtraGrid.Columns.GridColumn colSplit;
        private DevExpress.XtraGrid.Columns.GridColumn colFundName;
        private DevExpress.XtraCharts.ChartControl caAssetAllocation;
        private EvvaRex.SalesGear.Windows.Core.ObjectBindingSource obsFunds;
        private EvvaRex.SalesGear.Windows.Core.ObjectBindingSource obsAssetAllocations;
        private DevExpress.XtraLayout.LayoutControl lcFunds;
        private DevExpress.XtraLayout.LayoutControlGroup lcgFunds;
        private DevExpress.XtraLayout.LayoutControlItem lciFunds;
        private DevExpress.XtraLayout.LayoutControlItem lciAssetAllocation;
        private DevExpress.XtraLayout.SplitterItem siAllocation;
        private EvvaRex.SalesGear.Windows.Core.PropertyStateProvider eepFunds;
        private EvvaRex.SalesGear.Windows.Core.PropertyStateProvider eepAssetAllocations;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riAssetAllocationEllipse;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit iteSplit;
        private DevExpress.XtraLayout.LayoutControlGroup lcgSelectedFunds;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit rpEdtFundName;
        private EvvaRex.SalesGear.Windows.Core.StateIndicator siSelectedFunds;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit iteAmount;
        private DevExpress.XtraLayout.LayoutControlGroup lcgOwnership;
        private DevExpress.XtraLayout.SimpleLabelItem sliIMLEquity;
        private DevExpress.XtraLayout.SimpleLabelItem sliIMLProperty;
        private DevExpress.XtraLayout.SimpleLabelItem sliIMLOffshire;
        private DevExpress.XtraLayout.SimpleLabelItem sliIMLReg28Max;
        private DevExpress.XtraLayout.SimpleLabelItem sliIMLExposure;
        private DevExpress.XtraLayout.LayoutControlGroup lcgIML;
        private DevExpress.XtraLayout.LayoutControlGroup lcgOffshore;
        private DevExpress.XtraLayout.LayoutControlGroup lcgEquity;
        private DevExpress.XtraLayout.LayoutControlGroup lcgProperty;
        private DevExpress.XtraLayout.SimpleLabelItem sliReg28;
        private DevExpress.XtraLayout.LayoutControlGroup lcgIMLHeading;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraEditors.MemoEdit meReg28;
        private DevExpress.XtraLayout.LayoutControlItem lciReg28Memo;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.TextEdit edtIMLMaxEquity;
        private DevExpress.XtraLayout.LayoutControlItem lciIMLMaxEquity;
        private DevExpress.XtraEditors.TextEdit edtIMLMaxProperty;
        private DevExpress.XtraLayout.LayoutControlItem lciIMLMaxProperty;
        private DevExpress.XtraEditors.TextEdit edtIMLMaxOffshore;
        private DevExpress.XtraLayout.LayoutControlItem lciIMLMaxOffshore;
        private DevExpress.XtraEditors.TextEdit edtIMLEquity;
        private DevExpress.XtraLayout.LayoutControlItem lciIMLEquity;
        private DevExpress.XtraEditors.TextEdit edtIMLProperty;
        private DevExpress.XtraLayout.LayoutControlItem lciIMLProperty;
        private DevExpress.XtraEditors.TextEdit edtIMLOffshore;
        private DevExpress.XtraLayout.LayoutControlItem lciIMLOffshore;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;

        protected override void Dispose(bool disposing) {
            if(disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            DevExpress.XtraCharts.SimpleDiagram3D simpleDiagram3D1 = new DevExpress.XtraCharts.SimpleDiagram3D();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.Pie3DSeriesLabel pie3DSeriesLabel1 = new DevExpress.XtraCharts.Pie3DSeriesLabel();
            DevExpress.XtraCharts.PiePointOptions piePointOptions1 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PiePointOptions piePointOptions2 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.Pie3DSeriesView pie3DSeriesView1 = new DevExpress.XtraCharts.Pie3DSeriesView();
            DevExpress.XtraCharts.PolygonGradientFillOptions polygonGradientFillOptions1 = new DevExpress.XtraCharts.PolygonGradientFillOptions();
            DevExpress.XtraCharts.Pie3DSeriesLabel pie3DSeriesLabel2 = new DevExpress.XtraCharts.Pie3DSeriesLabel();
            DevExpress.XtraCharts.Pie3DSeriesView pie3DSeriesView2 = new DevExpress.XtraCharts.Pie3DSeriesView();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectedFundsView));
            obsAssetAllocations = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(components);
            gcFunds = new EvvaRex.SalesGear.Windows.Core.ExGridControl();
            obsFunds = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(components);
            gvFunds = new EvvaRex.SalesGear.Windows.Core.ExGridView();
            colFundName = new DevExpress.XtraGrid.Columns.GridColumn();
            rpEdtFundName = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            colSplit = new DevExpress.XtraGrid.Columns.GridColumn();
            iteSplit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            iteAmount = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            riAssetAllocationEllipse = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            caAssetAllocation = new DevExpress.XtraCharts.ChartControl();
            lcFunds = new DevExpress.XtraLayout.LayoutControl();
            edtIMLOffshore = new DevExpress.XtraEditors.TextEdit();
            edtIMLProperty = new DevExpress.XtraEditors.TextEdit();
            edtIMLEquity = new DevExpress.XtraEditors.TextEdit();
            edtIMLMaxOffshore = new DevExpress.XtraEditors.TextEdit();
            edtIMLMaxProperty = new DevExpress.XtraEditors.TextEdit();
            edtIMLMaxEquity = new DevExpress.XtraEditors.TextEdit();
            meReg28 = new DevExpress.XtraEditors.MemoEdit();
            siSelectedFunds = new EvvaRex.SalesGear.Windows.Core.StateIndicator();
            lcgFunds = new DevExpress.XtraLayout.LayoutControlGroup();
            lcgSelectedFunds = new DevExpress.XtraLayout.LayoutControlGroup();
            lciFunds = new DevExpress.XtraLayout.LayoutControlItem();
            lciAssetAllocation = new DevExpress.XtraLayout.LayoutControlItem();
            sliReg28 = new DevExpress.XtraLayout.SimpleLabelItem();
            lcgIML = new DevExpress.XtraLayout.LayoutControlGroup();
            lcgEquity = new DevExpress.XtraLayout.LayoutControlGroup();
            sliIMLEquity = new DevExpress.XtraLayout.SimpleLabelItem();
            lciIMLMaxEquity = new DevExpress.XtraLayout.LayoutControlItem();
            lciIMLEquity = new DevExpress.XtraLayout.LayoutControlItem();
            lcgProperty = new DevExpress.XtraLayout.LayoutControlGroup();
            sliIMLProperty = new DevExpress.XtraLayout.SimpleLabelItem();
            lciIMLMaxProperty = new DevExpress.XtraLayout.LayoutControlItem();
            lciIMLProperty = new DevExpress.XtraLayout.LayoutControlItem();
            lcgOffshore = new DevExpress.XtraLayout.LayoutControlGroup();
            sliIMLOffshire = new DevExpress.XtraLayout.SimpleLabelItem();
            lciIMLMaxOffshore = new DevExpress.XtraLayout.LayoutControlItem();
            lciIMLOffshore = new DevExpress.XtraLayout.LayoutControlItem();
            lcgIMLHeading = new DevExpress.XtraLayout.LayoutControlGroup();
            sliIMLReg28Max = new DevExpress.XtraLayout.SimpleLabelItem();
            sliIMLExposure = new DevExpress.XtraLayout.SimpleLabelItem();
            emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            lciReg28Memo = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            siAllocation = new DevExpress.XtraLayout.SplitterItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            eepFunds = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(components);
            eepAssetAllocations = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(components);
            lcgOwnership = new DevExpress.XtraLayout.LayoutControlGroup();
            splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            ((System.ComponentModel.ISupportInitialize)(obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(obsAssetAllocations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gcFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(obsFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rpEdtFundName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(iteSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(iteAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(riAssetAllocationEllipse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(caAssetAllocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(simpleDiagram3D1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcFunds)).BeginInit();
            lcFunds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(edtIMLOffshore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(edtIMLProperty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(edtIMLEquity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(edtIMLMaxOffshore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(edtIMLMaxProperty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(edtIMLMaxEquity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(meReg28.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(siSelectedFunds.Properties)).BeginInit();
            siSelectedFunds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(lcgFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcgSelectedFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciAssetAllocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sliReg28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcgIML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcgEquity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sliIMLEquity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciIMLMaxEquity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciIMLEquity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcgProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sliIMLProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciIMLMaxProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciIMLProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcgOffshore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sliIMLOffshire)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciIMLMaxOffshore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciIMLOffshore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcgIMLHeading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sliIMLReg28Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sliIMLExposure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lciReg28Memo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(siAllocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(eepFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(eepAssetAllocations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcgOwnership)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem1)).BeginInit();
            SuspendLayout();
            // obsView
            obsView.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Agreements.Agreement);
            // obsAssetAllocations
            obsAssetAllocations.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Funds.Info.ChartPoint);
            // gcFunds
            gcFunds.DataSource = obsFunds;
            gcFunds.Dock = System.Windows.Forms.DockStyle.Fill;
            gcFunds.Location = new System.Drawing.Point(0, 0);
            gcFunds.MainView = gvFunds;
            gcFunds.Name = "gcFunds";
            gcFunds.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                riAssetAllocationEllipse,
                iteSplit,
                rpEdtFundName,
                iteAmount});
            gcFunds.Size = new System.Drawing.Size(359, 358);
            gcFunds.TabIndex = 4;
            gcFunds.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                gvFunds});
            // obsFunds
            obsFunds.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Funds.Fund);
            // gvFunds
            gvFunds.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                colFundName,
                colSplit,
                colAmount});
            gvFunds.GridControl = gcFunds;
            gvFunds.Name = "gvFunds";
            gvFunds.OptionsView.ShowFooter = true;
            gvFunds.OptionsView.ShowGroupPanel = false;
            gvFunds.OptionsView.ShowIndicator = false;
            gvFunds.OptionsView.ShowVertLines = false;
            // colFundName
            colFundName.Caption = "Fund Name";
            colFundName.ColumnEdit = rpEdtFundName;
            colFundName.FieldName = "Info";
            colFundName.Name = "colFundName";
            colFundName.OptionsColumn.AllowMove = false;
            colFundName.OptionsColumn.AllowShowHide = false;
            colFundName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            colFundName.OptionsColumn.ReadOnly = true;
            colFundName.OptionsFilter.AllowAutoFilter = false;
            colFundName.OptionsFilter.AllowFilter = false;
            colFundName.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            colFundName.Visible = true;
            colFundName.VisibleIndex = 0;
            colFundName.Width = 163;
            // rpEdtFundName
            rpEdtFundName.AutoHeight = false;
            rpEdtFundName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            rpEdtFundName.Name = "rpEdtFundName";
            rpEdtFundName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(rpEdtFundName_ButtonClick);
            // colSplit
            colSplit.AppearanceHeader.Options.UseTextOptions = true;
            colSplit.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            colSplit.Caption = "% Split";
            colSplit.ColumnEdit = iteSplit;
            colSplit.FieldName = "Split";
            colSplit.MaxWidth = 100;
            colSplit.Name = "colSplit";
            colSplit.OptionsColumn.AllowMove = false;
            colSplit.OptionsColumn.AllowShowHide = false;
            colSplit.OptionsColumn.AllowSize = false;
            colSplit.OptionsFilter.AllowAutoFilter = false;
            colSplit.OptionsFilter.AllowFilter = false;
            colSplit.SummaryItem.DisplayFormat = "{0:f2}%";
            colSplit.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colSplit.Visible = true;
            colSplit.VisibleIndex = 1;
            colSplit.Width = 66;
            // iteSplit
            iteSplit.AutoHeight = false;
            iteSplit.Mask.EditMask = "P2";
            iteSplit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            iteSplit.Mask.UseMaskAsDisplayFormat = true;
            iteSplit.Name = "iteSplit";
            // colAmount
            colAmount.AppearanceHeader.Options.UseTextOptions = true;
            colAmount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            colAmount.Caption = "Amount";
            colAmount.ColumnEdit = iteAmount;
            colAmount.FieldName = "Amount";
            colAmount.MaxWidth = 150;
            colAmount.Name = "colAmount";
            colAmount.OptionsColumn.AllowMove = false;
            colAmount.OptionsColumn.AllowShowHide = false;
            colAmount.OptionsColumn.AllowSize = false;
            colAmount.OptionsColumn.ReadOnly = true;
            colAmount.OptionsFilter.AllowAutoFilter = false;
            colAmount.OptionsFilter.AllowFilter = false;
            colAmount.SummaryItem.DisplayFormat = "{0:c2}";
            colAmount.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            colAmount.Visible = true;
            colAmount.VisibleIndex = 2;
            // iteAmount
            iteAmount.AutoHeight = false;
            iteAmount.Mask.EditMask = "c";
            iteAmount.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            iteAmount.Mask.UseMaskAsDisplayFormat = true;
            iteAmount.Name = "iteAmount";
            iteAmount.ReadOnly = true;
            // riAssetAllocationEllipse
            riAssetAllocationEllipse.AutoHeight = false;
            riAssetAllocationEllipse.Mask.EditMask = "f2";
            riAssetAllocationEllipse.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            riAssetAllocationEllipse.Mask.UseMaskAsDisplayFormat = true;
            riAssetAllocationEllipse.Name = "riAssetAllocationEllipse";
            // caAssetAllocation
            caAssetAllocation.DataSource = obsAssetAllocations;
            simpleDiagram3D1.LabelsResolveOverlappingMinIndent = 1;
            simpleDiagram3D1.RotationMatrixSerializable = "1;0;0;0;0;0.5;-0.866025403784439;0;0;0.866025403784439;0.5;0;0;0;0;1";
            caAssetAllocation.Diagram = simpleDiagram3D1;
            caAssetAllocation.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Center;
            caAssetAllocation.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.BottomOutside;
            caAssetAllocation.Legend.Border.Visible = false;
            caAssetAllocation.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
            caAssetAllocation.Legend.Font = new System.Drawing.Font("Verdana", 8F);
            caAssetAllocation.Legend.MarkerSize = new System.Drawing.Size(16, 16);
            caAssetAllocation.Legend.SpacingHorizontal = 1;
            caAssetAllocation.Legend.SpacingVertical = 1;
            caAssetAllocation.Location = new System.Drawing.Point(380, 23);
            caAssetAllocation.Name = "caAssetAllocation";
            series1.ArgumentDataMember = "Name";
            pie3DSeriesLabel1.Border.Visible = false;
            pie3DSeriesLabel1.LineLength = 1;
            pie3DSeriesLabel1.LineVisible = true;
            pie3DSeriesLabel1.Position = DevExpress.XtraCharts.PieSeriesLabelPosition.TwoColumns;
            series1.Label = pie3DSeriesLabel1;
            piePointOptions1.Pattern = "{A}: {V}%";
            piePointOptions1.PercentOptions.ValueAsPercent = false;
            piePointOptions1.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions1.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Number;
            piePointOptions1.ValueNumericOptions.Precision = 0;
            series1.LegendPointOptions = piePointOptions1;
            series1.Name = "AssetAllocations";
            piePointOptions2.Pattern = "{V}%";
            piePointOptions2.PercentOptions.ValueAsPercent = false;
            piePointOptions2.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Number;
            piePointOptions2.ValueNumericOptions.Precision = 0;
            series1.PointOptions = piePointOptions2;
            series1.SynchronizePointOptions = false;
            series1.ValueDataMembersSerializable = "Value";
            pie3DSeriesView1.ExplodeMode = DevExpress.XtraCharts.PieExplodeMode.MaxValue;
            pie3DSeriesView1.PieFillStyle.FillMode = DevExpress.XtraCharts.FillMode3D.Gradient;
            polygonGradientFillOptions1.GradientMode = DevExpress.XtraCharts.PolygonGradientMode.TopLeftToBottomRight;
            pie3DSeriesView1.PieFillStyle.Options = polygonGradientFillOptions1;
            series1.View = pie3DSeriesView1;
            caAssetAllocation.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
                series1};
            pie3DSeriesLabel2.LineVisible = true;
            caAssetAllocation.SeriesTemplate.Label = pie3DSeriesLabel2;
            caAssetAllocation.SeriesTemplate.View = pie3DSeriesView2;
            caAssetAllocation.Size = new System.Drawing.Size(379, 340);
            caAssetAllocation.TabIndex = 5;
            // lcFunds
            lcFunds.AllowCustomizationMenu = false;
            lcFunds.Controls.Add(edtIMLOffshore);
            lcFunds.Controls.Add(edtIMLProperty);
            lcFunds.Controls.Add(edtIMLEquity);
            lcFunds.Controls.Add(edtIMLMaxOffshore);
            lcFunds.Controls.Add(edtIMLMaxProperty);
            lcFunds.Controls.Add(edtIMLMaxEquity);
            lcFunds.Controls.Add(meReg28);
            lcFunds.Controls.Add(siSelectedFunds);
            lcFunds.Controls.Add(caAssetAllocation);
            lcFunds.Dock = System.Windows.Forms.DockStyle.Fill;
            lcFunds.Location = new System.Drawing.Point(0, 0);
            lcFunds.Name = "lcFunds";
            lcFunds.OptionsView.UseSkinIndents = false;
            lcFunds.Root = lcgFunds;
            lcFunds.Size = new System.Drawing.Size(764, 537);
            lcFunds.TabIndex = 6;
            lcFunds.Text = "layoutControl1";
            // edtIMLOffshore
            edtIMLOffshore.Location = new System.Drawing.Point(290, 504);
            edtIMLOffshore.Name = "edtIMLOffshore";
            edtIMLOffshore.Properties.Appearance.Options.UseTextOptions = true;
            edtIMLOffshore.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            edtIMLOffshore.Properties.Mask.EditMask = "P2";
            edtIMLOffshore.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            edtIMLOffshore.Properties.Mask.UseMaskAsDisplayFormat = true;
            edtIMLOffshore.Properties.ReadOnly = true;
            edtIMLOffshore.Size = new System.Drawing.Size(78, 20);
            edtIMLOffshore.StyleController = lcFunds;
            edtIMLOffshore.TabIndex = 19;
            // edtIMLProperty
            edtIMLProperty.Location = new System.Drawing.Point(202, 504);
            edtIMLProperty.Name = "edtIMLProperty";
            edtIMLProperty.Properties.Appearance.Options.UseTextOptions = true;
            edtIMLProperty.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            edtIMLProperty.Properties.Mask.EditMask = "P2";
            edtIMLProperty.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            edtIMLProperty.Properties.Mask.UseMaskAsDisplayFormat = true;
            edtIMLProperty.Properties.ReadOnly = true;
            edtIMLProperty.Size = new System.Drawing.Size(78, 20);
            edtIMLProperty.StyleController = lcFunds;
            edtIMLProperty.TabIndex = 18;
            // edtIMLEquity
            edtIMLEquity.Location = new System.Drawing.Point(114, 504);
            edtIMLEquity.Name = "edtIMLEquity";
            edtIMLEquity.Properties.Appearance.Options.UseTextOptions = true;
            edtIMLEquity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            edtIMLEquity.Properties.Mask.EditMask = "P2";
            edtIMLEquity.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            edtIMLEquity.Properties.Mask.UseMaskAsDisplayFormat = true;
            edtIMLEquity.Properties.ReadOnly = true;
            edtIMLEquity.Size = new System.Drawing.Size(78, 20);
            edtIMLEquity.StyleController = lcFunds;
            edtIMLEquity.TabIndex = 17;
            // edtIMLMaxOffshore
            edtIMLMaxOffshore.Location = new System.Drawing.Point(290, 459);
            edtIMLMaxOffshore.Name = "edtIMLMaxOffshore";
            edtIMLMaxOffshore.Properties.Appearance.Options.UseTextOptions = true;
            edtIMLMaxOffshore.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            edtIMLMaxOffshore.Properties.Mask.EditMask = "P2";
            edtIMLMaxOffshore.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            edtIMLMaxOffshore.Properties.Mask.UseMaskAsDisplayFormat = true;
            edtIMLMaxOffshore.Properties.ReadOnly = true;
            edtIMLMaxOffshore.Size = new System.Drawing.Size(78, 20);
            edtIMLMaxOffshore.StyleController = lcFunds;
            edtIMLMaxOffshore.TabIndex = 16;
            // edtIMLMaxProperty
            edtIMLMaxProperty.Location = new System.Drawing.Point(202, 459);
            edtIMLMaxProperty.Name = "edtIMLMaxProperty";
            edtIMLMaxProperty.Properties.Appearance.Options.UseTextOptions = true;
            edtIMLMaxProperty.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            edtIMLMaxProperty.Properties.Mask.EditMask = "P2";
            edtIMLMaxProperty.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            edtIMLMaxProperty.Properties.Mask.UseMaskAsDisplayFormat = true;
            edtIMLMaxProperty.Properties.ReadOnly = true;
            edtIMLMaxProperty.Size = new System.Drawing.Size(78, 20);
            edtIMLMaxProperty.StyleController = lcFunds;
            edtIMLMaxProperty.TabIndex = 15;
            // edtIMLMaxEquity
            edtIMLMaxEquity.Location = new System.Drawing.Point(114, 459);
            edtIMLMaxEquity.Name = "edtIMLMaxEquity";
            edtIMLMaxEquity.Properties.Appearance.Options.UseTextOptions = true;
            edtIMLMaxEquity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            edtIMLMaxEquity.Properties.Mask.EditMask = "P2";
            edtIMLMaxEquity.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            edtIMLMaxEquity.Properties.Mask.UseMaskAsDisplayFormat = true;
            edtIMLMaxEquity.Properties.ReadOnly = true;
            edtIMLMaxEquity.Size = new System.Drawing.Size(78, 20);
            edtIMLMaxEquity.StyleController = lcFunds;
            edtIMLMaxEquity.TabIndex = 14;
            // meReg28
            meReg28.EditValue = resources.GetString("meReg28.EditValue");
            meReg28.Location = new System.Drawing.Point(406, 403);
            meReg28.Name = "meReg28";
            meReg28.Properties.ReadOnly = true;
            meReg28.Size = new System.Drawing.Size(353, 129);
            meReg28.StyleController = lcFunds;
            meReg28.TabIndex = 13;
            // siSelectedFunds
            siSelectedFunds.Controls.Add(gcFunds);
            siSelectedFunds.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", obsView, "Funds", true));
            siSelectedFunds.EditValue = "stateIndicator1";
            siSelectedFunds.Location = new System.Drawing.Point(5, 5);
            siSelectedFunds.Name = "siSelectedFunds";
            siSelectedFunds.Properties.ReadOnly = false;
            siSelectedFunds.Size = new System.Drawing.Size(359, 358);
            siSelectedFunds.StyleController = lcFunds;
            siSelectedFunds.TabIndex = 6;
            // lcgFunds
            lcgFunds.AllowDrawBackground = false;
            lcgFunds.CustomizationFormText = "Root";
            lcgFunds.GroupBordersVisible = false;
            lcgFunds.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                lcgSelectedFunds});
            lcgFunds.Location = new System.Drawing.Point(0, 0);
            lcgFunds.Name = "Root";
            lcgFunds.OptionsItemText.TextToControlDistance = 5;
            lcgFunds.Size = new System.Drawing.Size(764, 537);
            lcgFunds.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            lcgFunds.Text = "Root";
            lcgFunds.TextVisible = false;
            // lcgSelectedFunds
            lcgSelectedFunds.AllowDrawBackground = false;
            lcgSelectedFunds.CustomizationFormText = "lcgSelectedFunds";
            lcgSelectedFunds.GroupBordersVisible = false;
            lcgSelectedFunds.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                lciFunds,
                lciAssetAllocation,
                sliReg28,
                lcgIML,
                lciReg28Memo,
                emptySpaceItem1,
                siAllocation,
                emptySpaceItem2,
                emptySpaceItem4});
            lcgSelectedFunds.Location = new System.Drawing.Point(0, 0);
            lcgSelectedFunds.Name = "lcgSelectedFunds";
            lcgSelectedFunds.OptionsItemText.TextToControlDistance = 5;
            lcgSelectedFunds.Size = new System.Drawing.Size(764, 537);
            lcgSelectedFunds.Text = "lcgSelectedFunds";
            // lciFunds
            lciFunds.Control = siSelectedFunds;
            lciFunds.CustomizationFormText = "lciFunds";
            lciFunds.Location = new System.Drawing.Point(0, 0);
            lciFunds.MaxSize = new System.Drawing.Size(0, 400);
            lciFunds.MinSize = new System.Drawing.Size(60, 200);
            lciFunds.Name = "lciFunds";
            lciFunds.Size = new System.Drawing.Size(369, 368);
            lciFunds.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciFunds.Text = "lciFunds";
            lciFunds.TextSize = new System.Drawing.Size(0, 0);
            lciFunds.TextToControlDistance = 0;
            lciFunds.TextVisible = false;
            // lciAssetAllocation
            lciAssetAllocation.Control = caAssetAllocation;
            lciAssetAllocation.CustomizationFormText = "lciAssetAllocation";
            lciAssetAllocation.Location = new System.Drawing.Point(375, 0);
            lciAssetAllocation.MaxSize = new System.Drawing.Size(0, 400);
            lciAssetAllocation.MinSize = new System.Drawing.Size(180, 200);
            lciAssetAllocation.Name = "lciAssetAllocation";
            lciAssetAllocation.Size = new System.Drawing.Size(389, 368);
            lciAssetAllocation.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciAssetAllocation.Text = "Asset Allocation";
            lciAssetAllocation.TextLocation = DevExpress.Utils.Locations.Top;
            lciAssetAllocation.TextSize = new System.Drawing.Size(180, 13);
            lciAssetAllocation.TextToControlDistance = 5;
            lciAssetAllocation.Shown += new System.EventHandler(lciAssetAllocation_Shown);
            // sliReg28
            sliReg28.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            sliReg28.AppearanceItemCaption.Options.UseFont = true;
            sliReg28.CustomizationFormText = "Regulation 28 Complaince *";
            sliReg28.Location = new System.Drawing.Point(0, 378);
            sliReg28.MaxSize = new System.Drawing.Size(0, 23);
            sliReg28.MinSize = new System.Drawing.Size(150, 23);
            sliReg28.Name = "sliReg28";
            sliReg28.Size = new System.Drawing.Size(376, 23);
            sliReg28.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            sliReg28.Text = "Regulation 28 Compliance";
            sliReg28.TextSize = new System.Drawing.Size(180, 13);
            // lcgIML
            lcgIML.CustomizationFormText = "layoutControlGroup1";
            lcgIML.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                lcgEquity,
                lcgProperty,
                lcgOffshore,
                lcgIMLHeading});
            lcgIML.Location = new System.Drawing.Point(0, 401);
            lcgIML.Name = "lcgIML";
            lcgIML.OptionsItemText.TextToControlDistance = 5;
            lcgIML.Size = new System.Drawing.Size(376, 136);
            lcgIML.Text = "lcgIML";
            lcgIML.TextVisible = false;
            // lcgEquity
            lcgEquity.CustomizationFormText = "layoutControlGroup3";
            lcgEquity.GroupBordersVisible = false;
            lcgEquity.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                sliIMLEquity,
                lciIMLMaxEquity,
                lciIMLEquity});
            lcgEquity.Location = new System.Drawing.Point(106, 0);
            lcgEquity.Name = "lcgEquity";
            lcgEquity.OptionsItemText.TextToControlDistance = 5;
            lcgEquity.Size = new System.Drawing.Size(88, 130);
            lcgEquity.Text = "lcgEquity";
            lcgEquity.TextVisible = false;
            // sliIMLEquity
            sliIMLEquity.AppearanceItemCaption.Options.UseTextOptions = true;
            sliIMLEquity.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            sliIMLEquity.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            sliIMLEquity.CustomizationFormText = "Property";
            sliIMLEquity.Location = new System.Drawing.Point(0, 0);
            sliIMLEquity.MaxSize = new System.Drawing.Size(88, 50);
            sliIMLEquity.MinSize = new System.Drawing.Size(88, 40);
            sliIMLEquity.Name = "sliIMLEquity";
            sliIMLEquity.Size = new System.Drawing.Size(88, 40);
            sliIMLEquity.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            sliIMLEquity.Text = "Equities (local and foreign)";
            sliIMLEquity.TextSize = new System.Drawing.Size(180, 13);
            // lciIMLMaxEquity
            lciIMLMaxEquity.Control = edtIMLMaxEquity;
            lciIMLMaxEquity.CustomizationFormText = "layoutControlItem7";
            lciIMLMaxEquity.Location = new System.Drawing.Point(0, 40);
            lciIMLMaxEquity.MaxSize = new System.Drawing.Size(148, 50);
            lciIMLMaxEquity.MinSize = new System.Drawing.Size(30, 45);
            lciIMLMaxEquity.Name = "lciIMLMaxEquity";
            lciIMLMaxEquity.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 15, 5);
            lciIMLMaxEquity.Size = new System.Drawing.Size(88, 45);
            lciIMLMaxEquity.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciIMLMaxEquity.Text = "lciIMLMaxEquity";
            lciIMLMaxEquity.TextSize = new System.Drawing.Size(0, 0);
            lciIMLMaxEquity.TextToControlDistance = 0;
            lciIMLMaxEquity.TextVisible = false;
            // lciIMLEquity
            lciIMLEquity.Control = edtIMLEquity;
            lciIMLEquity.CustomizationFormText = "layoutControlItem1";
            lciIMLEquity.Location = new System.Drawing.Point(0, 85);
            lciIMLEquity.MaxSize = new System.Drawing.Size(148, 50);
            lciIMLEquity.MinSize = new System.Drawing.Size(30, 45);
            lciIMLEquity.Name = "lciIMLEquity";
            lciIMLEquity.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 15, 5);
            lciIMLEquity.Size = new System.Drawing.Size(88, 45);
            lciIMLEquity.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciIMLEquity.Text = "lciIMLEquity";
            lciIMLEquity.TextSize = new System.Drawing.Size(0, 0);
            lciIMLEquity.TextToControlDistance = 0;
            lciIMLEquity.TextVisible = false;
            // lcgProperty
            lcgProperty.CustomizationFormText = "layoutControlGroup4";
            lcgProperty.GroupBordersVisible = false;
            lcgProperty.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                sliIMLProperty,
                lciIMLMaxProperty,
                lciIMLProperty});
            lcgProperty.Location = new System.Drawing.Point(194, 0);
            lcgProperty.Name = "lcgProperty";
            lcgProperty.OptionsItemText.TextToControlDistance = 5;
            lcgProperty.Size = new System.Drawing.Size(88, 130);
            lcgProperty.Text = "lcgProperty";
            lcgProperty.TextVisible = false;
            // sliIMLProperty
            sliIMLProperty.AppearanceItemCaption.Options.UseTextOptions = true;
            sliIMLProperty.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            sliIMLProperty.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            sliIMLProperty.CustomizationFormText = "Offshore";
            sliIMLProperty.Location = new System.Drawing.Point(0, 0);
            sliIMLProperty.MaxSize = new System.Drawing.Size(88, 50);
            sliIMLProperty.MinSize = new System.Drawing.Size(88, 40);
            sliIMLProperty.Name = "sliIMLProperty";
            sliIMLProperty.Size = new System.Drawing.Size(88, 40);
            sliIMLProperty.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            sliIMLProperty.Text = "Property (local and foreign)";
            sliIMLProperty.TextSize = new System.Drawing.Size(180, 13);
            // lciIMLMaxProperty
            lciIMLMaxProperty.Control = edtIMLMaxProperty;
            lciIMLMaxProperty.CustomizationFormText = "layoutControlItem2";
            lciIMLMaxProperty.Location = new System.Drawing.Point(0, 40);
            lciIMLMaxProperty.MaxSize = new System.Drawing.Size(148, 50);
            lciIMLMaxProperty.MinSize = new System.Drawing.Size(30, 45);
            lciIMLMaxProperty.Name = "lciIMLMaxProperty";
            lciIMLMaxProperty.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 15, 5);
            lciIMLMaxProperty.Size = new System.Drawing.Size(88, 45);
            lciIMLMaxProperty.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciIMLMaxProperty.Text = "lciIMLMaxProperty";
            lciIMLMaxProperty.TextSize = new System.Drawing.Size(0, 0);
            lciIMLMaxProperty.TextToControlDistance = 0;
            lciIMLMaxProperty.TextVisible = false;
            // lciIMLProperty
            lciIMLProperty.Control = edtIMLProperty;
            lciIMLProperty.CustomizationFormText = "layoutControlItem3";
            lciIMLProperty.Location = new System.Drawing.Point(0, 85);
            lciIMLProperty.MaxSize = new System.Drawing.Size(148, 50);
            lciIMLProperty.MinSize = new System.Drawing.Size(30, 45);
            lciIMLProperty.Name = "lciIMLProperty";
            lciIMLProperty.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 15, 5);
            lciIMLProperty.Size = new System.Drawing.Size(88, 45);
            lciIMLProperty.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciIMLProperty.Text = "lciIMLProperty";
            lciIMLProperty.TextSize = new System.Drawing.Size(0, 0);
            lciIMLProperty.TextToControlDistance = 0;
            lciIMLProperty.TextVisible = false;
            // lcgOffshore
            lcgOffshore.AppearanceItemCaption.Options.UseTextOptions = true;
            lcgOffshore.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            lcgOffshore.CustomizationFormText = "layoutControlGroup2 lashdgahasdgiuaweb";
            lcgOffshore.GroupBordersVisible = false;
            lcgOffshore.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                sliIMLOffshire,
                lciIMLMaxOffshore,
                lciIMLOffshore});
            lcgOffshore.Location = new System.Drawing.Point(282, 0);
            lcgOffshore.Name = "lcgOffshore";
            lcgOffshore.OptionsItemText.TextToControlDistance = 5;
            lcgOffshore.Size = new System.Drawing.Size(88, 130);
            lcgOffshore.Text = "layoutControlGroup2 lashdgahasdgiuaweb";
            lcgOffshore.TextVisible = false;
            // sliIMLOffshire
            sliIMLOffshire.AppearanceItemCaption.Options.UseTextOptions = true;
            sliIMLOffshire.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            sliIMLOffshire.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            sliIMLOffshire.CustomizationFormText = "Equities";
            sliIMLOffshire.Location = new System.Drawing.Point(0, 0);
            sliIMLOffshire.MaxSize = new System.Drawing.Size(88, 50);
            sliIMLOffshire.MinSize = new System.Drawing.Size(88, 40);
            sliIMLOffshire.Name = "sliIMLOffshire";
            sliIMLOffshire.Size = new System.Drawing.Size(88, 40);
            sliIMLOffshire.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            sliIMLOffshire.Text = "Offshore (all asset classes)";
            sliIMLOffshire.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            sliIMLOffshire.TextSize = new System.Drawing.Size(50, 20);
            // lciIMLMaxOffshore
            lciIMLMaxOffshore.Control = edtIMLMaxOffshore;
            lciIMLMaxOffshore.CustomizationFormText = "layoutControlItem4";
            lciIMLMaxOffshore.Location = new System.Drawing.Point(0, 40);
            lciIMLMaxOffshore.MaxSize = new System.Drawing.Size(148, 50);
            lciIMLMaxOffshore.MinSize = new System.Drawing.Size(30, 45);
            lciIMLMaxOffshore.Name = "lciIMLMaxOffshore";
            lciIMLMaxOffshore.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 15, 5);
            lciIMLMaxOffshore.Size = new System.Drawing.Size(88, 45);
            lciIMLMaxOffshore.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciIMLMaxOffshore.Text = "lciIMLMaxOffshore";
            lciIMLMaxOffshore.TextSize = new System.Drawing.Size(0, 0);
            lciIMLMaxOffshore.TextToControlDistance = 0;
            lciIMLMaxOffshore.TextVisible = false;
            // lciIMLOffshore
            lciIMLOffshore.Control = edtIMLOffshore;
            lciIMLOffshore.CustomizationFormText = "layoutControlItem5";
            lciIMLOffshore.Location = new System.Drawing.Point(0, 85);
            lciIMLOffshore.MaxSize = new System.Drawing.Size(148, 50);
            lciIMLOffshore.MinSize = new System.Drawing.Size(30, 45);
            lciIMLOffshore.Name = "lciIMLOffshore";
            lciIMLOffshore.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 15, 5);
            lciIMLOffshore.Size = new System.Drawing.Size(88, 45);
            lciIMLOffshore.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            lciIMLOffshore.Text = "lciIMLOffshore";
            lciIMLOffshore.TextSize = new System.Drawing.Size(0, 0);
            lciIMLOffshore.TextToControlDistance = 0;
            lciIMLOffshore.TextVisible = false;
            // lcgIMLHeading
            lcgIMLHeading.CustomizationFormText = "layoutControlGroup5";
            lcgIMLHeading.GroupBordersVisible = false;
            lcgIMLHeading.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                sliIMLReg28Max,
                sliIMLExposure,
                emptySpaceItem3});
            lcgIMLHeading.Location = new System.Drawing.Point(0, 0);
            lcgIMLHeading.Name = "lcgIMLHeading";
            lcgIMLHeading.OptionsItemText.TextToControlDistance = 5;
            lcgIMLHeading.Size = new System.Drawing.Size(106, 130);
            lcgIMLHeading.Text = "lcgIMLHeading";
            lcgIMLHeading.TextVisible = false;
            // sliIMLReg28Max
            sliIMLReg28Max.AppearanceItemCaption.Options.UseTextOptions = true;
            sliIMLReg28Max.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            sliIMLReg28Max.CustomizationFormText = "Maximum";
            sliIMLReg28Max.Location = new System.Drawing.Point(0, 40);
            sliIMLReg28Max.MaxSize = new System.Drawing.Size(120, 50);
            sliIMLReg28Max.MinSize = new System.Drawing.Size(90, 45);
            sliIMLReg28Max.Name = "sliIMLReg28Max";
            sliIMLReg28Max.Size = new System.Drawing.Size(106, 45);
            sliIMLReg28Max.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            sliIMLReg28Max.Text = "Regulation 28 Maximum";
            sliIMLReg28Max.TextSize = new System.Drawing.Size(180, 13);
            // sliIMLExposure
            sliIMLExposure.AppearanceItemCaption.Options.UseTextOptions = true;
            sliIMLExposure.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            sliIMLExposure.CustomizationFormText = "Exposure";
            sliIMLExposure.Location = new System.Drawing.Point(0, 85);
            sliIMLExposure.MaxSize = new System.Drawing.Size(120, 50);
            sliIMLExposure.MinSize = new System.Drawing.Size(90, 45);
            sliIMLExposure.Name = "sliIMLExposure";
            sliIMLExposure.Size = new System.Drawing.Size(106, 45);
            sliIMLExposure.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            sliIMLExposure.Text = "Potential Maximum Portfolio Exposure";
            sliIMLExposure.TextSize = new System.Drawing.Size(180, 13);
            // emptySpaceItem3
            emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            emptySpaceItem3.Location = new System.Drawing.Point(0, 0);
            emptySpaceItem3.MaxSize = new System.Drawing.Size(0, 50);
            emptySpaceItem3.MinSize = new System.Drawing.Size(10, 40);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new System.Drawing.Size(106, 40);
            emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem3.Text = "emptySpaceItem3";
            emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // lciReg28Memo
            lciReg28Memo.Control = meReg28;
            lciReg28Memo.CustomizationFormText = "layoutControlItem7";
            lciReg28Memo.Location = new System.Drawing.Point(401, 398);
            lciReg28Memo.Name = "lciReg28Memo";
            lciReg28Memo.Size = new System.Drawing.Size(363, 139);
            lciReg28Memo.Text = "lciReg28Memo";
            lciReg28Memo.TextSize = new System.Drawing.Size(0, 0);
            lciReg28Memo.TextToControlDistance = 0;
            lciReg28Memo.TextVisible = false;
            // emptySpaceItem1
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new System.Drawing.Point(401, 378);
            emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 20);
            emptySpaceItem1.MinSize = new System.Drawing.Size(10, 20);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(363, 20);
            emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem1.Text = "emptySpaceItem1";
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // siAllocation
            siAllocation.AllowHotTrack = true;
            siAllocation.CustomizationFormText = "siFunds";
            siAllocation.Location = new System.Drawing.Point(369, 0);
            siAllocation.Name = "siAllocation";
            siAllocation.Size = new System.Drawing.Size(6, 368);
            // emptySpaceItem2
            emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            emptySpaceItem2.Location = new System.Drawing.Point(0, 368);
            emptySpaceItem2.MaxSize = new System.Drawing.Size(0, 10);
            emptySpaceItem2.MinSize = new System.Drawing.Size(10, 10);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(764, 10);
            emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem2.Text = "emptySpaceItem2";
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // emptySpaceItem4
            emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            emptySpaceItem4.Location = new System.Drawing.Point(376, 378);
            emptySpaceItem4.MaxSize = new System.Drawing.Size(25, 0);
            emptySpaceItem4.MinSize = new System.Drawing.Size(25, 10);
            emptySpaceItem4.Name = "emptySpaceItem4";
            emptySpaceItem4.Size = new System.Drawing.Size(25, 159);
            emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem4.Text = "emptySpaceItem4";
            emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // eepFunds
            eepFunds.ContainerControl = this;
            eepFunds.DataSource = obsFunds;
            // eepAssetAllocations
            eepAssetAllocations.ContainerControl = this;
            eepAssetAllocations.DataSource = obsAssetAllocations;
            // lcgOwnership
            lcgOwnership.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lcgOwnership.AppearanceGroup.Options.UseFont = true;
            lcgOwnership.CustomizationFormText = "Ratio in which Owner's interest is redistributed";
            lcgOwnership.Location = new System.Drawing.Point(410, 32);
            lcgOwnership.Name = "lcgOwnership";
            lcgOwnership.OptionsItemText.TextToControlDistance = 5;
            lcgOwnership.Size = new System.Drawing.Size(290, 220);
            lcgOwnership.Text = "Ratio in which owner's interest is redistributed";
            // splitterItem1
            splitterItem1.AllowHotTrack = true;
            splitterItem1.CustomizationFormText = "siFunds";
            splitterItem1.Location = new System.Drawing.Point(371, 0);
            splitterItem1.Name = "siAllocation";
            splitterItem1.Size = new System.Drawing.Size(6, 300);
            // SelectedFundsView
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(lcFunds);
            Name = "SelectedFundsView";
            Size = new System.Drawing.Size(764, 537);
            ((System.ComponentModel.ISupportInitialize)(obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(obsAssetAllocations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gcFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(obsFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rpEdtFundName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(iteSplit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(iteAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(riAssetAllocationEllipse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(simpleDiagram3D1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(caAssetAllocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcFunds)).EndInit();
            lcFunds.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(edtIMLOffshore.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(edtIMLProperty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(edtIMLEquity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(edtIMLMaxOffshore.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(edtIMLMaxProperty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(edtIMLMaxEquity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(meReg28.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(siSelectedFunds.Properties)).EndInit();
            siSelectedFunds.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(lcgFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcgSelectedFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciAssetAllocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sliReg28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcgIML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcgEquity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sliIMLEquity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciIMLMaxEquity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciIMLEquity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcgProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sliIMLProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciIMLMaxProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciIMLProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcgOffshore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sliIMLOffshire)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciIMLMaxOffshore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciIMLOffshore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcgIMLHeading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sliIMLReg28Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sliIMLExposure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lciReg28Memo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(siAllocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(eepFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(eepAssetAllocations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcgOwnership)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem1)).EndInit();
            ResumeLayout(false);
        }
    }
}
