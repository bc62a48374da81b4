namespace EvvaRex.SalesGear.Windows.Work.Funds
{
    partial class FundAssetInfoView
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraCharts.ChartControl chAssets;
        private System.Windows.Forms.BindingSource bsFundAssetInfo;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel pnlIMLS;
        private DevExpress.XtraEditors.LabelControl lblIMLHeading;
        private DevExpress.XtraEditors.TextEdit teditEquity;
        private DevExpress.XtraEditors.LabelControl lblIMLExposure;
        private DevExpress.XtraEditors.TextEdit teditOffshore;
        private DevExpress.XtraEditors.TextEdit teditProperty;
        private DevExpress.XtraEditors.LabelControl lblOffshore;
        private DevExpress.XtraEditors.LabelControl lblProperty;
        private DevExpress.XtraEditors.LabelControl lblEquities;
        private DevExpress.XtraEditors.PanelControl panelControl1;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraCharts.SimpleDiagram3D simpleDiagram3D1 = new DevExpress.XtraCharts.SimpleDiagram3D();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.Pie3DSeriesLabel pie3DSeriesLabel1 = new DevExpress.XtraCharts.Pie3DSeriesLabel();
            DevExpress.XtraCharts.PiePointOptions piePointOptions1 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.PiePointOptions piePointOptions2 = new DevExpress.XtraCharts.PiePointOptions();
            DevExpress.XtraCharts.Pie3DSeriesView pie3DSeriesView1 = new DevExpress.XtraCharts.Pie3DSeriesView();
            DevExpress.XtraCharts.PolygonGradientFillOptions polygonGradientFillOptions1 = new DevExpress.XtraCharts.PolygonGradientFillOptions();
            DevExpress.XtraCharts.Pie3DSeriesLabel pie3DSeriesLabel2 = new DevExpress.XtraCharts.Pie3DSeriesLabel();
            DevExpress.XtraCharts.Pie3DSeriesView pie3DSeriesView2 = new DevExpress.XtraCharts.Pie3DSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            this.bsFundAssetInfo = new System.Windows.Forms.BindingSource(this.components);
            this.chAssets = new DevExpress.XtraCharts.ChartControl();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlIMLS = new System.Windows.Forms.Panel();
            this.lblOffshore = new DevExpress.XtraEditors.LabelControl();
            this.lblProperty = new DevExpress.XtraEditors.LabelControl();
            this.lblEquities = new DevExpress.XtraEditors.LabelControl();
            this.lblIMLExposure = new DevExpress.XtraEditors.LabelControl();
            this.teditOffshore = new DevExpress.XtraEditors.TextEdit();
            this.teditProperty = new DevExpress.XtraEditors.TextEdit();
            this.lblIMLHeading = new DevExpress.XtraEditors.LabelControl();
            this.teditEquity = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bsFundAssetInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chAssets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(simpleDiagram3D1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView2)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.pnlIMLS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teditOffshore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teditProperty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teditEquity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bsFundAssetInfo
            // 
            this.bsFundAssetInfo.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Funds.Info.ChartPoint);
            // 
            // chAssets
            // 
            this.chAssets.AppearanceName = "Gray";
            this.chAssets.BorderOptions.Visible = false;
            this.chAssets.DataSource = this.bsFundAssetInfo;
            simpleDiagram3D1.LabelsResolveOverlappingMinIndent = 1;
            simpleDiagram3D1.RotationMatrixSerializable = "1;0;0;0;0;0.5;-0.866025403784439;0;0;0.866025403784439;0.5;0;0;0;0;1";
            this.chAssets.Diagram = simpleDiagram3D1;
            this.chAssets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chAssets.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Center;
            this.chAssets.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.BottomOutside;
            this.chAssets.Legend.Border.Visible = false;
            this.chAssets.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
            this.chAssets.Legend.Font = new System.Drawing.Font("Verdana", 8F);
            this.chAssets.Legend.MarkerSize = new System.Drawing.Size(16, 16);
            this.chAssets.Location = new System.Drawing.Point(2, 2);
            this.chAssets.Name = "chAssets";
            this.chAssets.PaletteName = "The Trees";
            series1.ArgumentDataMember = "Name";
            series1.DataSource = this.bsFundAssetInfo;
            pie3DSeriesLabel1.Border.Visible = false;
            pie3DSeriesLabel1.Font = new System.Drawing.Font("Verdana", 8F);
            pie3DSeriesLabel1.LineLength = 1;
            pie3DSeriesLabel1.LineVisible = true;
            pie3DSeriesLabel1.Position = DevExpress.XtraCharts.PieSeriesLabelPosition.TwoColumns;
            series1.Label = pie3DSeriesLabel1;
            piePointOptions1.PercentOptions.ValueAsPercent = false;
            piePointOptions1.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
            piePointOptions1.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;
            piePointOptions1.ValueNumericOptions.Precision = 0;
            series1.LegendPointOptions = piePointOptions1;
            series1.Name = "Asset Information";
            piePointOptions2.PercentOptions.ValueAsPercent = false;
            piePointOptions2.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;
            piePointOptions2.ValueNumericOptions.Precision = 0;
            series1.PointOptions = piePointOptions2;
            series1.SynchronizePointOptions = false;
            series1.ValueDataMembersSerializable = "Value";
            pie3DSeriesView1.ExplodeMode = DevExpress.XtraCharts.PieExplodeMode.MaxValue;
            pie3DSeriesView1.PieFillStyle.FillMode = DevExpress.XtraCharts.FillMode3D.Gradient;
            polygonGradientFillOptions1.GradientMode = DevExpress.XtraCharts.PolygonGradientMode.TopLeftToBottomRight;
            pie3DSeriesView1.PieFillStyle.Options = polygonGradientFillOptions1;
            series1.View = pie3DSeriesView1;
            this.chAssets.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1};
            pie3DSeriesLabel2.LineVisible = true;
            this.chAssets.SeriesTemplate.Label = pie3DSeriesLabel2;
            this.chAssets.SeriesTemplate.View = pie3DSeriesView2;
            this.chAssets.Size = new System.Drawing.Size(518, 347);
            this.chAssets.TabIndex = 0;
            chartTitle1.Alignment = System.Drawing.StringAlignment.Near;
            chartTitle1.Font = new System.Drawing.Font("Tahoma", 10F);
            chartTitle1.Text = " Asset Allocation";
            this.chAssets.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
        chartTitle1});
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.SystemColors.Control;
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 444);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(522, 41);
            this.pnlButtons.TabIndex = 2;
            this.pnlButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlButtons_Paint);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(438, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&Close";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // pnlIMLS
            // 
            this.pnlIMLS.BackColor = System.Drawing.SystemColors.Control;
            this.pnlIMLS.Controls.Add(this.lblOffshore);
            this.pnlIMLS.Controls.Add(this.lblProperty);
            this.pnlIMLS.Controls.Add(this.lblEquities);
            this.pnlIMLS.Controls.Add(this.lblIMLExposure);
            this.pnlIMLS.Controls.Add(this.teditOffshore);
            this.pnlIMLS.Controls.Add(this.teditProperty);
            this.pnlIMLS.Controls.Add(this.lblIMLHeading);
            this.pnlIMLS.Controls.Add(this.teditEquity);
            this.pnlIMLS.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlIMLS.Location = new System.Drawing.Point(0, 0);
            this.pnlIMLS.Name = "pnlIMLS";
            this.pnlIMLS.Size = new System.Drawing.Size(522, 93);
            this.pnlIMLS.TabIndex = 8;
            // 
            // lblOffshore
            // 
            this.lblOffshore.Location = new System.Drawing.Point(303, 31);
            this.lblOffshore.Name = "lblOffshore";
            this.lblOffshore.Size = new System.Drawing.Size(43, 13);
            this.lblOffshore.TabIndex = 7;
            this.lblOffshore.Text = "Offshore";
            // 
            // lblProperty
            // 
            this.lblProperty.Location = new System.Drawing.Point(226, 31);
            this.lblProperty.Name = "lblProperty";
            this.lblProperty.Size = new System.Drawing.Size(42, 13);
            this.lblProperty.TabIndex = 6;
            this.lblProperty.Text = "Property";
            // 
            // lblEquities
            // 
            this.lblEquities.Location = new System.Drawing.Point(150, 31);
            this.lblEquities.Name = "lblEquities";
            this.lblEquities.Size = new System.Drawing.Size(37, 13);
            this.lblEquities.TabIndex = 5;
            this.lblEquities.Text = "Equities";
            // 
            // lblIMLExposure
            // 
            this.lblIMLExposure.Appearance.Options.UseTextOptions = true;
            this.lblIMLExposure.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblIMLExposure.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblIMLExposure.Location = new System.Drawing.Point(36, 44);
            this.lblIMLExposure.Name = "lblIMLExposure";
            this.lblIMLExposure.Size = new System.Drawing.Size(92, 32);
            this.lblIMLExposure.TabIndex = 4;
            this.lblIMLExposure.Text = "Potential Maximum Portfolio Exposure";
            // 
            // teditOffshore
            // 
            this.teditOffshore.EditValue = "";
            this.teditOffshore.Location = new System.Drawing.Point(285, 50);
            this.teditOffshore.Name = "teditOffshore";
            this.teditOffshore.Properties.Appearance.Options.UseTextOptions = true;
            this.teditOffshore.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.teditOffshore.Properties.Mask.EditMask = "P2";
            this.teditOffshore.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teditOffshore.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teditOffshore.Properties.ReadOnly = true;
            this.teditOffshore.Size = new System.Drawing.Size(80, 20);
            this.teditOffshore.TabIndex = 3;
            // 
            // teditProperty
            // 
            this.teditProperty.EditValue = "";
            this.teditProperty.Location = new System.Drawing.Point(209, 50);
            this.teditProperty.Name = "teditProperty";
            this.teditProperty.Properties.Appearance.Options.UseTextOptions = true;
            this.teditProperty.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.teditProperty.Properties.Mask.EditMask = "P2";
            this.teditProperty.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teditProperty.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teditProperty.Properties.ReadOnly = true;
            this.teditProperty.Size = new System.Drawing.Size(80, 20);
            this.teditProperty.TabIndex = 2;
            // 
            // lblIMLHeading
            // 
            this.lblIMLHeading.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblIMLHeading.Appearance.Options.UseFont = true;
            this.lblIMLHeading.Location = new System.Drawing.Point(12, 3);
            this.lblIMLHeading.Name = "lblIMLHeading";
            this.lblIMLHeading.Size = new System.Drawing.Size(146, 16);
            this.lblIMLHeading.TabIndex = 1;
            this.lblIMLHeading.Text = "Intended Maximum Limits";
            // 
            // teditEquity
            // 
            this.teditEquity.EditValue = "";
            this.teditEquity.Location = new System.Drawing.Point(134, 50);
            this.teditEquity.Name = "teditEquity";
            this.teditEquity.Properties.Appearance.Options.UseTextOptions = true;
            this.teditEquity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.teditEquity.Properties.Mask.EditMask = "P2";
            this.teditEquity.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teditEquity.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teditEquity.Properties.ReadOnly = true;
            this.teditEquity.Size = new System.Drawing.Size(80, 20);
            this.teditEquity.TabIndex = 0;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.chAssets);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 93);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(522, 351);
            this.panelControl1.TabIndex = 9;
            // 
            // FundAssetInfoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(522, 485);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.pnlIMLS);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FundAssetInfoView";
            this.ShowInTaskbar = false;
            this.Text = "FundAssetInfoView";
            ((System.ComponentModel.ISupportInitialize)(this.bsFundAssetInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(simpleDiagram3D1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chAssets)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.pnlIMLS.ResumeLayout(false);
            this.pnlIMLS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teditOffshore.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teditProperty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teditEquity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
