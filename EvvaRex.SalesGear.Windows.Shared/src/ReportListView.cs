/*
 * Shows a modal dialog that lists reports in a check-box list, with a report language option and a
 * colour option. A presenter assigns the four Action callbacks and the Reports collection. Each
 * button click gathers the checked reports and passes them to the matching callback, and does
 * nothing if that callback is null. The language combo and colour box are bound to application
 * settings, which are saved when the form closes. EnableForGenerator presets the language and
 * switches these options on or off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvvaRex.SalesGear.Presentation.Shared;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Windows.Shared
{
    public class ReportListView : ModalView, IReportListView
    {
        #region Declarations
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.PictureBox imgMain;
        private System.Windows.Forms.Label lblhead;
        /// <summary>
        /// Items come from bsReport and display each item's Description; CheckOnClick lets a single
        /// click toggle a check.
        /// </summary>
        private DevExpress.XtraEditors.CheckedListBoxControl clbcReports;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Button btnEmail;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.BindingSource bsReport;
        private DevExpress.XtraEditors.ComboBoxEdit cbeLanguage;
        private System.Windows.Forms.Label lblLanguage;
        private DevExpress.XtraEditors.CheckEdit ceColour;
        #endregion

        #region Initialise
        public ReportListView()
        {
            InitializeComponent();
            // Fills the drop-down from the Languages list, keeping only entries whose
            // Correspondence flag is set.
            cbeLanguage.AddItems(Languages.Items.Where(lng => lng.Correspondence));
        }
        #endregion

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {
            // Draws a separator along the top edge of the button panel, using the form's Width;
            // the panel is docked to the bottom, so the two widths match.
            e.Graphics.DrawLine(SystemPens.ScrollBar, 0, 0, Width, 0);
        }

        #region IReportListView Members

        /// <summary>
        /// The presenter sets these callbacks; a null callback makes its button do nothing.
        /// </summary>
        public Action<System.Collections.Generic.IList<IReport>> Preview
        {
            get; set;
        }

        public Action<System.Collections.Generic.IList<IReport>> Print
        {
            get; set;
        }

        public Action<System.Collections.Generic.IList<IReport>> Email
        {
            get; set;
        }

        public Action<System.Collections.Generic.IList<IReport>> Save
        {
            get; set;
        }

        private IList<IReport> GetCheckedReports()
        {
            // ToList takes a snapshot at click time; with nothing checked the callback gets an
            // empty list, and the Cast expects every bound item to be an IReport.
            return clbcReports.CheckedItems.Cast<IReport>().ToList();
        }

        public System.Collections.Generic.ICollection<IReport> Reports
        {
            set
            {
                // Rebinding rebuilds the list items, so the auto-check below must come after it;
                // with zero or several reports nothing is pre-checked.
                bsReport.DataSource = value;
                // check the current report if there is only one report 
                if (clbcReports.ItemCount == 1)
                {
                    clbcReports.SetItemChecked(0, true);
                }
            }
        }

        public EvvaRex.SalesGear.Reference.Shared.Language Language
        {
            // The cast expects EditValue to hold a Language object, which
            // cbeLanguage_ParseEditValue produces from a name.
            get { return (EvvaRex.SalesGear.Reference.Shared.Language)cbeLanguage.EditValue; }
            // Only the name is stored, and ParseEditValue turns it back into a Language; value
            // must not be null here.
            set { cbeLanguage.EditValue = value.Name; }
        }

        public Boolean Colour
        {
            get { return ceColour.Checked; }
            set { ceColour.Checked = value; } 
        }

        /// <summary>
        /// With enable false, the language controls are disabled and hidden, but the colour box is
        /// only disabled and stays visible. A specified language is applied even when the controls
        /// are disabled.
        /// </summary>
        public void EnableForGenerator(Boolean enable, EvvaRex.SalesGear.Reference.Shared.Language specifiedLanguage)
        {
            // if a language has been specified, use that language
            if ((ReferenceObject<String>)specifiedLanguage != null)
            {
                Language = specifiedLanguage;
            }

            ceColour.Enabled = enable;
            cbeLanguage.Enabled = enable;
            lblLanguage.Enabled = enable;
            cbeLanguage.Visible = enable;
            lblLanguage.Visible = enable;
        }
        #endregion

        public void CloseDialog()
        {
            // Setting DialogResult closes the modal form and ShowDialog returns OK; the Close
            // button returns Cancel through its own DialogResult.
            this.DialogResult = DialogResult.OK;
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // if the user clicked on the preview button and the preview event has a subscriber, 
            // then notify it with the new event information
            if (Preview != null)
            {
                Preview(GetCheckedReports());
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // if the user clicked on the print button and the print event has a subscriber,
            // then notify it with the new event information
            if (Print != null)
            {
                Print(GetCheckedReports());
            }
        }

        private void btnEmail_Click(object sender, EventArgs e)
        {
            // if the user clicked on the email button and the email event has a subscriber, 
            // then notify it with the new event information
            if (Email != null)
            {
                Email(GetCheckedReports());
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // if the user clicked on the save button and the save event has a subscriber,
            // then notify it with the new event information
            if (Save != null)
            {
                Save(GetCheckedReports());
            }
        }

        // save the reference to the new report print style on dialog closure since it maintains state
        private void ReportListView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The bindings already push each change into the settings as it happens, so this only
            // writes them to storage; it runs for every close path, OK or Cancel.
            Properties.Settings.Default.Save();
        }

        // Translate the language name entered to a language object
        private void cbeLanguage_ParseEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            // Values that are not strings, such as an existing Language object, pass through
            // unchanged.
            if(e.Value.GetType() != typeof(System.String))
            {
                return;
            }

            // Exact, case-sensitive match on Name; yields null when no language matches.
            e.Value = Languages.Items.FirstOrDefault(lg => lg.Name == (String)e.Value);

            // When no match is found, Handled stays false and e.Value is left null.
            e.Handled = e.Value != null;
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both option controls bind to Settings.Default ("Language" and "PrintInColour") with
        /// OnPropertyChanged, so settings update on every edit. bsReport starts with the
        /// IReportGenerator type as its schema until the Reports setter replaces it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.imgMain = new System.Windows.Forms.PictureBox();
            this.lblhead = new System.Windows.Forms.Label();
            this.clbcReports = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.bsReport = new System.Windows.Forms.BindingSource(this.components);
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnEmail = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.cbeLanguage = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.ceColour = new DevExpress.XtraEditors.CheckEdit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbcReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceColour.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.SystemColors.Control;
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 235);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(395, 41);
            this.pnlButtons.TabIndex = 8;
            this.pnlButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlButtons_Paint);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(311, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "&Close";
            // 
            // imgMain
            // 
            this.imgMain.Image = Properties.Resources.PrintOptionsMenuWord_32;
            this.imgMain.Location = new System.Drawing.Point(8, 8);
            this.imgMain.Name = "imgMain";
            this.imgMain.Size = new System.Drawing.Size(32, 32);
            this.imgMain.TabIndex = 7;
            this.imgMain.TabStop = false;
            // 
            // lblhead
            // 
            this.lblhead.AutoSize = true;
            this.lblhead.Font = new System.Drawing.Font("Arial", 11.75F);
            this.lblhead.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblhead.Location = new System.Drawing.Point(58, 22);
            this.lblhead.Name = "lblhead";
            this.lblhead.Size = new System.Drawing.Size(111, 18);
            this.lblhead.TabIndex = 0;
            this.lblhead.Text = "Select Reports";
            // 
            // clbcReports
            // 
            this.clbcReports.Appearance.Options.UseTextOptions = true;
            this.clbcReports.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.clbcReports.CheckOnClick = true;
            this.clbcReports.DataSource = this.bsReport;
            this.clbcReports.DisplayMember = "Description";
            this.clbcReports.HorizontalScrollbar = true;
            this.clbcReports.Location = new System.Drawing.Point(61, 56);
            this.clbcReports.Name = "clbcReports";
            this.clbcReports.Size = new System.Drawing.Size(244, 117);
            this.clbcReports.TabIndex = 1;
            // 
            // bsReport
            // 
            this.bsReport.DataSource = typeof(EvvaRex.SalesGear.Presentation.Shared.IReportGenerator);
            // 
            // btnPreview
            // 
            this.btnPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPreview.Location = new System.Drawing.Point(311, 56);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 25);
            this.btnPreview.TabIndex = 2;
            this.btnPreview.Text = "Pre&view";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnEmail
            // 
            this.btnEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEmail.Location = new System.Drawing.Point(312, 118);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Size = new System.Drawing.Size(75, 25);
            this.btnEmail.TabIndex = 4;
            this.btnEmail.Text = "&E-mail";
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(312, 149);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrint.Location = new System.Drawing.Point(312, 87);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 25);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "&Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // cbeLanguage
            // 
            this.cbeLanguage.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", Properties.Settings.Default, "Language", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbeLanguage.EditValue = "";
            this.cbeLanguage.Location = new System.Drawing.Point(176, 207);
            this.cbeLanguage.Name = "cbeLanguage";
            this.cbeLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeLanguage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbeLanguage.Size = new System.Drawing.Size(128, 20);
            this.cbeLanguage.TabIndex = 7;
            this.cbeLanguage.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.cbeLanguage_ParseEditValue);
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(58, 210);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(94, 13);
            this.lblLanguage.TabIndex = 6;
            this.lblLanguage.Text = "Report Language:";
            // 
            // ceColour
            // 
            this.ceColour.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", Properties.Settings.Default, "PrintInColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ceColour.EditValue = Properties.Settings.Default.PrintInColour;
            this.ceColour.Location = new System.Drawing.Point(59, 179);
            this.ceColour.Name = "ceColour";
            this.ceColour.Properties.Caption = "Use Colour?";
            this.ceColour.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ceColour.Size = new System.Drawing.Size(132, 18);
            this.ceColour.TabIndex = 9;
            // 
            // ReportListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(395, 276);
            this.Controls.Add(this.ceColour);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.cbeLanguage);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnEmail);
            this.Controls.Add(this.clbcReports);
            this.Controls.Add(this.lblhead);
            this.Controls.Add(this.imgMain);
            this.Controls.Add(this.pnlButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(386, 312);
            this.Name = "ReportListView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reports";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReportListView_FormClosing);
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbcReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceColour.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}    
