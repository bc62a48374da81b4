/*
 * Runs real WinForms and DevExpress controls on the test thread: the shell's message dialogs, a
 * bound editor's rule error, the menu's recent-items list and the editor tree's navigation. A
 * modal dialog blocks the call under test. A WinForms timer, started beforehand and ticking on the
 * dialog's own message loop, therefore finds and clicks the wanted button. Forms are shown so
 * their controls are created and their bindings run.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Windows.Core;
using Xunit;

namespace Presentation.Tests
{
    // The shell's dialogs (under Xvfb): which button gives which answer.
    public class MessagingServiceTests
    {
        // Presses the button with this text on the dialog once it is up.
        private static void PressWhenShown(string text)
        {
            // A WinForms timer ticks on this thread while the modal dialog pumps messages, so it
            // must start before the call that shows the dialog.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Copies the open forms first, then searches every button in them, however deeply
                // nested, for the first with exactly this text.
                var button = Application.OpenForms.Cast<Form>().ToList().SelectMany(Buttons).FirstOrDefault(b => b.Text == text);
                // The dialog is not up yet; try again on the next tick.
                if (button == null) return;
                // Stopped before the click so it cannot fire again on a later dialog.
                timer.Dispose();
                button.PerformClick();
            };
            timer.Start();
        }

        private static IEnumerable<Button> Buttons(Control parent)
        {
            // Direct buttons first, then those inside each child control, depth first.
            return parent.Controls.OfType<Button>().Concat(parent.Controls.Cast<Control>().SelectMany(Buttons));
        }

        /// <summary>
        /// A yes/no dialog agrees on Yes and declines on No; an OK/Cancel dialog agrees on OK and
        /// declines on Cancel.
        /// </summary>
        [Theory]
        [InlineData(true, "Yes", true)]
        [InlineData(true, "No", false)]
        [InlineData(false, "OK", true)]
        [InlineData(false, "Cancel", false)]
        public void AskAgreesOnYesOrOk(bool yesNo, string button, bool agreed)
        {
            PressWhenShown(button);
            Assert.Equal(agreed, new MessagingService().Ask("Title", "Delete?", "", "", yesNo));
        }

        /// <summary>
        /// With two options, the second ("Reset recommendations") gives index 1 and Cancel gives 2,
        /// one past the last option.
        /// </summary>
        [Theory]
        [InlineData("Reset recommendations", 1)]
        [InlineData("Cancel", 2)]
        public void ChooseGivesTheOptionsIndexAndCancelBeyondThem(string button, int choice)
        {
            PressWhenShown(button);
            Assert.Equal(choice, new MessagingService().Choose("Would you like to: ", "Reset all", "Reset recommendations"));
        }
    }

    // A bound editor shows the rule error of the client's property.
    public class PropertyStateProviderTests
    {
        [Fact]
        public void EditorShowsTheSurnameRuleError()
        {
            var client = Client.New("Smith");
            using (var form = new Form())
            {
                var edit = new TextEdit();
                form.Controls.Add(edit);
                // Binds the editor's value to the client's Surname.
                edit.DataBindings.Add("EditValue", client, "Surname");
                // Given the form and the client as its data source, the provider puts the client's
                // rule errors on the bound editors.
                var provider = new PropertyStateProvider(form) { DataSource = client };
                // Shown so the controls and their bindings exist.
                form.Show();

                // Empty surname: the rule's message appears on the editor, padding trimmed.
                client.Surname = "";
                Assert.Equal("Surname is required.", edit.ErrorText.Trim());

                // A valid surname clears the error.
                client.Surname = "Jones";
                Assert.True(string.IsNullOrWhiteSpace(edit.ErrorText));
                // The provider is disposed before the form.
                provider.Dispose();
            }
        }
    }

    // The recent work items of the application menu: a pinned one is found checked by its name.
    public class MruListTests
    {
        public class Recent : IMruItem
        {
            public bool Pinned { get; set; }
            public string Description { get; set; }
        }

        [Fact]
        public void APinnedItemIsCheckedByItsName()
        {
            using (var panel = new Panel())
            {
                // A list drawn into a bare panel; both other arguments are null.
                var list = new MruList<Recent>(panel, null, null);
                list.Add(new Recent { Description = "Retirement", Pinned = true });
                list.Add(new Recent { Description = "Education" });

                // Looked up by Description: only the pinned item reports true.
                Assert.True(list.GetLabelChecked("Retirement"));
                Assert.False(list.GetLabelChecked("Education"));
            }
        }
    }

    // An editor's tree of pages, the last with steps of its own (as tabs): Next steps through them too.
    public class TreeControllerTests
    {
        public class Steps : INavigator
        {
            /// <summary>
            /// Current step, 0 to 2.
            /// </summary>
            public int At;
            public INavigator GetChild() { return null; }
            /// <summary>
            /// 0 is First, 2 is Last, 1 is Middle.
            /// </summary>
            public NavigationState Status { get { return At == 0 ? NavigationState.First : At == 2 ? NavigationState.Last : NavigationState.Middle; } }
            public bool First() { At = 0; return true; }
            /// <summary>
            /// Moves and reports true only below 2; at 2 it stays and reports false.
            /// </summary>
            public bool Next() { return At < 2 && ++At > 0; }
            /// <summary>
            /// The mirror of Next: moves only above 0.
            /// </summary>
            public bool Previous() { return At > 0 && --At >= 0; }
            public bool Last() { At = 2; return true; }
        }

        public class PageView : Control, IView
        {
            public INavigator LayoutNavigator { get; set; }
            public bool NavigationEnabled { get { return true; } }
            public void Activate() { }
            public void Deactivate() { }
            public void AfterInitialise() { }
            public void DisableAll(bool disabled) { }
            public void PostCurrentEditor() { }
        }

        public class Page : Presenter<PageView>
        {
            public Page(PageView view) : base(view) { }
        }

        /// <summary>
        /// A tree node whose presenter is the page it was given; the root's is null.
        /// </summary>
        public class PageNode : PresentationNode
        {
            private readonly IPresenter _page;
            /// <summary>
            /// Its subject is a new client named by the node text.
            /// </summary>
            public PageNode(string text, IPresenter page) : base(Client.New(text), text) { _page = page; }
            public override int ImageIndex { get { return 0; } }
            protected override IPresenter ResolvePresenter() { return _page; }
        }

        [Fact]
        public void NextStepsOnWithinTheLastPage()
        {
            var steps = new Steps();
            var root = new PageNode("Quote", null);
            root.AddChild(new PageNode("Contract", new Page(new PageView())));
            root.AddChild(new PageNode("Product", new Page(new PageView { LayoutNavigator = steps })));
            using (var form = new Form())
            {
                var tree = new TreeView();
                var pane = new Panel();
                form.Controls.AddRange(new Control[] { tree, pane });
                // The controller gets the tree, the pane pages show in, a busy indicator and null,
                // and builds its tree from root.
                var controller = new TreeController(tree, pane, new FakeWaiting(), null) { RootNode = root };
                form.Show();

                // One Next lands on Product, the page with its own steps.
                Assert.True(controller.Next());
                Assert.Equal("Product", tree.SelectedNode.Text);
                // The user picks the product's second tab: Next is offered.
                steps.At = 1;
                // Status is a set of flags; on the middle step Next is among them.
                Assert.Equal(NavigationState.Next, controller.Status & NavigationState.Next);

                // Next now moves the product's steps rather than the tree. The steps reach 2 and,
                // with the tree on its last page too, Status is just Last.
                controller.Next();
                Assert.Equal(2, steps.At);
                Assert.Equal(NavigationState.Last, controller.Status);
            }
        }
    }
}
