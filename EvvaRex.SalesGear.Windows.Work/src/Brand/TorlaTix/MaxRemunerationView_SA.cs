/*
 * A WinForms user control that shows two remuneration records side by side in a DevExpress layout,
 * each in its own group with a scaling percentage, a calculated percentage and a tick box. Each
 * record goes into its own ObjectBindingSource through a property setter. The designer binds the
 * editors to Percentage, CalculatedPercentage and Standard on that source, and attaches a
 * PropertyStateProvider to it. The setter also sizes the scaling mask from the agreement's
 * decimals. Callers should assign both records before Activate, which shows or hides each group
 * according to whether its record is set.
 */
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work.Brand.TorlaTix;
using EvvaRex.SalesGear.Presentation.Work.Remunerations;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work.Brand.TorlaTix
{
    /// <summary>
    /// Lets the adviser set the contribution-based and asset-based remuneration side by side, each
    /// with a scaling percentage, a calculated percentage and a commonly-selected flag.
    /// </summary>
    public class MaxRemunerationView_SA : MaxRemunerationViewGen_SA, IMaxRemunerationView_SA
    {
        private System.ComponentModel.IContainer components;
        private LayoutControl lcRemuneration;
        private LayoutControlGroup lcgRoot;
        private LayoutControlGroup lcGrpCommission;
        /// <summary>
        /// The DataSource of this binding source is the only store for the contribution-based
        /// record; the UpfrontRemuneration getter reads it back, so there is no separate field.
        /// </summary>
        private ObjectBindingSource obsUpfrontRemuneration;
        /// <summary>
        /// Attached to obsUpfrontRemuneration with this control as its container, so it follows
        /// whichever record is currently assigned.
        /// </summary>
        private PropertyStateProvider eepUpfrontRemuneration;
        private LayoutControlGroup lcgRemuneration;
        private EmptySpaceItem emptySpaceItem3;
        /// <summary>
        /// Bound two-way to Percentage with a default Binding, so a typed value reaches the record
        /// when the editor validates, not on each keystroke.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit teUpfrontRemunerationPerc;
        private LayoutControlItem lcUpfrontRemunerationPerc;
        /// <summary>
        /// Bound to Standard with OnPropertyChanged, so each tick writes to the record at once.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit ceUpfrontRemunerationStandard;
        private LayoutControlItem lciUpfrontRemunerationStandard;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlGroup lcgUpfrontRemuneration;
        /// <summary>
        /// Bound to CalculatedPercentage; its P3 mask is never changed at run time.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit teUpfrontRemunerationCalcPerc;
        private LayoutControlItem lciUpfrontRemunerationCalcPerc;
        /// <summary>
        /// Plays the same role as obsUpfrontRemuneration, but for the asset-based record.
        /// </summary>
        private ObjectBindingSource obsAssetRemuneration;
        private PropertyStateProvider eepAssetRemuneration;
        private DevExpress.XtraEditors.TextEdit teAssetRemunerationCalcPerc;
        private DevExpress.XtraEditors.CheckEdit ceAssetRemunerationStandard;
        private DevExpress.XtraEditors.TextEdit teAssetRemunerationPerc;
        private LayoutControlGroup lcgAssetRemuneration;
        private LayoutControlItem lciAssetRemunerationStandard;
        private LayoutControlItem lciAssetRemunerationPerc;
        private LayoutControlItem lciAssetRemunerationCalcPerc;
        private EmptySpaceItem emptySpaceItem6;
        private SimpleLabelItem sliVATNote;
        private SimpleLabelItem sliPercentageNote;
        private EmptySpaceItem emptySpaceItem5;
        private EmptySpaceItem emptySpaceItem9;
        private EmptySpaceItem emptySpaceItem10;
        private EmptySpaceItem emptySpaceItem11;
        private EmptySpaceItem emptySpaceItem7;
        private EmptySpaceItem emptySpaceItem8;
        private SimpleLabelItem sliNoteheading;

        public MaxRemunerationView_SA()
        {
            InitializeComponent();
        }

        public override void Activate()
        {
            base.Activate();

            // Visibility is recomputed only here, so a remuneration assigned after activation
            // stays hidden or shown until the next Activate.
            lcgUpfrontRemuneration.Visibility =
                UpfrontRemuneration != null
                    ? LayoutVisibility.Always
                    : LayoutVisibility.Never;
            // Each group is checked on its own, so either, both or neither may show. The 20-wide
            // spacer between them is not touched here.
            lcgAssetRemuneration.Visibility =
                AssetRemuneration != null
                    ? LayoutVisibility.Always
                    : LayoutVisibility.Never;
        }

        /// <summary>
        /// Getter returns null until a Remuneration is assigned, because the designer sets the
        /// DataSource to the Remuneration type and the 'as' cast turns that into null.
        /// </summary>
        public Remuneration UpfrontRemuneration
        {
            get
            {
                return obsUpfrontRemuneration.DataSource as Remuneration;
            }
            set
            {
                // Assign the data source before the mask so bindings pick up the new object even
                // when it is null.
                obsUpfrontRemuneration.DataSource = value;

                // On null, the scaling mask keeps the precision of the previous object; Activate
                // then hides the group.
                if (value != null)
                {
                    // Only the scaling field follows the agreement; the calculated field keeps the
                    // designer's P3. NumberOfDecimals 4 gives "P4", so 0.0125 shows as 1.2500 %.
                    teUpfrontRemunerationPerc.Properties.Mask.EditMask =
                        string.Format("P{0}",
                                      value.RemunerationAgreementInfo.
                                          NumberOfDecimals);
                }
            }
        }

        public Remuneration AssetRemuneration
        {
            get
            {
                return obsAssetRemuneration.DataSource as Remuneration;
            }
            set
            {
                // Same ordering and null rule as UpfrontRemuneration.
                obsAssetRemuneration.DataSource = value;

                if (value != null)
                {
                    // With NumberOfDecimals 2 the mask is "P2", the same as the designer default.
                    // With 0 it becomes "P0", so 0.0125 shows as 1 %.
                    teAssetRemunerationPerc.Properties.Mask.EditMask =
                        string.Format("P{0}",
                                      value.RemunerationAgreementInfo.
                                          NumberOfDecimals);
                }
            }
        }

        public string VATNoteText
        {
            // Replaces the designer's default VAT wording; there is no getter.
            set
            {
                sliVATNote.Text = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the binding sources and state providers created on components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Runs after the components are released, so the base class finishes its own cleanup
            // last.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a tree from the root group to lcgRemuneration. That group holds the two 216-wide
        /// groups at x 0 and x 236 with a 20-wide spacer between them, then the note heading and
        /// two note labels below. The BeginInit and EndInit pairs, including those on obsView and
        /// eepView, make the layout resolve only once all items are set up.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.lcRemuneration = new DevExpress.XtraLayout.LayoutControl();
            this.teAssetRemunerationCalcPerc = new DevExpress.XtraEditors.TextEdit();
            this.obsAssetRemuneration = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.ceAssetRemunerationStandard = new DevExpress.XtraEditors.CheckEdit();
            this.teAssetRemunerationPerc = new DevExpress.XtraEditors.TextEdit();
            this.teUpfrontRemunerationCalcPerc = new DevExpress.XtraEditors.TextEdit();
            this.obsUpfrontRemuneration = new EvvaRex.SalesGear.Windows.Core.ObjectBindingSource(this.components);
            this.ceUpfrontRemunerationStandard = new DevExpress.XtraEditors.CheckEdit();
            this.teUpfrontRemunerationPerc = new DevExpress.XtraEditors.TextEdit();
            this.lcgRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgRemuneration = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgUpfrontRemuneration = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcUpfrontRemunerationPerc = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciUpfrontRemunerationStandard = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciUpfrontRemunerationCalcPerc = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.sliVATNote = new DevExpress.XtraLayout.SimpleLabelItem();
            this.sliPercentageNote = new DevExpress.XtraLayout.SimpleLabelItem();
            this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem11 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcgAssetRemuneration = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciAssetRemunerationStandard = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciAssetRemunerationPerc = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciAssetRemunerationCalcPerc = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.sliNoteheading = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lcGrpCommission = new DevExpress.XtraLayout.LayoutControlGroup();
            this.eepUpfrontRemuneration = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            this.eepAssetRemuneration = new EvvaRex.SalesGear.Windows.Core.PropertyStateProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRemuneration)).BeginInit();
            this.lcRemuneration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teAssetRemunerationCalcPerc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsAssetRemuneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAssetRemunerationStandard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teAssetRemunerationPerc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUpfrontRemunerationCalcPerc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsUpfrontRemuneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceUpfrontRemunerationStandard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUpfrontRemunerationPerc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRemuneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgUpfrontRemuneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUpfrontRemunerationPerc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUpfrontRemunerationStandard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUpfrontRemunerationCalcPerc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliVATNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliPercentageNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgAssetRemuneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAssetRemunerationStandard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAssetRemunerationPerc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAssetRemunerationCalcPerc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliNoteheading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGrpCommission)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepUpfrontRemuneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepAssetRemuneration)).BeginInit();
            this.SuspendLayout();
            // 
            // lcRemuneration
            // 
            this.lcRemuneration.AllowCustomizationMenu = false;
            this.lcRemuneration.Controls.Add(this.teAssetRemunerationCalcPerc);
            this.lcRemuneration.Controls.Add(this.ceAssetRemunerationStandard);
            this.lcRemuneration.Controls.Add(this.teAssetRemunerationPerc);
            this.lcRemuneration.Controls.Add(this.teUpfrontRemunerationCalcPerc);
            this.lcRemuneration.Controls.Add(this.ceUpfrontRemunerationStandard);
            this.lcRemuneration.Controls.Add(this.teUpfrontRemunerationPerc);
            this.lcRemuneration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcRemuneration.Location = new System.Drawing.Point(0, 0);
            this.lcRemuneration.Name = "lcRemuneration";
            this.lcRemuneration.OptionsView.UseSkinIndents = false;
            this.lcRemuneration.Root = this.lcgRoot;
            this.lcRemuneration.Size = new System.Drawing.Size(786, 366);
            this.lcRemuneration.TabIndex = 30;
            this.lcRemuneration.Text = "layoutControl1";
            // 
            // teAssetRemunerationCalcPerc
            // 
            this.teAssetRemunerationCalcPerc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAssetRemuneration, "CalculatedPercentage", true));
            this.teAssetRemunerationCalcPerc.Location = new System.Drawing.Point(369, 97);
            this.teAssetRemunerationCalcPerc.Name = "teAssetRemunerationCalcPerc";
            this.teAssetRemunerationCalcPerc.Properties.Mask.EditMask = "P3";
            this.teAssetRemunerationCalcPerc.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teAssetRemunerationCalcPerc.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teAssetRemunerationCalcPerc.Size = new System.Drawing.Size(75, 20);
            this.teAssetRemunerationCalcPerc.StyleController = this.lcRemuneration;
            this.teAssetRemunerationCalcPerc.TabIndex = 54;
            // 
            // obsAssetRemuneration
            // 
            this.obsAssetRemuneration.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Remunerations.Remuneration);
            // 
            // ceAssetRemunerationStandard
            // 
            this.ceAssetRemunerationStandard.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAssetRemuneration, "Standard", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ceAssetRemunerationStandard.Location = new System.Drawing.Point(244, 38);
            this.ceAssetRemunerationStandard.Name = "ceAssetRemunerationStandard";
            this.ceAssetRemunerationStandard.Properties.Caption = "Commonly Selected";
            this.ceAssetRemunerationStandard.Size = new System.Drawing.Size(200, 19);
            this.ceAssetRemunerationStandard.StyleController = this.lcRemuneration;
            this.ceAssetRemunerationStandard.TabIndex = 53;
            // 
            // teAssetRemunerationPerc
            // 
            this.teAssetRemunerationPerc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsAssetRemuneration, "Percentage", true));
            this.teAssetRemunerationPerc.Location = new System.Drawing.Point(369, 67);
            this.teAssetRemunerationPerc.Name = "teAssetRemunerationPerc";
            this.teAssetRemunerationPerc.Properties.Mask.EditMask = "P2";
            this.teAssetRemunerationPerc.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teAssetRemunerationPerc.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teAssetRemunerationPerc.Size = new System.Drawing.Size(75, 20);
            this.teAssetRemunerationPerc.StyleController = this.lcRemuneration;
            this.teAssetRemunerationPerc.TabIndex = 52;
            // 
            // teUpfrontRemunerationCalcPerc
            // 
            this.teUpfrontRemunerationCalcPerc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsUpfrontRemuneration, "CalculatedPercentage", true));
            this.teUpfrontRemunerationCalcPerc.Location = new System.Drawing.Point(133, 97);
            this.teUpfrontRemunerationCalcPerc.Name = "teUpfrontRemunerationCalcPerc";
            this.teUpfrontRemunerationCalcPerc.Properties.Mask.EditMask = "P3";
            this.teUpfrontRemunerationCalcPerc.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teUpfrontRemunerationCalcPerc.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teUpfrontRemunerationCalcPerc.Size = new System.Drawing.Size(75, 20);
            this.teUpfrontRemunerationCalcPerc.StyleController = this.lcRemuneration;
            this.teUpfrontRemunerationCalcPerc.TabIndex = 51;
            // 
            // obsUpfrontRemuneration
            // 
            this.obsUpfrontRemuneration.DataSource = typeof(EvvaRex.SalesGear.Domain.Work.Remunerations.Remuneration);
            // 
            // ceUpfrontRemunerationStandard
            // 
            this.ceUpfrontRemunerationStandard.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsUpfrontRemuneration, "Standard", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ceUpfrontRemunerationStandard.Location = new System.Drawing.Point(8, 38);
            this.ceUpfrontRemunerationStandard.Name = "ceUpfrontRemunerationStandard";
            this.ceUpfrontRemunerationStandard.Properties.Caption = "Commonly Selected";
            this.ceUpfrontRemunerationStandard.Size = new System.Drawing.Size(200, 19);
            this.ceUpfrontRemunerationStandard.StyleController = this.lcRemuneration;
            this.ceUpfrontRemunerationStandard.TabIndex = 50;
            // 
            // teUpfrontRemunerationPerc
            // 
            this.teUpfrontRemunerationPerc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.obsUpfrontRemuneration, "Percentage", true));
            this.teUpfrontRemunerationPerc.Location = new System.Drawing.Point(133, 67);
            this.teUpfrontRemunerationPerc.Name = "teUpfrontRemunerationPerc";
            this.teUpfrontRemunerationPerc.Properties.Mask.EditMask = "P2";
            this.teUpfrontRemunerationPerc.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.teUpfrontRemunerationPerc.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teUpfrontRemunerationPerc.Size = new System.Drawing.Size(75, 20);
            this.teUpfrontRemunerationPerc.StyleController = this.lcRemuneration;
            this.teUpfrontRemunerationPerc.TabIndex = 49;
            // 
            // lcgRoot
            // 
            this.lcgRoot.AllowDrawBackground = false;
            this.lcgRoot.CustomizationFormText = "Root";
            this.lcgRoot.GroupBordersVisible = false;
            this.lcgRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgRemuneration});
            this.lcgRoot.Location = new System.Drawing.Point(0, 0);
            this.lcgRoot.Name = "Root";
            this.lcgRoot.OptionsItemText.TextToControlDistance = 5;
            this.lcgRoot.Size = new System.Drawing.Size(786, 366);
            this.lcgRoot.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgRoot.Text = "Root";
            this.lcgRoot.TextVisible = false;
            // 
            // lcgRemuneration
            // 
            this.lcgRemuneration.AllowDrawBackground = false;
            this.lcgRemuneration.CustomizationFormText = "Remuneration";
            this.lcgRemuneration.GroupBordersVisible = false;
            this.lcgRemuneration.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgUpfrontRemuneration,
            this.emptySpaceItem3,
            this.sliVATNote,
            this.sliPercentageNote,
            this.emptySpaceItem9,
            this.emptySpaceItem10,
            this.emptySpaceItem11,
            this.lcgAssetRemuneration,
            this.emptySpaceItem5,
            this.emptySpaceItem7,
            this.emptySpaceItem8,
            this.sliNoteheading});
            this.lcgRemuneration.Location = new System.Drawing.Point(0, 0);
            this.lcgRemuneration.Name = "lcgRemuneration";
            this.lcgRemuneration.OptionsItemText.TextToControlDistance = 5;
            this.lcgRemuneration.Size = new System.Drawing.Size(786, 366);
            this.lcgRemuneration.Text = "Remuneration";
            // 
            // lcgUpfrontRemuneration
            // 
            this.lcgUpfrontRemuneration.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lcgUpfrontRemuneration.AppearanceGroup.Options.UseFont = true;
            this.lcgUpfrontRemuneration.AppearanceGroup.Options.UseTextOptions = true;
            this.lcgUpfrontRemuneration.CustomizationFormText = "As and when Remuneration";
            this.lcgUpfrontRemuneration.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcUpfrontRemunerationPerc,
            this.emptySpaceItem1,
            this.lciUpfrontRemunerationStandard,
            this.lciUpfrontRemunerationCalcPerc});
            this.lcgUpfrontRemuneration.Location = new System.Drawing.Point(0, 10);
            this.lcgUpfrontRemuneration.Name = "lcgUpfrontRemuneration";
            this.lcgUpfrontRemuneration.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.lcgUpfrontRemuneration.OptionsItemText.TextToControlDistance = 5;
            this.lcgUpfrontRemuneration.Size = new System.Drawing.Size(216, 115);
            this.lcgUpfrontRemuneration.Text = "As and when Remuneration";
            // 
            // lcUpfrontRemunerationPerc
            // 
            this.lcUpfrontRemunerationPerc.Control = this.teUpfrontRemunerationPerc;
            this.lcUpfrontRemunerationPerc.CustomizationFormText = "Scaling %";
            this.lcUpfrontRemunerationPerc.Location = new System.Drawing.Point(20, 29);
            this.lcUpfrontRemunerationPerc.MaxSize = new System.Drawing.Size(190, 30);
            this.lcUpfrontRemunerationPerc.MinSize = new System.Drawing.Size(190, 30);
            this.lcUpfrontRemunerationPerc.Name = "lcUpfrontRemunerationPerc";
            this.lcUpfrontRemunerationPerc.Size = new System.Drawing.Size(190, 30);
            this.lcUpfrontRemunerationPerc.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcUpfrontRemunerationPerc.Text = "Scaling %";
            this.lcUpfrontRemunerationPerc.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lcUpfrontRemunerationPerc.TextSize = new System.Drawing.Size(100, 13);
            this.lcUpfrontRemunerationPerc.TextToControlDistance = 5;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 29);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(20, 30);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(20, 1);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(20, 60);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciUpfrontRemunerationStandard
            // 
            this.lciUpfrontRemunerationStandard.Control = this.ceUpfrontRemunerationStandard;
            this.lciUpfrontRemunerationStandard.CustomizationFormText = "Commonly Selected";
            this.lciUpfrontRemunerationStandard.Location = new System.Drawing.Point(0, 0);
            this.lciUpfrontRemunerationStandard.Name = "lciUpfrontRemunerationStandard";
            this.lciUpfrontRemunerationStandard.Size = new System.Drawing.Size(210, 29);
            this.lciUpfrontRemunerationStandard.Text = "Commonly Selected";
            this.lciUpfrontRemunerationStandard.TextSize = new System.Drawing.Size(0, 0);
            this.lciUpfrontRemunerationStandard.TextToControlDistance = 0;
            this.lciUpfrontRemunerationStandard.TextVisible = false;
            // 
            // lciUpfrontRemunerationCalcPerc
            // 
            this.lciUpfrontRemunerationCalcPerc.Control = this.teUpfrontRemunerationCalcPerc;
            this.lciUpfrontRemunerationCalcPerc.CustomizationFormText = "% of Premium";
            this.lciUpfrontRemunerationCalcPerc.Location = new System.Drawing.Point(20, 59);
            this.lciUpfrontRemunerationCalcPerc.MaxSize = new System.Drawing.Size(190, 30);
            this.lciUpfrontRemunerationCalcPerc.MinSize = new System.Drawing.Size(190, 30);
            this.lciUpfrontRemunerationCalcPerc.Name = "lciUpfrontRemunerationCalcPerc";
            this.lciUpfrontRemunerationCalcPerc.Size = new System.Drawing.Size(190, 30);
            this.lciUpfrontRemunerationCalcPerc.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciUpfrontRemunerationCalcPerc.Text = "% of Premium";
            this.lciUpfrontRemunerationCalcPerc.TextSize = new System.Drawing.Size(100, 20);
            this.lciUpfrontRemunerationCalcPerc.TextToControlDistance = 5;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(452, 0);
            this.emptySpaceItem3.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(334, 125);
            this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // sliVATNote
            // 
            this.sliVATNote.CustomizationFormText = "All Remuneration Fee percentages are VAT inclusive.";
            this.sliVATNote.Location = new System.Drawing.Point(5, 165);
            this.sliVATNote.Name = "sliVATNote";
            this.sliVATNote.Size = new System.Drawing.Size(781, 23);
            this.sliVATNote.Text = "All Remuneration Fee percentages are VAT inclusive.";
            this.sliVATNote.TextSize = new System.Drawing.Size(484, 13);
            // 
            // sliPercentageNote
            // 
            this.sliPercentageNote.CustomizationFormText = "Asset Remuneration Fee percentage is the same for Transfer, Once-Off and Schedule" +
                "d investments.";
            this.sliPercentageNote.Location = new System.Drawing.Point(5, 188);
            this.sliPercentageNote.Name = "sliPercentageNote";
            this.sliPercentageNote.Size = new System.Drawing.Size(781, 23);
            this.sliPercentageNote.Text = "Asset Remuneration Fee percentage is the same for Transfer, Once-Off and Scheduled" +
                " investments.";
            this.sliPercentageNote.TextSize = new System.Drawing.Size(484, 13);
            // 
            // emptySpaceItem9
            // 
            this.emptySpaceItem9.CustomizationFormText = "emptySpaceItem9";
            this.emptySpaceItem9.Location = new System.Drawing.Point(0, 165);
            this.emptySpaceItem9.MaxSize = new System.Drawing.Size(5, 0);
            this.emptySpaceItem9.MinSize = new System.Drawing.Size(5, 10);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(5, 23);
            this.emptySpaceItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem9.Text = "emptySpaceItem9";
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem10
            // 
            this.emptySpaceItem10.CustomizationFormText = "emptySpaceItem10";
            this.emptySpaceItem10.Location = new System.Drawing.Point(0, 188);
            this.emptySpaceItem10.MaxSize = new System.Drawing.Size(5, 0);
            this.emptySpaceItem10.MinSize = new System.Drawing.Size(5, 10);
            this.emptySpaceItem10.Name = "emptySpaceItem10";
            this.emptySpaceItem10.Size = new System.Drawing.Size(5, 23);
            this.emptySpaceItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem10.Text = "emptySpaceItem10";
            this.emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem11
            // 
            this.emptySpaceItem11.CustomizationFormText = "emptySpaceItem11";
            this.emptySpaceItem11.Location = new System.Drawing.Point(0, 211);
            this.emptySpaceItem11.Name = "emptySpaceItem11";
            this.emptySpaceItem11.Size = new System.Drawing.Size(786, 155);
            this.emptySpaceItem11.Text = "emptySpaceItem11";
            this.emptySpaceItem11.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcgAssetRemuneration
            // 
            this.lcgAssetRemuneration.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lcgAssetRemuneration.AppearanceGroup.Options.UseFont = true;
            this.lcgAssetRemuneration.CustomizationFormText = "lcgAssetRemuneration";
            this.lcgAssetRemuneration.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciAssetRemunerationStandard,
            this.lciAssetRemunerationPerc,
            this.lciAssetRemunerationCalcPerc,
            this.emptySpaceItem6});
            this.lcgAssetRemuneration.Location = new System.Drawing.Point(236, 10);
            this.lcgAssetRemuneration.Name = "lcgAssetRemuneration";
            this.lcgAssetRemuneration.OptionsItemText.TextToControlDistance = 5;
            this.lcgAssetRemuneration.Size = new System.Drawing.Size(216, 115);
            this.lcgAssetRemuneration.Text = "Asset Remuneration";
            // 
            // lciAssetRemunerationStandard
            // 
            this.lciAssetRemunerationStandard.Control = this.ceAssetRemunerationStandard;
            this.lciAssetRemunerationStandard.CustomizationFormText = "layoutControlItem2";
            this.lciAssetRemunerationStandard.Location = new System.Drawing.Point(0, 0);
            this.lciAssetRemunerationStandard.Name = "lciAssetRemunerationStandard";
            this.lciAssetRemunerationStandard.Size = new System.Drawing.Size(210, 29);
            this.lciAssetRemunerationStandard.Text = "lciAssetRemunerationStandard";
            this.lciAssetRemunerationStandard.TextSize = new System.Drawing.Size(0, 0);
            this.lciAssetRemunerationStandard.TextToControlDistance = 0;
            this.lciAssetRemunerationStandard.TextVisible = false;
            // 
            // lciAssetRemunerationPerc
            // 
            this.lciAssetRemunerationPerc.Control = this.teAssetRemunerationPerc;
            this.lciAssetRemunerationPerc.CustomizationFormText = "layoutControlItem1";
            this.lciAssetRemunerationPerc.Location = new System.Drawing.Point(20, 29);
            this.lciAssetRemunerationPerc.MaxSize = new System.Drawing.Size(190, 30);
            this.lciAssetRemunerationPerc.MinSize = new System.Drawing.Size(190, 30);
            this.lciAssetRemunerationPerc.Name = "lciAssetRemunerationPerc";
            this.lciAssetRemunerationPerc.Size = new System.Drawing.Size(190, 30);
            this.lciAssetRemunerationPerc.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciAssetRemunerationPerc.Text = "Scaling %";
            this.lciAssetRemunerationPerc.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciAssetRemunerationPerc.TextSize = new System.Drawing.Size(100, 13);
            this.lciAssetRemunerationPerc.TextToControlDistance = 5;
            // 
            // lciAssetRemunerationCalcPerc
            // 
            this.lciAssetRemunerationCalcPerc.Control = this.teAssetRemunerationCalcPerc;
            this.lciAssetRemunerationCalcPerc.CustomizationFormText = "layoutControlItem3";
            this.lciAssetRemunerationCalcPerc.Location = new System.Drawing.Point(20, 59);
            this.lciAssetRemunerationCalcPerc.MaxSize = new System.Drawing.Size(190, 30);
            this.lciAssetRemunerationCalcPerc.MinSize = new System.Drawing.Size(190, 30);
            this.lciAssetRemunerationCalcPerc.Name = "lciAssetRemunerationCalcPerc";
            this.lciAssetRemunerationCalcPerc.Size = new System.Drawing.Size(190, 30);
            this.lciAssetRemunerationCalcPerc.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciAssetRemunerationCalcPerc.Text = "% of Fund";
            this.lciAssetRemunerationCalcPerc.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.lciAssetRemunerationCalcPerc.TextSize = new System.Drawing.Size(100, 13);
            this.lciAssetRemunerationCalcPerc.TextToControlDistance = 5;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 29);
            this.emptySpaceItem6.MaxSize = new System.Drawing.Size(20, 0);
            this.emptySpaceItem6.MinSize = new System.Drawing.Size(20, 10);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(20, 60);
            this.emptySpaceItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem6.Text = "emptySpaceItem6";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(216, 10);
            this.emptySpaceItem5.MaxSize = new System.Drawing.Size(20, 10);
            this.emptySpaceItem5.MinSize = new System.Drawing.Size(1, 10);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(20, 115);
            this.emptySpaceItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            this.emptySpaceItem7.Location = new System.Drawing.Point(0, 125);
            this.emptySpaceItem7.MaxSize = new System.Drawing.Size(0, 20);
            this.emptySpaceItem7.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(786, 17);
            this.emptySpaceItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem7.Text = "emptySpaceItem7";
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.CustomizationFormText = "emptySpaceItem8";
            this.emptySpaceItem8.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem8.MaxSize = new System.Drawing.Size(0, 10);
            this.emptySpaceItem8.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(452, 10);
            this.emptySpaceItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem8.Text = "emptySpaceItem8";
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // sliNoteheading
            // 
            this.sliNoteheading.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.sliNoteheading.AppearanceItemCaption.Options.UseFont = true;
            this.sliNoteheading.CustomizationFormText = "NOTE:";
            this.sliNoteheading.Location = new System.Drawing.Point(0, 142);
            this.sliNoteheading.Name = "sliNoteheading";
            this.sliNoteheading.Size = new System.Drawing.Size(786, 23);
            this.sliNoteheading.Text = "NOTE:";
            this.sliNoteheading.TextSize = new System.Drawing.Size(484, 13);
            // 
            // lcGrpCommission
            // 
            this.lcGrpCommission.CustomizationFormText = "Commission";
            this.lcGrpCommission.Location = new System.Drawing.Point(0, 0);
            this.lcGrpCommission.Name = "lcGrpCommission";
            this.lcGrpCommission.OptionsItemText.TextToControlDistance = 5;
            this.lcGrpCommission.Size = new System.Drawing.Size(610, 163);
            this.lcGrpCommission.Text = "Commission";
            // 
            // eepUpfrontRemuneration
            // 
            this.eepUpfrontRemuneration.ContainerControl = this;
            this.eepUpfrontRemuneration.DataSource = this.obsUpfrontRemuneration;
            // 
            // eepAssetRemuneration
            // 
            this.eepAssetRemuneration.ContainerControl = this;
            this.eepAssetRemuneration.DataSource = this.obsAssetRemuneration;
            // 
            // MaxRemunerationView_SA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lcRemuneration);
            this.Name = "MaxRemunerationView_SA";
            this.Size = new System.Drawing.Size(786, 366);
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRemuneration)).EndInit();
            this.lcRemuneration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.teAssetRemunerationCalcPerc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsAssetRemuneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAssetRemunerationStandard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teAssetRemunerationPerc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUpfrontRemunerationCalcPerc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obsUpfrontRemuneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceUpfrontRemunerationStandard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUpfrontRemunerationPerc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgRemuneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgUpfrontRemuneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUpfrontRemunerationPerc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUpfrontRemunerationStandard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciUpfrontRemunerationCalcPerc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliVATNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliPercentageNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgAssetRemuneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAssetRemunerationStandard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAssetRemunerationPerc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAssetRemunerationCalcPerc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliNoteheading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGrpCommission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepUpfrontRemuneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepAssetRemuneration)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
