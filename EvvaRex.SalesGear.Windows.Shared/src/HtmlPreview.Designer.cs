namespace EvvaRex.SalesGear.Windows.Shared
{
    partial class HtmlPreview
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.wbPreview = new EvvaRex.SalesGear.Windows.Core.WebBrowserEx();
            this.mbNote = new EvvaRex.SalesGear.Windows.Shared.MessageBar();
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).BeginInit();
            this.SuspendLayout();
            // 
            // wbPreview
            // 
            this.wbPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbPreview.Location = new System.Drawing.Point(0, 0);
            this.wbPreview.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbPreview.Name = "wbPreview";
            this.wbPreview.Size = new System.Drawing.Size(711, 385);
            this.wbPreview.TabIndex = 0;
            // 
            // mbNote
            // 
            this.mbNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mbNote.BackColor = System.Drawing.SystemColors.Info;
            this.mbNote.Location = new System.Drawing.Point(0, 0);
            this.mbNote.Name = "mbNote";
            this.mbNote.Size = new System.Drawing.Size(711, 24);
            this.mbNote.TabIndex = 1;
            // 
            // HtmlPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.mbNote);
            this.Controls.Add(this.wbPreview);
            this.Name = "HtmlPreview";
            this.Size = new System.Drawing.Size(711, 385);
            this.Text = "Lekker wereld";
            ((System.ComponentModel.ISupportInitialize)(this.obsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eepView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private EvvaRex.SalesGear.Windows.Core.WebBrowserEx wbPreview;
        private MessageBar mbNote;

    }
}
