namespace EvvaRex.SalesGear.Interop.Main
{
    partial class Dummy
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
            this.mmDummy = new BranoMex.Hydra.ModuleManager();
            this.SuspendLayout();
            // 
            // mmDummy
            // 
            this.mmDummy.Host = null;
            // 
            // Dummy
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Dummy";
            this.ResumeLayout(false);

        }

        private BranoMex.Hydra.ModuleManager mmDummy;

        #endregion

    }
}
