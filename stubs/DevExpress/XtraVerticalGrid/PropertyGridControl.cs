// Stands in for DevExpress.XtraVerticalGrid (no package is served): a property grid over the WinForms PropertyGrid.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraVerticalGrid
{
    public class PropertyGridControl : PropertyGrid, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public bool AutoGenerateRows { get; set; } = true;
    }
}
