/*
 * A user control kept out of the toolbox whose constructor builds its designer-created
 * ModuleManager field.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace EvvaRex.SalesGear.Interop.Main
{
    [ToolboxItem(false)]
    internal partial class Dummy : UserControl
    {
        public Dummy()
        {
            InitializeComponent();
        }
    }
}
