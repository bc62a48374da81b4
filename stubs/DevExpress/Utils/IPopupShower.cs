// Stands in for DevExpress (no package is served): what the drop-down buttons open.
using System.Drawing;

namespace DevExpress
{
    /// <summary>A popup menu or container that opens at a screen point.</summary>
    public interface IPopupShower
    {
        void ShowPopup(Point screenLocation);
    }
}
