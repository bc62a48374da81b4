namespace EvvaRex.SalesGear.Windows.Work
{
    partial class SubmissionQueuedView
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubmissionQueuedView));
            this.label1 = new System.Windows.Forms.Label();
            this.btnSubmissionList = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(251, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "The finalisor case has been queued for submission.";
            // 
            // btnSubmissionList
            // 
            this.btnSubmissionList.Image = global::EvvaRex.SalesGear.Windows.Work.Properties.Resources.base_envelope_16;
            this.btnSubmissionList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSubmissionList.Location = new System.Drawing.Point(66, 56);
            this.btnSubmissionList.Name = "btnSubmissionList";
            this.btnSubmissionList.Size = new System.Drawing.Size(94, 29);
            this.btnSubmissionList.TabIndex = 1;
            this.btnSubmissionList.Text = "Show Queue";
            this.btnSubmissionList.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSubmissionList.UseVisualStyleBackColor = true;
            this.btnSubmissionList.Click += new System.EventHandler(this.btnSubmissionList_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(166, 56);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(62, 29);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // SubmissionQueuedView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(295, 98);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnSubmissionList);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SubmissionQueuedView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Queued";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSubmissionList;
        private System.Windows.Forms.Button btnOK;
    }
}
