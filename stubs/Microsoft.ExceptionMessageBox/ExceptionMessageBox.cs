// Stand-in for SQL Server's ExceptionMessageBox (Microsoft.ExceptionMessageBox.dll): shows an
// exception's message, the messages of its inner exceptions and its details in a plain MessageBox.
using System;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.SqlServer.MessageBox
{
    public class ExceptionMessageBox
    {
        private readonly Exception _exception;

        public ExceptionMessageBox(Exception exception)
        {
            _exception = exception;
        }

        public DialogResult Show(IWin32Window owner)
        {
            var text = new StringBuilder();
            for (Exception e = _exception; e != null; e = e.InnerException)
            {
                text.AppendLine(e.Message);
            }
            text.AppendLine();
            text.AppendLine("Details:");
            text.Append(_exception.ToString());
            string caption = _exception.Source ?? Application.ProductName;
            return System.Windows.Forms.MessageBox.Show(owner, text.ToString(), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}

namespace Microsoft.ExceptionMessageBox
{
    // Files import this namespace too; it holds nothing they use.
    internal static class NamespaceMarker
    {
    }
}
