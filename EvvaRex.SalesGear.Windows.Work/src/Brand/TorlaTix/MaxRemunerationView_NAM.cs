/*
 * Shows two commissions, upfront and asset-based, each through its own binding source, whose data
 * source the presenter swaps in through the properties. Both sources start with the Remuneration
 * type as data source, so the editors built by CreateGroup can bind to its members before any
 * object arrives. Setting a commission shows its group, and setting null hides it. The getters
 * return null until an object is assigned, because the type itself is not a Remuneration.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Presentation.Work.Brand.TorlaTix;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work.Brand.TorlaTix
{
    /// <summary>
    /// Namibian remuneration: the upfront and the asset-based commission, each with its scaling
    /// percentage, calculated percentage and commonly-selected flag. A group shows only when its
    /// commission is set.
    /// </summary>
    public class MaxRemunerationView_NAM : MaxRemunerationViewGen_NAM, IMaxRemunerationView_NAM
    {
        /// <summary>
        /// Owns both binding sources, so disposing it in Dispose disposes them too.
        /// </summary>
        private IContainer components;
        private ObjectBindingSource obsUpfrontCommission;
        private ObjectBindingSource obsAssetCommission;
        private GroupBox grpUpfrontCommission;
        private GroupBox grpAssetCommission;
        private Label lblVATNote;

        public MaxRemunerationView_NAM()
        {
            InitializeComponent();
        }

        public Remuneration UpfrontCommission
        {
            get { return obsUpfrontCommission.DataSource as Remuneration; }
            set
            {
                obsUpfrontCommission.DataSource = value;
                // A null commission hides the group together with its editors.
                grpUpfrontCommission.Visible = value != null;
            }
        }

        public Remuneration AssetCommission
        {
            get { return obsAssetCommission.DataSource as Remuneration; }
            set
            {
                obsAssetCommission.DataSource = value;
                grpAssetCommission.Visible = value != null;
            }
        }

        public string VATNoteText
        {
            set { lblVATNote.Text = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A group box with the three editors of one commission, bound to its binding source.
        /// </summary>
        private static GroupBox CreateGroup(string text, ObjectBindingSource source, int top)
        {
            // Groups start hidden, and only the commission setters show them.
            var group = new GroupBox { Text = text, Location = new Point(8, top), Size = new Size(460, 80), Visible = false };
            var percentage = new TextEdit { Location = new Point(130, 20), Size = new Size(100, 20) };
            percentage.DataBindings.Add(new Binding("EditValue", source, "Percentage", true));
            var calculated = new TextEdit { Location = new Point(130, 48), Size = new Size(100, 20) };
            // The calculated percentage is display only and is never edited here.
            calculated.Properties.ReadOnly = true;
            calculated.DataBindings.Add(new Binding("EditValue", source, "CalculatedPercentage", true));
            var standard = new CheckEdit { Location = new Point(250, 20), Size = new Size(150, 20) };
            standard.Properties.Caption = "Commonly Selected";
            // The Commonly Selected flag writes on every change, while the scaling percentage
            // waits until its editor validates.
            standard.DataBindings.Add(new Binding("EditValue", source, "Standard", true, DataSourceUpdateMode.OnPropertyChanged));
            group.Controls.Add(new Label { Text = "Scaling %", Location = new Point(8, 22), Size = new Size(120, 20) });
            group.Controls.Add(percentage);
            group.Controls.Add(new Label { Text = "% of Premium", Location = new Point(8, 50), Size = new Size(120, 20) });
            group.Controls.Add(calculated);
            group.Controls.Add(standard);
            return group;
        }

        /// <summary>
        /// Groups are 80 high and stacked 88 apart. The first spans from top 8 to 88, the second
        /// from 96 to 176, and the VAT note sits at 184, inside the 210 height.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.obsUpfrontCommission = new ObjectBindingSource(this.components);
            this.obsAssetCommission = new ObjectBindingSource(this.components);
            this.lblVATNote = new Label();
            ((ISupportInitialize)(this.obsView)).BeginInit();
            ((ISupportInitialize)(this.eepView)).BeginInit();
            this.SuspendLayout();
            this.obsUpfrontCommission.DataSource = typeof(Remuneration);
            this.obsAssetCommission.DataSource = typeof(Remuneration);
            this.grpUpfrontCommission = CreateGroup("Upfront Commission", this.obsUpfrontCommission, 8);
            this.grpAssetCommission = CreateGroup("Asset Commission", this.obsAssetCommission, 96);
            // 
            // lblVATNote
            // 
            this.lblVATNote.Location = new Point(8, 184);
            this.lblVATNote.Name = "lblVATNote";
            this.lblVATNote.Size = new Size(460, 20);
            this.lblVATNote.Text = "All Remuneration Fee percentages are VAT inclusive.";
            // 
            // MaxRemunerationView_NAM
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grpUpfrontCommission);
            this.Controls.Add(this.grpAssetCommission);
            this.Controls.Add(this.lblVATNote);
            this.Name = "MaxRemunerationView_NAM";
            this.Size = new Size(480, 210);
            ((ISupportInitialize)(this.obsView)).EndInit();
            ((ISupportInitialize)(this.eepView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
