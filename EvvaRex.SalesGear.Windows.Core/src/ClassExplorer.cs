/*
 * Opens a window with a DevExpress property grid bound to any object, titled with the object's
 * ToString, so its properties can be inspected while the program runs.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvvaRex.SalesGear.Windows.Core
{
	public class ClassExplorer : System.Windows.Forms.Form
	{
		private DevExpress.XtraVerticalGrid.PropertyGridControl pgcExplorer;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Show returns at once and sets no owner; a null argument fails at ToString before the
        /// form is shown.
        /// </summary>
        public static void Explore(object classToExplore) 
        { 
            ClassExplorer cl = new ClassExplorer(classToExplore);
            cl.Text = classToExplore.ToString();
            cl.Show(); 
        }

		public ClassExplorer(object classToExplore)
		{
            InitializeComponent();
			// Bound after InitializeComponent, since the grid is created there.
			this.pgcExplorer.SelectedObject = classToExplore;
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        
        private void InitializeComponent()
        {
            this.pgcExplorer = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.pgcExplorer)).BeginInit();
            this.SuspendLayout();
            // 
            // pgcExplorer
            // 
            this.pgcExplorer.AutoGenerateRows = true;
            this.pgcExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgcExplorer.Location = new System.Drawing.Point(0, 0);
            this.pgcExplorer.Name = "pgcExplorer";
            this.pgcExplorer.Size = new System.Drawing.Size(353, 382);
            this.pgcExplorer.TabIndex = 0;
            // 
            // ClassExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 382);
            this.Controls.Add(this.pgcExplorer);
            this.Name = "ClassExplorer";
            this.Text = "ClassExplorer";
            ((System.ComponentModel.ISupportInitialize)(this.pgcExplorer)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
