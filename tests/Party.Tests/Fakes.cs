using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Presentation.Party;

namespace Party.Tests
{
    // The user's side of the program's windows (under Xvfb): records the title and text of each that comes up and
    // presses the first of the buttons it has (e.g. Cancel on a screen, OK on a message).
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Shown = new List<string>();
        public readonly List<string> Titles = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks only through the message loop of the thread that started it,
        /// so it can act while a modal window's loop runs on that thread.
        /// </summary>
        private readonly Timer _timer = new Timer { Interval = 50 };

        public Dialogs(params string[] buttons)
        {
            _timer.Tick += (sender, e) =>
            {
                // ToList takes a snapshot, since a click that closes a form changes
                // Application.OpenForms during the loop.
                foreach (var form in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList())
                {
                    // The texts are tried in the order given, so with "&Cancel", "OK" a form
                    // showing both gets Cancel. A button must match the text exactly and be
                    // visible.
                    var press = buttons.Select(text => All(form).OfType<Button>().FirstOrDefault(b => b.Text == text && b.Visible)).FirstOrDefault(b => b != null);
                    // A modal form with none of the buttons is left open and not recorded; the
                    // next tick tries again.
                    if (press == null) continue;
                    Titles.Add(form.Text);
                    // The text of every label on the form, nested ones included, joined with
                    // single spaces in control order.
                    Shown.Add(string.Join(" ", All(form).OfType<Label>().Select(label => label.Text)));
                    press.PerformClick();
                }
            };
            _timer.Start();
        }

        private static IEnumerable<Control> All(Control parent)
        {
            // Depth-first: each control comes before the controls it contains.
            return parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(All(control)));
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }

    // The screens: each holds what the user typed and, when run, presses OK through the presenter's callback.
    public abstract class FakeView : IView
    {
        public string Text { get; set; }
        public void Deactivate() { }
        public void AfterInitialise() { }
        public bool IsDisposed { get { return false; } }
        public void Activate() { }
        public bool NavigationEnabled { get { return false; } }
        public INavigator LayoutNavigator { get { return null; } }
        public void DisableAll(bool disabled) { }
        public void PostCurrentEditor() { }
        public void Dispose() { }
    }

    public class FakeLogonView : FakeView, ILogonView
    {
        public IEntityCollection<Intermediary> Intermediaries { set; get; }
        public Func<bool> TryLogonIntermediary { set; get; }
        public Action ChangePassword { set; get; }
        public string Password { get; set; }
        public Intermediary SelectedIntermediary { get; set; }
        public UserMode UserMode { get; set; }
        public Action NewIntermediary { set; get; }
        public Action IntermediaryChanged { set; get; }
        public IEnumerable<UserMode> UserModes { set; get; }
        public bool AllowUserMode { set; get; }
        /// <summary>
        /// Calls the delegate the presenter set; before that it is null and the call throws.
        /// </summary>
        public bool Execute() { return TryLogonIntermediary(); }
    }

    public class FakeChangePasswordView : FakeView, IChangePasswordView
    {
        public string ExistingPassword { get; set; }
        public string NewPassword { get; set; }
        public string ConfirmNewPassword { get; set; }
        public string ResetCode { get; set; }
        public Func<bool> TryChangePassword { set; get; }
        public Func<bool> TryResetPassword { set; get; }
        /// <summary>
        /// Runs only the change check; this fake never calls the reset delegate.
        /// </summary>
        public bool Execute() { return TryChangePassword(); }
    }

    public class FakeSelectView : FakeView, IPartySelectView
    {
        /// <summary>
        /// Collects every party the presenter adds, in order, including those added as a batch.
        /// </summary>
        public readonly List<PartyCore> Listed = new List<PartyCore>();

        public void Add<T>(IEnumerable<T> parties) where T : PartyCore { Listed.AddRange(parties); }
        public void Add(PartyCore party) { Listed.Add(party); }
        /// <summary>
        /// Matches by the list's equality check on the party, not by id.
        /// </summary>
        public bool Contains<T>(T party) where T : PartyCore { return Listed.Contains(party); }
        public IList<IProxyObject<IPluginService>> AvailableProxies { set; get; }
        public Action<IProxyObject<IPluginService>> SelectProxy { set; get; }
        public bool AllowMultiple { set; get; }
        public bool AllowPerson { set; get; }
        public bool AllowInstitution { set; get; }
        public Func<Type, PartyCore> NewParty { set; get; }
        public Action<PartyCore> EditParty { set; get; }
        public Func<PartyCore, bool> DeleteParty { set; get; }
        public bool AllowSources { set; get; }
        public string CurrentProxy { set; get; }
        public Func<PartyCore, bool> IsPartySelected { set; get; }
        public Func<PartyCore, bool> SelectParty { set; get; }
        public Action<PartyCore> UnselectParty { set; get; }
        public IEnumerable<PartyCore> SelectedParties { set; get; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string ClientSurName { get; set; }
    }
}
