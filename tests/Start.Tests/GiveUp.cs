using System;
using System.Linq;
using System.Windows.Forms;

namespace Start.Tests
{
    /// <summary>
    /// When a test that waits on the program's windows gives up: only after the program has made no step for a time
    /// that leaves room for a machine many times slower than this one, counted from its last step (a window opened,
    /// closed, shown, hidden or retitled, or a step the test notes), so that only a hang ends a test.
    /// </summary>
    internal sealed class GiveUp
    {
        private static readonly TimeSpan Room = TimeSpan.FromMinutes(5);
        private DateTime _last = DateTime.Now;
        private string _screen;

        /// <summary>
        /// Notes a step the test has seen the program make.
        /// </summary>
        public void Step()
        {
            _last = DateTime.Now;
        }

        /// <summary>
        /// Whether the program has made no step for the whole room (a change of its windows counts as one).
        /// </summary>
        public bool Due
        {
            get
            {
                var screen = string.Join("|", Application.OpenForms.Cast<Form>().Select(f => f.GetHashCode() + " " + f.Visible + " " + f.Text));
                if (screen != _screen)
                {
                    _screen = screen;
                    Step();
                }
                return DateTime.Now - _last > Room;
            }
        }
    }
}
