using System.Drawing;
using System.Windows.Forms;

namespace EvvaRex.SalesGear.Windows.Shared
{
    /// <summary>
    /// Info strip across the top of a report preview; shown when the data behind the report has
    /// changed since the preview was made.
    /// </summary>
    public class MessageBar : UserControl
    {
        private readonly Label _lblMessage;

        public MessageBar()
        {
            _lblMessage = new Label();
            _lblMessage.Dock = DockStyle.Fill;
            _lblMessage.TextAlign = ContentAlignment.MiddleLeft;
            _lblMessage.Text = "The data has changed since this report was created. Refresh the preview to see the changes.";
            Controls.Add(_lblMessage);
            Visible = false;
        }

        public void ToggleMessage(bool show)
        {
            Visible = show;
            if (show)
                BringToFront();
        }
    }
}
