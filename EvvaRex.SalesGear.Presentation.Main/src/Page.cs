using System.Windows.Forms;

namespace EvvaRex.SalesGear.Presentation.Main
{
    /// <summary>
    /// One page of the options dialog. The dialog sets ParentView when it takes the page in, and
    /// calls LoadOptions before it shows and SaveOptions after it is accepted.
    /// </summary>
    public class Page : UserControl
    {
        public IOptionsView ParentView { get; set; }

        public virtual void LoadOptions()
        {
        }

        public virtual void SaveOptions()
        {
        }
    }
}
