using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraWizard;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Windows.Main;
using EvvaRex.SalesGear.Windows.Party;
using EvvaRex.SalesGear.Windows.Shared;
using EvvaRex.SalesGear.Windows.Work;
using Unity;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Start.Tests
{
    /// <summary>
    /// The main window as the start shows it (Application.Run of the main form, behind the expiry check), driven from
    /// a timer inside its message loop as a user drives it: the new-work wizard, a tab in view, a client refused and
    /// saved, and Exit.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// The user's steps, one at a time: each waits until the window shows what it needs, then acts after the tick
        /// returns, as a user's click comes from the message loop. A step that waits in vain (GiveUp) or throws ends the
        /// run with what was open on the screen. Each waits, too, until the program has gone idle since the last step:
        /// the editor brings its ribbon to the page shown only then (a loaded machine can tick in between).
        /// </summary>
        public sealed class User : IDisposable
        {
            private readonly Form _main;
            private readonly Timer _timer = new Timer { Interval = 100 };
            private readonly List<Tuple<string, Func<bool>, Action>> _steps = new List<Tuple<string, Func<bool>, Action>>();
            private int _step;
            private bool _busy;
            private bool _idle;
            private GiveUp _giveUp;

            public User(Form main)
            {
                _main = main;
                _timer.Tick += Tick;
                Application.ThreadException += Thrown;
                Application.Idle += Idle;
            }

            public string Failure { get; private set; }

            public bool Done { get { return _step == _steps.Count; } }

            public User Step(string name, Func<bool> ready, Action act)
            {
                _steps.Add(Tuple.Create(name, ready, act));
                return this;
            }

            public void Run()
            {
                _giveUp = new GiveUp();
                _timer.Start();
                Application.Run(_main);
            }

            private void Tick(object sender, EventArgs e)
            {
                if (Failure != null)
                {
                    // The dialogs the program opens after a failure are closed too, one a tick, then the window.
                    var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (dialog != null) dialog.Close();
                    else _main.Dispose();
                    return;
                }
                if (_busy) return;
                if (Done)
                {
                    if (_giveUp.Due) Fail("the last step: the window stayed open");
                    return;
                }
                var step = _steps[_step];
                bool ready;
                try { ready = _idle && step.Item2(); }
                catch (Exception ex) { Fail(step.Item1 + ": " + ex); return; }
                if (!ready)
                {
                    if (_giveUp.Due) Fail(step.Item1 + ": not reached");
                    return;
                }
                _busy = true;
                _main.BeginInvoke((Action)(() =>
                {
                    _busy = false;
                    _idle = false;
                    _step++;
                    _giveUp.Step();
                    try { step.Item3(); }
                    catch (Exception ex) { Fail(step.Item1 + ": " + ex); }
                }));
            }

            private void Idle(object sender, EventArgs e)
            {
                _idle = true;
            }

            private void Thrown(object sender, ThreadExceptionEventArgs e)
            {
                Fail("thrown after " + (_step == 0 ? "the start" : _steps[_step - 1].Item1) + ": " + e.Exception);
            }

            // Notes what the screen shows, closes the dialogs and ends the loop.
            private void Fail(string failure)
            {
                if (Failure != null) return;
                Failure = failure + Environment.NewLine + string.Join(Environment.NewLine, Application.OpenForms.Cast<Form>()
                    .Select(f => f.GetType().Name + ": " + f.Text + " " + string.Join(" / ", StartTests.All(f).Where(c => c.Visible && c.Text != "").Select(c => c.Text))));
            }

            public void Dispose()
            {
                _timer.Dispose();
                Application.ThreadException -= Thrown;
                Application.Idle -= Idle;
            }
        }

        public static T Dialog<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
        }

        public static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        internal static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        // Presses the dialog's OK: false, the dialog being closed.
        private static bool Close(Form dialog)
        {
            Press(dialog, "OK");
            return false;
        }

        // The wizard's button of the text, as the user presses it.
        public static void Press(Control owner, string text)
        {
            StartTests.All(owner).OfType<Button>().Single(b => b.Text == text && b.Enabled && WhatTheUserSeesTests.Usable(b)).PerformClick();
        }

        public static void ClickNode(TreeView tree, TreeNode node)
        {
            Assert.True(WhatTheUserSeesTests.Usable(tree), tree.Name + " can't be used");
            tree.SelectedNode = node;
            Raise(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, node.Bounds.X, node.Bounds.Y));
        }

        public static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        // Double-clicks the grid's row: the pointer over it, then the double click, as the grid gets it from the mouse.
        private static void DoubleClickRow(GridControl grid, Func<object, bool> row)
        {
            var view = (GridView)grid.MainView;
            var rows = StartTests.All(grid).OfType<DataGridView>().Single();
            for (var i = 0; i < rows.RowCount; i++)
            {
                var bounds = rows.GetRowDisplayRectangle(i, false);
                var point = rows.PointToScreen(new Point(bounds.Left + Math.Max(bounds.Width / 2, rows.RowHeadersWidth + 10), bounds.Top + bounds.Height / 2));
                var hit = view.CalcHitInfo(grid.PointToClient(point));
                if (!hit.InRow || !row(view.GetRow(hit.RowHandle))) continue;
                Cursor.Position = point;
                Raise(rows, "OnDoubleClick", EventArgs.Empty);
                return;
            }
            throw new InvalidOperationException("No such row is shown.");
        }

        // The page the editor's tree shows.
        private static string Page(IPresenter editor)
        {
            return Field<TreeView>(editor.View, "tvExplorer").SelectedNode.Text;
        }

        // A client as the user completes one in its tab, saved as an earlier session left it.
        public static Person NewClient(IUnityContainer container, string firstNames, string surname)
        {
            var client = container.Resolve<IPartyService>().New<Person>();
            client.Title = Titles.Mrs;
            client.FirstNames = firstNames;
            client.Surname = surname;
            client.DateOfBirth = new DateTime(1982, 3, 14);
            client.Gender = Genders.Female;
            client.Education = EducationStatuses.Grade12;
            client.Occupation = OccupationInfos.Unemployed;
            client.MonthlyIncome = 0;
            client.DailyActivities.SetAnswer(client.DailyActivities.Info.Questions[0], 100);
            container.Resolve<IPartyService>().SaveChanges(client);
            return client;
        }

        // The shown layout's tab of that caption, with its tabbed group, for the user to click its header.
        public static Tuple<DevExpress.XtraLayout.TabbedControlGroup, DevExpress.XtraLayout.LayoutGroup> Tab(Control owner, string caption)
        {
            return StartTests.All(owner).OfType<DevExpress.XtraLayout.LayoutControl>().Where(l => l.Visible)
                .SelectMany(l => l.Items.OfType<DevExpress.XtraLayout.TabbedControlGroup>())
                .SelectMany(t => t.TabPages.Where(p => p.Text == caption).Select(p => Tuple.Create(t, p))).FirstOrDefault();
        }

        // The page the new-work wizard shows.
        private static bool Shows(CreateNewWorkView wizard, string page)
        {
            return Field<WizardControl>(wizard, "wcNewWork").SelectedPage == Field<BaseWizardPage>(wizard, page) && WhatTheUserSeesTests.Usable(Field<BaseWizardPage>(wizard, page));
        }

        // The item's node clicked where the user sees it in the selection's tree (not under the strip of Add and Remove),
        // then the strip's Add.
        public static void Pick(SelectItemsView items, TreeNode node)
        {
            var tree = Field<TreeView>(items, "tvAvailable");
            var strip = StartTests.All(items).OfType<ToolStrip>().Single();
            var add = strip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Add");
            Assert.True(tree.ClientRectangle.Contains(node.Bounds) && !strip.RectangleToScreen(strip.ClientRectangle).IntersectsWith(tree.RectangleToScreen(node.Bounds)), node.Text + " is not in view");
            ClickNode(tree, node);
            Assert.True(WhatTheUserSeesTests.Usable(strip) && add.Visible && add.Enabled && strip.ClientRectangle.Contains(add.Bounds), "Add can't be used");
            add.PerformClick();
        }

        // The funds the Select funds dialog offers, all taken.
        public static void TakeFunds()
        {
            var items = StartTests.All(Dialog<Form>()).OfType<SelectItemsView>().Single();
            var available = Field<TreeView>(items, "tvAvailable");
            foreach (var fund in Nodes(available.Nodes).Where(n => n.Nodes.Count == 0).ToList())
            {
                available.SelectedNode = fund;
                Field<DevExpress.XtraBars.BarItem>(items, "bbiAdd").PerformClick();
            }
            Press(Dialog<Form>(), "&OK");
        }

        // The value typed into the box, and the box left, as its binding writes it.
        public static void Type(DevExpress.XtraEditors.BaseEdit box, object value)
        {
            box.EditValue = value;
            box.DataBindings[0].WriteValue();
        }

        // The shown check box of the name.
        internal static DevExpress.XtraEditors.CheckEdit Ticks(Control owner, string name)
        {
            return StartTests.All(owner).OfType<DevExpress.XtraEditors.CheckEdit>().SingleOrDefault(c => c.Name == name && c.Visible);
        }

        // The check box ticked, as its binding writes it.
        private static void Tick(Control owner, string name)
        {
            Ticks(owner, name).Checked = true;
            Ticks(owner, name).DataBindings[0].WriteValue();
        }

        // On the risk product's page in view (not the one before): the life ticked as its life covered, the cover typed, a
        // level cover, Calculate.
        private static Control Cover(MainView main, Person life, decimal amount, Control before)
        {
            var product = StartTests.All(main).OfType<EvvaRex.SalesGear.Windows.Risk.RiskProductView>().Single(v => v.Visible && v != before);
            var lives = (GridView)Field<GridControl>(product, "gridControl1").MainView;
            lives.SetRowCellValue(Enumerable.Range(0, lives.DataRowCount).Single(i => ((EvvaRex.SalesGear.Core.Sparse.SparseEntry<EvvaRex.SalesGear.Domain.Work.Roles.Role, PartyCore>)lives.GetRow(i)).Description == life.FullName),
                Field<DevExpress.XtraGrid.Columns.GridColumn>(product, "gcSelect"), true);
            Type(Field<DevExpress.XtraEditors.TextEdit>(product, "edtCoverRequired"), amount);
            var increases = StartTests.All(product).OfType<DevExpress.XtraEditors.ComboBoxEdit>().Single(c => c.Name == "cbScheduledAnnualCoverIncrease");
            increases.SelectedItem = increases.Properties.Items.Cast<object>().Single(i => i.ToString() == "Level");
            Field<DevExpress.XtraEditors.SimpleButton>(product, "btnCalculate").PerformClick();
            return product;
        }

        // The Greenlight contracts (by their name) with their commission choice, and their included products' lives and covers.
        internal static IEnumerable<string> Covers(IEnumerable<EvvaRex.SalesGear.Domain.Work.Contracts.Contract> contracts)
        {
            return contracts.OfType<EvvaRex.SalesGear.Interop.Risk.GreenlightContract>().SelectMany(c => c.Products.OfType<EvvaRex.SalesGear.Interop.Risk.RiskProduct>().Where(p => p.Included)
                .Select(p => c + " " + c.ChosenCommissionPaymentOption + ": " + p.Roles.Single(r => r.Info.Type == EvvaRex.SalesGear.Domain.Work.Roles.Info.RoleType.LifeCovered).Party.FullName
                    + " " + p + " " + p.CoverAmount.ToString("0")));
        }

        // The program started again on its user database: the adviser (005120) logs on and double-clicks the work item in My
        // Work; the steps given (noting what they see) reopen it and end the program. What was noted.
        private static List<string> Reopened(ProgramContainer program, Func<User, List<string>, User> reopen)
        {
            var container = program.Container;
            Assert.True(program.Main.Login(container.Resolve<IIntermediaryService>().GetByCode("005120")));
            container.Resolve<EvvaRex.SalesGear.Core.IUIContext>().SetContext(EvvaRex.SalesGear.Core.UserModes._1);
            var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
            var seen = new List<string>();
            using (var user = new User(main))
            {
                reopen(user.Step("My Work", () => main.Visible && StartTests.ActiveTab(container) is WorkListPresenter && StartTests.All(main).OfType<WorkListView>().Single().Visible,
                    () => DoubleClickRow(Field<GridControl>(StartTests.All(main).OfType<WorkListView>().Single(), "gcWorkItems"), r => r is BaseWorkItem)), seen);
                user.Run();

                Assert.True(user.Failure == null, user.Failure);
                Assert.True(user.Done);
            }
            return seen;
        }

        // The user's way through the new-work wizard from the ribbon's New: the category of its menu, the products, the
        // clients (their rows double-clicked), Finish. Notes the summary's clients and products, then the title of the
        // new work's editor, the tab in view, titled as its presenter once the window is idle.
        public static User NewWork(User user, IUnityContainer container, string category, string[] products, Person[] clients, List<string> summary)
        {
            var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
            var tabs = Field<DevExpress.XtraTab.XtraTabControl>(main, "tcHost");
            CreateNewWorkView wizard = null;
            IPresenter editor = null;
            return user
                .Step("New", () => main.Visible, () => StartTests.Ribbon(container, "bbiNew").PerformClick())
                .Step(category, () => (wizard = Dialog<CreateNewWorkView>()) != null, () =>
                {
                    var menu = Field<TreeView>(wizard, "tvMenu");
                    ClickNode(menu, Nodes(menu.Nodes).Single(n => n.Text == category));
                    Press(wizard, "Next >");
                })
                .Step("the products", () => Shows(wizard, "wpSelectItems") && StartTests.All(wizard).OfType<SelectItemsView>().Any(), () =>
                {
                    var items = StartTests.All(wizard).OfType<SelectItemsView>().Single();
                    foreach (var product in products)
                        Pick(items, Nodes(Field<TreeView>(items, "tvAvailable").Nodes).Single(n => n.Text == product));
                    Press(wizard, "Next >");
                })
                // The client list laid out, so that the pointer can be put on its rows.
                .Step("the clients", () => Shows(wizard, "wpSelectParties")
                    && StartTests.All(wizard).OfType<PartySelectView>().Any(v => WhatTheUserSeesTests.Usable(StartTests.All(v).OfType<DataGridView>().First())), () =>
                {
                    var persons = Field<GridControl>(StartTests.All(wizard).OfType<PartySelectView>().Single(), "gcPersons");
                    foreach (var client in clients)
                        DoubleClickRow(persons, row => row is Person && ((Person)row).Id == client.Id);
                    Press(wizard, "Next >");
                })
                .Step("summary", () => Shows(wizard, "wpSummary"), () =>
                {
                    foreach (var list in new[] { "lbParties", "lbProducts" })
                    {
                        Assert.True(WhatTheUserSeesTests.Usable(Field<Control>(wizard, list)), list + " can't be used");
                        summary.AddRange(Field<DevExpress.XtraEditors.ImageListBoxControl>(wizard, list).Items.Select(i => i.ToString()));
                    }
                    Press(wizard, "Finish");
                })
                .Step("the editor", () => Dialog<Form>() == main && (editor = StartTests.ActiveTab(container)) is EditorPresenter
                    && tabs.SelectedTabPage.Tag == editor && tabs.SelectedTabPage.Text == editor.Text, () => summary.Add(tabs.SelectedTabPage.Text));
        }

        [Fact]
        public void NewWorkWizardTakesTheCategoryAProductAndTwoClientsToTheEditorInViewAndExitEndsTheProgram()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                var clients = new[] { NewClient(container, "Selma", "Haufiku"), NewClient(container, "Maria", "Shikongo") };
                var adviser = StartTests.NewAdviser(container, "5120", "Nghipandulwa");
                Assert.True(program.Main.Login(adviser));
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                CreateNewWorkView wizard = null;
                var tabs = Field<DevExpress.XtraTab.XtraTabControl>(main, "tcHost");
                IPresenter editor = null;
                var summary = new List<string>();
                Func<IList<BaseWorkItem>> work = () => container.Resolve<IWorkService>().GetAllByIntermediary(adviser);
                var mail = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Mail");
                Directory.CreateDirectory(mail);
                var mailed = Directory.GetDirectories(mail);

                using (var user = new User(main))
                {
                    NewWork(user, container, "Unit Trusts", new[] { "Unit Trust Investment" }, clients, summary)
                        .Step("description", () => (editor = StartTests.ActiveTab(container)) is EditorPresenter
                            && StartTests.All((Control)editor.View).Any(c => c.Name == "edtDescription" && c.Visible),
                            () => StartTests.All((Control)editor.View).OfType<DevExpress.XtraEditors.TextEdit>().Single(c => c.Name == "edtDescription").Text = "Retirement")
                        // The editor's pages, one on with Next and back with Previous.
                        .Step("Next", () => tabs.SelectedTabPage.Text == "Unit Trusts Namibia [Retirement]" && StartTests.Ribbon(container, "bbiNext").Enabled, () =>
                        {
                            summary.Add(Page(editor));
                            StartTests.Ribbon(container, "bbiNext").PerformClick();
                        })
                        .Step("Previous", () => Page(editor) != summary.Last() && StartTests.Ribbon(container, "bbiPrevious").Enabled, () =>
                        {
                            summary.Add(Page(editor));
                            StartTests.Ribbon(container, "bbiPrevious").PerformClick();
                        })
                        .Step("Save", () => Page(editor) == summary[summary.Count - 2], () => StartTests.Ribbon(container, "bbiSave").PerformClick())
                        .Step("saved", () => Dialog<Form>() != main, () =>
                        {
                            summary.Add(StartTests.All(Dialog<Form>()).OfType<Label>().First().Text);
                            Press(Dialog<Form>(), "OK");
                        })
                        .Step("Close", () => Dialog<Form>() == main && work().Count == 1, () => StartTests.Ribbon(container, "bbiClose").PerformClick())
                        // My Work in view again, its one row focused: Load offered, and a double-click on the row opens it.
                        .Step("My Work", () => editor.IsDisposed && StartTests.ActiveTab(container) is WorkListPresenter && StartTests.Ribbon(container, "biLoad").Enabled
                            && StartTests.All(main).OfType<WorkListView>().Single().Visible, () =>
                        {
                            var list = Field<GridControl>(StartTests.All(main).OfType<WorkListView>().Single(), "gcWorkItems");
                            summary.AddRange(Enumerable.Range(0, ((GridView)list.MainView).DataRowCount).Select(i => ((GridView)list.MainView).GetRow(i)).OfType<BaseWorkItem>().Select(w => w.ToString()));
                            DoubleClickRow(list, row => row is BaseWorkItem);
                        })
                        .Step("E-Mail", () => (editor = StartTests.ActiveTab(container)) is EditorPresenter && tabs.SelectedTabPage.Tag == editor
                            && tabs.SelectedTabPage.Text == editor.Text, () =>
                        {
                            summary.Add(tabs.SelectedTabPage.Text);
                            StartTests.Ribbon(container, "bbiEmail").PerformClick();
                        })
                        .Step("New Item", () => Directory.GetDirectories(mail).Except(mailed).Any(), () =>
                        {
                            summary.AddRange(Directory.GetFiles(Directory.GetDirectories(mail).Except(mailed).Single()).Select(Path.GetFileName).OrderBy(f => f));
                            StartTests.Ribbon(container, "bbiSaveNewItem").PerformClick();
                        })
                        // The item saved, then its copy saved and opened in its place.
                        .Step("saved", () => Dialog<Form>() != main, () => Press(Dialog<Form>(), "OK"))
                        .Step("copy saved", () => Dialog<Form>() != main, () => Press(Dialog<Form>(), "OK"))
                        .Step("the copy", () => Dialog<Form>() == main && StartTests.ActiveTab(container) is EditorPresenter && StartTests.ActiveTab(container) != editor && work().Count == 2,
                            () => summary.Add(tabs.SelectedTabPage.Text))
                        // The My Work side bar's category: the wizard opens on its products.
                        .Step("side bar", () => Dialog<Form>() == main, () =>
                        {
                            var categories = Field<ListBox>(StartTests.All(main).OfType<CategoryWorkView>().Single(), "ilbcCategories");
                            categories.SelectedIndex = categories.Items.Cast<object>().Select(c => c.ToString()).ToList().IndexOf("Unit Trusts Namibia");
                            Raise(categories, "OnDoubleClick", EventArgs.Empty);
                        })
                        .Step("its products", () => (wizard = Dialog<CreateNewWorkView>()) != null && Shows(wizard, "wpSelectItems"), () =>
                        {
                            summary.Add(Field<BaseWizardPage>(wizard, "wpSelectItems").Text);
                            summary.AddRange(Nodes(Field<TreeView>(StartTests.All(wizard).OfType<SelectItemsView>().Single(), "tvAvailable").Nodes).Select(n => n.Text));
                            Press(wizard, "Cancel");
                        })
                        .Step("Exit", () => Dialog<Form>() == main, () => StartTests.Ribbon(container, "bbiExit").PerformClick())
                        // Each open editor asks before it closes.
                        .Step("No", () => Dialog<Form>() != main, () => Press(Dialog<Form>(), "No"))
                        .Step("No to the copy", () => Dialog<Form>() != main, () => Press(Dialog<Form>(), "No"));
                    user.Run();

                    Assert.True(user.Failure == null, user.Failure);
                    Assert.True(user.Done);
                }
                Assert.True(main.IsDisposed);
                Assert.True(editor.IsDisposed);
                Assert.Equal(clients.Select(c => c.ToString()).OrderBy(c => c)
                    .Concat(new[] { "Unit Trust Investment", "Unit Trusts Namibia []", "Unit Trusts", "Unit Trust Investment - 1", "The work item was saved.",
                        "Unit Trusts Namibia - Retirement", "Unit Trusts Namibia [Retirement]", "message.txt", "Retirement.fo", "Unit Trusts Namibia [Retirement]",
                        "Unit Trusts Namibia", "LISP: Discretionary Investment", "Unit Trust Investment" }),
                    summary.Take(2).OrderBy(c => c).Concat(summary.Skip(2)));
            }
        }

        // A South African adviser (his commission option his own choice, Intermediary's state for it) logged on, with what
        // the logon dialog sets (054 LogonIntermediaryCommand) besides the adviser.
        public static Intermediary SouthAfricanAdviser(ProgramContainer program)
        {
            var container = program.Container;
            var adviser = StartTests.NewAdviser(container, "5120", "Nghipandulwa");
            adviser.SalesOffice.Territory = EvvaRex.SalesGear.Reference.Shared.Territories.SouthAfrica;
            adviser.CommissionPaymentOption.ChosenCommissionPaymentOption = CommissionPaymentOptionType.upfrontCommission;
            container.Resolve<IIntermediaryService>().SaveChanges(adviser);
            Assert.True(program.Main.Login(adviser));
            container.Resolve<EvvaRex.SalesGear.Core.IUIContext>().SetContext(EvvaRex.SalesGear.Core.UserModes._1);
            return adviser;
        }

        // New -> Greenlight, Life Cover and Disability Cover, the two clients: the engine's quote in its editor, commission
        // as and when paid over five years, the client's life cover of 1,000,000 and the spouse's disability cover of
        // 500,000 calculated. Notes the items, payment methods and page offered, what the Messages panel asks for on the
        // contract's pane, and the waiting periods offered.
        public static User GreenlightQuote(User user, IUnityContainer container, Person client, Person spouse, List<string> shown)
        {
            var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
            CreateNewWorkView wizard = null;
            Func<string, DevExpress.XtraEditors.ComboBoxEdit> combo = name => StartTests.All(main).OfType<DevExpress.XtraEditors.ComboBoxEdit>().SingleOrDefault(c => c.Name == name && c.Visible);
            Control product = null;
            var messages = Field<System.Windows.Forms.ListView>(StartTests.All(main).OfType<MessageView>().Single(), "lvMessages");
            return user
                .Step("New", () => main.Visible, () => StartTests.Ribbon(container, "bbiNew").PerformClick())
                .Step("Greenlight", () => (wizard = Dialog<CreateNewWorkView>()) != null, () =>
                {
                    var menu = Field<TreeView>(wizard, "tvMenu");
                    ClickNode(menu, Nodes(menu.Nodes).Single(n => n.Text == "Greenlight"));
                    Press(wizard, "Next >");
                })
                .Step("an item", () => Shows(wizard, "wpSelectItems") && StartTests.All(wizard).OfType<SelectItemsView>().Any(), () =>
                {
                    var items = StartTests.All(wizard).OfType<SelectItemsView>().Single();
                    var available = Field<TreeView>(items, "tvAvailable");
                    shown.AddRange(Nodes(available.Nodes).Select(n => n.Text));
                    foreach (var item in new[] { "Life Cover", "Disability Cover" })
                    {
                        available.SelectedNode = Nodes(available.Nodes).Single(n => n.Text == item);
                        Field<DevExpress.XtraBars.BarItem>(items, "bbiAdd").PerformClick();
                    }
                    Press(wizard, "Next >");
                })
                .Step("two clients", () => Shows(wizard, "wpSelectParties")
                    && StartTests.All(wizard).OfType<PartySelectView>().Any(v => WhatTheUserSeesTests.Usable(StartTests.All(v).OfType<DataGridView>().First())), () =>
                {
                    foreach (var person in new[] { client, spouse })
                        DoubleClickRow(Field<GridControl>(StartTests.All(wizard).OfType<PartySelectView>().Single(), "gcPersons"), row => row is Person && ((Person)row).Id == person.Id);
                    Press(wizard, "Next >");
                })
                .Step("Finish", () => Shows(wizard, "wpSummary"), () => Press(wizard, "Finish"))
                // The engine's quote in the editor, on its contract's pane.
                .Step("the contract", () => Dialog<Form>() == main && StartTests.ActiveTab(container) is EditorPresenter && combo("cbPaymentMethod") != null, () =>
                {
                    shown.AddRange(combo("cbPaymentMethod").Properties.Items.Cast<object>().Select(i => i.ToString()));
                    shown.Add(Page(StartTests.ActiveTab(container)));
                    shown.AddRange(messages.Items.Cast<ListViewItem>().Where(i => messages.Visible).Select(i => i.SubItems[1].Text).Where(t => t.EndsWith("is required.")));
                    Tick(main, "chkAsAndWhen");
                })
                // Commission as and when, paid over five years.
                .Step("paid over", () => Ticks(main, "chkFiveYears") != null, () =>
                {
                    Tick(main, "chkFiveYears");
                    StartTests.Ribbon(container, "bbiNext").PerformClick();
                })
                .Step("the product", () => combo("cbWaitingPeriod") != null, () =>
                {
                    shown.AddRange(combo("cbWaitingPeriod").Properties.Items.Cast<object>().Select(i => i.ToString()));
                    // The engine's editor session: its reports are the engine's.
                    Assert.False(StartTests.Ribbon(container, "bbiReports").Enabled);
                    product = Cover(main, client, 1000000m, null);
                })
                // The disability cover's on the spouse's life.
                .Step("the next product", () => !Field<DevExpress.XtraEditors.SimpleButton>(product, "btnCalculate").Enabled,
                    () => StartTests.Ribbon(container, "bbiNext").PerformClick())
                .Step("its cover", () => Page(StartTests.ActiveTab(container)) == "Disability Cover - 1"
                    && StartTests.All(main).OfType<EvvaRex.SalesGear.Windows.Risk.RiskProductView>().Any(v => v.Visible && v != product), () => product = Cover(main, spouse, 500000m, product))
                .Step("calculated", () => !Field<DevExpress.XtraEditors.SimpleButton>(product, "btnCalculate").Enabled, () => { });
        }

        // Jobs 12, 37 and 59: New -> Greenlight, an item the engine offers and two clients make a Greenlight quote whose editor
        // opens on the engine's contract and product panes, the Messages panel asking for its contracting party; the life
        // covered ticked, the cover typed and calculated, it is completed (the engine saves it), reopened from My Work, and
        // its report list there offers the engine's report, which names the life covered.
        [Fact]
        public void NewGreenlightQuoteOpensOnTheEnginesContractAndProduct()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                var client = NewClient(container, "Maria", "Shikongo");
                var spouse = NewClient(container, "Selma", "Haufiku");
                SouthAfricanAdviser(program);
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                Func<string, DevExpress.XtraEditors.ComboBoxEdit> combo = name => StartTests.All(main).OfType<DevExpress.XtraEditors.ComboBoxEdit>().SingleOrDefault(c => c.Name == name && c.Visible);
                var shown = new List<string>();

                using (var user = new User(main))
                {
                    GreenlightQuote(user, container, client, spouse, shown)
                        // Complete: the engine saves its quote (with its report) as its editor closes.
                        .Step("Complete", () => Dialog<Form>() == main, () => StartTests.Ribbon(container, "bbiComplete").PerformClick())
                        // My Work lists it; a double-click hands it to the engine, which shows it again.
                        .Step("My Work", () => Dialog<Form>() == main && StartTests.ActiveTab(container) is WorkListPresenter && StartTests.Ribbon(container, "biLoad").Enabled
                            && StartTests.All(main).OfType<WorkListView>().Single().Visible, () =>
                            DoubleClickRow(Field<GridControl>(StartTests.All(main).OfType<WorkListView>().Single(), "gcWorkItems"), row => row is BaseWorkItem))
                        .Step("reopened", () => Dialog<Form>() == main && StartTests.ActiveTab(container) is EditorPresenter && combo("cbPaymentMethod") != null, () =>
                        {
                            shown.Add(StartTests.ActiveTab(container).Text);
                            StartTests.Ribbon(container, "bbiComplete").PerformClick();
                        })
                        // Its report list in My Work: the engine's report, naming the life covered.
                        .Step("Reports", () => Dialog<Form>() == main && StartTests.ActiveTab(container) is WorkListPresenter && StartTests.Ribbon(container, "bbiReports").Enabled,
                            () => StartTests.Ribbon(container, "bbiReports").PerformClick())
                        // (Its preview can't show here: Mono's WebBrowser has no engine, so 035 HtmlPreview has no document to
                        // write the report into.)
                        .Step("its report", () => Dialog<ReportListView>() != null, () =>
                        {
                            var report = StartTests.All(Dialog<ReportListView>()).OfType<CheckedListBox>().Single().Items.Cast<EvvaRex.SalesGear.Core.IReport>().Single();
                            shown.Add(report.Description);
                            shown.Add(XElement.Parse(report.Data).Descendants("td").First(td => td.Value.Contains("Shikongo")).Value);
                            StartTests.All(Dialog<ReportListView>()).OfType<Button>().Single(b => b.Name == "btnClose").PerformClick();
                        })
                        .Step("Exit", () => Dialog<Form>() == main && !(StartTests.ActiveTab(container) is EditorPresenter), () => StartTests.Ribbon(container, "bbiExit").PerformClick());
                    user.Run();

                    Assert.True(user.Failure == null, user.Failure);
                    Assert.True(user.Done);
                }
                Assert.Equal(new[] { "Greenlight", "Life Cover", "Disability Cover", "Debit order", "Stop Order", "Greenlight", "Contracting party is required.", "Na", "1 Month", "3 Months", "6 Months",
                    "Greenlight [Shikongo, Mrs M]", "Risk quote", "Shikongo, Mrs M" }, shown);

                // Started again, the engine shows it again from My Work, with its commission choice, lives and covers.
                using (var again = program.Restart())
                    Assert.Equal(new[] { "Greenlight", "True", "True", "Greenlight asAndWhenCommission: Shikongo, Mrs M Life Cover - 1 1000000",
                        "Greenlight asAndWhenCommission: Haufiku, Mrs S Disability Cover - 1 500000" }, Reopened(again, (user, seen) =>
                    {
                        var reopened = (MainView)again.Container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                        return user
                            .Step("reopened", () => Dialog<Form>() == reopened && StartTests.ActiveTab(again.Container) is EditorPresenter && Ticks(reopened, "chkFiveYears") != null, () =>
                            {
                                seen.Add(Page(StartTests.ActiveTab(again.Container)));
                                seen.Add(Ticks(reopened, "chkAsAndWhen").Checked.ToString());
                                seen.Add(Ticks(reopened, "chkFiveYears").Checked.ToString());
                                seen.AddRange(Covers(((EditorPresenter)StartTests.ActiveTab(again.Container)).Subject.WorkItem.Contracts));
                                StartTests.Ribbon(again.Container, "bbiComplete").PerformClick();
                            })
                            .Step("Exit", () => Dialog<Form>() == reopened && !(StartTests.ActiveTab(again.Container) is EditorPresenter), () => StartTests.Ribbon(again.Container, "bbiExit").PerformClick());
                    }));
            }
        }

        // New -> Packages -> E.R.N.I., a client fetched from the XPlan stand-in: the scenario page lists his XPlan
        // scenarios and the one chosen is on the quote the engine builds, saves and shows: My Work lists it with its client
        // and its status, and it reopens from there.
        [Fact]
        public void AnXPlanClientsScenarioChosenInTheNewWorkWizardIsOnTheEnginesPackageQuote()
        {
            // Mono's System.Web, asked for its encoder (048 XplanAPI's HttpUtility.HtmlEncode) in a domain other than the
            // process's first, as xunit's is, puts the web configuration in place of the domain's own for good: given its
            // default encoder first, as the program's own domain finds it.
            System.Web.Util.HttpEncoder.Current = new System.Web.Util.HttpEncoder();
            using (var xplan = EvvaRex.XPlanApiStandin.Program.Start(14380, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "clients.json")))
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                var adviser = StartTests.NewAdviser(container, "5120", "Nghipandulwa");
                adviser.SalesOffice.Territory = EvvaRex.SalesGear.Reference.Shared.Territories.SouthAfrica;
                adviser.XPlanURL = "http://127.0.0.1:14380/";
                adviser.XPlanUserName = "adviser";
                adviser.XPlanPwd = EvvaRex.SalesGear.Core.Utils.Security.EncryptString("secret");
                container.Resolve<IIntermediaryService>().SaveChanges(adviser);
                Assert.True(program.Main.Login(adviser));
                container.Resolve<EvvaRex.SalesGear.Core.IUIContext>().SetContext(EvvaRex.SalesGear.Core.UserModes._1);
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                CreateNewWorkView wizard = null;
                Func<PartySelectView> parties = () => StartTests.All(wizard).OfType<PartySelectView>().Single();
                Func<GridView> persons = () => (GridView)Field<GridControl>(parties(), "gcPersons").MainView;
                var shown = new List<string>();
                WorkItem quote = null;

                using (var user = new User(main))
                {
                    user
                        .Step("New", () => main.Visible, () => StartTests.Ribbon(container, "bbiNew").PerformClick())
                        .Step("Packages", () => (wizard = Dialog<CreateNewWorkView>()) != null, () =>
                        {
                            var menu = Field<TreeView>(wizard, "tvMenu");
                            ClickNode(menu, Nodes(menu.Nodes).Single(n => n.Text == "Packages"));
                            Press(wizard, "Next >");
                        })
                        .Step("E.R.N.I.", () => Shows(wizard, "wpSelectItems") && StartTests.All(wizard).OfType<SelectItemsView>().Any(), () =>
                        {
                            var items = StartTests.All(wizard).OfType<SelectItemsView>().Single();
                            var available = Field<TreeView>(items, "tvAvailable");
                            // One item of the category: the click on it chooses it.
                            ClickNode(available, Nodes(available.Nodes).Single(n => n.Text == "E.R.N.I."));
                            Press(wizard, "Next >");
                        })
                        // The clients fetched from XPlan (the list's Fetch menu), then John's row double-clicked.
                        .Step("Fetch XPlan", () => Shows(wizard, "wpSelectParties") && StartTests.All(wizard).OfType<PartySelectView>().Any(v => WhatTheUserSeesTests.Usable(StartTests.All(v).OfType<DataGridView>().First())), () =>
                        {
                            var fetch = StartTests.All(parties()).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripDropDownItem>()).Single(i => i.Text == "Fetch");
                            fetch.ShowDropDown();
                            fetch.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "XPlan").PerformClick();
                        })
                        .Step("John", () => Enumerable.Range(0, persons().DataRowCount).Any(i => ((Person)persons().GetRow(i)).ExternalId == "2001"), () =>
                        {
                            // The list groups the clients by their source, each group closed: the XPlan group double-clicked open.
                            var grid = Field<GridControl>(parties(), "gcPersons");
                            var rows = StartTests.All(grid).OfType<DataGridView>().Single();
                            Raise(rows, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, Enumerable.Range(0, rows.RowCount).Single(i =>
                            {
                                var bounds = rows.GetRowDisplayRectangle(i, false);
                                var hit = persons().CalcHitInfo(grid.PointToClient(rows.PointToScreen(new Point(bounds.Left + rows.RowHeadersWidth + 10, bounds.Top + bounds.Height / 2))));
                                return Equals(persons().GetGroupRowValue(hit.RowHandle), "XPlan");
                            })));
                        })
                        .Step("John's row", () => true, () =>
                        {
                            DoubleClickRow(Field<GridControl>(parties(), "gcPersons"), row => row is Person && ((Person)row).ExternalId == "2001");
                            Press(wizard, "Next >");
                        })
                        // His risk scenario picked from those listed.
                        .Step("the scenarios", () => Shows(wizard, "wpXPlanScenarios") && StartTests.All(wizard).OfType<ScenarioSelectView>().Any(), () =>
                        {
                            var view = (GridView)Field<GridControl>(StartTests.All(wizard).OfType<ScenarioSelectView>().Single(), "gcScenarios").MainView;
                            var rows = Enumerable.Range(0, view.DataRowCount).ToList();
                            shown.AddRange(rows.Select(i => (ScenarioViewModel)view.GetRow(i)).Select(s => s.FullName + ": " + s.ScenarioType + " " + s.Description));
                            view.FocusedRowHandle = rows.Single(i => ((ScenarioViewModel)view.GetRow(i)).Description == "Cover needs");
                            Press(wizard, "Next >");
                        })
                        .Step("Finish", () => Shows(wizard, "wpSummary"), () =>
                        {
                            shown.AddRange(Field<DevExpress.XtraEditors.ImageListBoxControl>(wizard, "lbProducts").Items.Select(i => i.ToString()));
                            Press(wizard, "Finish");
                        })
                        // The engine shows the quote it saved; Complete closes it.
                        .Step("the quote", () => Dialog<Form>() == main && StartTests.ActiveTab(container) is EditorPresenter,
                            () => StartTests.Ribbon(container, "bbiComplete").PerformClick())
                        // My Work lists it with its client and status; a double-click hands it to the engine, which shows it again.
                        .Step("My Work", () => StartTests.ActiveTab(container) is WorkListPresenter && StartTests.Ribbon(container, "biLoad").Enabled
                            && StartTests.All(main).OfType<WorkListView>().Single().Visible, () =>
                        {
                            var list = Field<GridControl>(StartTests.All(main).OfType<WorkListView>().Single(), "gcWorkItems");
                            shown.AddRange(StartTests.All(list).OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Where(r => r.Cells["colCategory"].FormattedValue as string != "")
                                .Select(r => r.Cells["colCategory"].FormattedValue + ": " + r.Cells["colPrimaryParty"].FormattedValue + " " + r.Cells["colState"].FormattedValue));
                            DoubleClickRow(list, row => row is BaseWorkItem);
                        })
                        .Step("reopened", () => StartTests.ActiveTab(container) is EditorPresenter, () =>
                        {
                            quote = ((EditorPresenter)StartTests.ActiveTab(container)).Subject.WorkItem;
                            StartTests.Ribbon(container, "bbiComplete").PerformClick();
                        })
                        .Step("Exit", () => Dialog<Form>() == main && StartTests.ActiveTab(container) is WorkListPresenter, () => StartTests.Ribbon(container, "bbiExit").PerformClick());
                    user.Run();

                    Assert.True(user.Failure == null, user.Failure);
                    Assert.True(user.Done);
                }
                Assert.Equal(new[] { "Smith, Mr JP: Risk Cover needs", "Smith, Mrs M: None No scenarios available", "E.R.N.I. (XPlan Scenario: Cover needs)",
                    "Packages: Smith, Mr JP Quotation" }, shown);
                // The quote reopened: the scenario with the item chosen.
                Assert.Contains("<Scenario Description=\"Cover needs\"", quote.Xml);
            }
        }
    
        // A South African adviser (5120) who submits electronically, valid as the logon asks.
        public static Intermediary ElectronicAdviser(IUnityContainer container)
        {
            var adviser = StartTests.NewAdviser(container, "5120", "Nghipandulwa");
            // An adviser outside the BD and AFD channels submits electronically.
            adviser.SalesOffice.Territory = EvvaRex.SalesGear.Reference.Shared.Territories.SouthAfrica;
            adviser.SalesOffice.Channel = EvvaRex.SalesGear.Reference.Shared.Channels.PFA;
            adviser.SalesOffice.Region = Regions.Items[Regions.id_PFA_A];
            // What the logon asks besides of such an adviser (a valid one): the office's submitter and sales manager,
            // and his commission option.
            Func<string, Person> staff = name =>
            {
                var person = NewClient(container, name, "Nel");
                person.StaffCode = name;
                person.AddContactNumber(ContactNumberTypes.Cellular, "27", "0821235120");
                person.AddEmailAddress(EmailAddressTypes.Work, name + "@example.com");
                return person;
            };
            adviser.SalesOffice.Submitter = staff("Sipho");
            adviser.SalesOffice.SubmitterBranchName = "Durban";
            adviser.SalesOffice.SalesManager = staff("Thandi");
            adviser.CommissionPaymentOption.ChosenCommissionPaymentOption = CommissionPaymentOptionType.upfrontCommission;
            container.Resolve<IIntermediaryService>().SaveChanges(adviser);
            return adviser;
        }

        // Jobs 18-20, 28: a South African adviser's unit trust quote of both products. The contract's node has its name;
        // Select funds lists the shipped funds by marketing category, both are taken and each one's split typed in its cell
        // and ended with Enter; a lump sum below its minimum is named in the message; the preservation fund's lump sum takes
        // the same funds, split equally, and its contract the client; the preservation fund's withdrawal pane offers its
        // modes, frequencies and fund allocations and takes a quarterly withdrawal (so in advance) from the funds chosen,
        // which the quote saved and reopened from My Work shows again; an annual income of 20% is brought back to the most
        // allowed with the reason in the Messages panel, and 7.5% typed then passes: Finalise now leaves the quote (valid,
        // its adviser as the logon asks, the funds' splits) in the Finalisor stand-in and closes the editor.
        [Fact]
        public void UnitTrustQuoteTakesFundsAndAWithdrawalAndFinaliseNowClosesTheEditor()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                var client = NewClient(container, "Lerato", "Dube");
                var adviser = ElectronicAdviser(container);
                Assert.True(program.Main.Login(adviser));
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                var messages = Field<System.Windows.Forms.ListView>(StartTests.All(main).OfType<MessageView>().Single(), "lvMessages");
                // The Messages panel's reasons about the annual income.
                Func<IEnumerable<string>> income = () => messages.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).Where(t => t.Contains("Annual Income")).ToList();
                IPresenter editor = null;
                TreeView tree = null;
                Func<string, TreeNode> node = text => Nodes(tree.Nodes).First(n => n.Text == text);
                Func<string, Control> shown = name => StartTests.All(main).SingleOrDefault(c => c.Name == name && c.Visible);
                var boxes = new[] { "cbeMode", "cbeFrequency", "cbeFundAllocationType" };
                // The box's item of that text chosen, and the box left, as its binding writes it.
                Action<string, string> choose = (name, text) =>
                {
                    var box = (DevExpress.XtraEditors.ComboBoxEdit)shown(name);
                    box.SelectedItem = box.Properties.Items.Cast<object>().Single(i => i.ToString() == text);
                    box.DataBindings[0].WriteValue();
                };
                Func<string, string> chosen = name => Convert.ToString(((DevExpress.XtraEditors.ComboBoxEdit)shown(name)).EditValue);
                Func<DevExpress.XtraEditors.TextEdit> payment = () => StartTests.All(main).OfType<EvvaRex.SalesGear.Windows.Work.Agreements.InvestmentAgreementView>()
                    .Where(v => v.Visible).Select(v => Field<DevExpress.XtraEditors.TextEdit>(v, "tePayment")).SingleOrDefault();
                // The parties of the contract shown with none ticked (the contract before stays in the view).
                Func<DevExpress.XtraGrid.Views.Base.ColumnView> contract = () => StartTests.All(main).OfType<EvvaRex.SalesGear.Windows.Work.Contracts.ContractView>()
                    .Where(v => v.Visible).Select(v => (DevExpress.XtraGrid.Views.Base.ColumnView)Field<GridControl>(v, "grdRoles").MainView)
                    .SingleOrDefault(parties => !Equals(System.ComponentModel.TypeDescriptor.GetProperties(parties.GetRow(0))["Selected"].GetValue(parties.GetRow(0)), true));
                WorkItem quote = null;
                var summary = new List<string>();

                using (var user = new User(main))
                {
                    NewWork(user, container, "Unit Trusts", new[] { "Unit Trust Investment", "Unit Trust Preservation Pension Fund" }, new[] { client }, summary)
                        .Step("the contract", () => (editor = StartTests.ActiveTab(container)) is EditorPresenter && (tree = Field<TreeView>(editor.View, "tvExplorer")).SelectedNode != null, () =>
                        {
                            quote = ((EditorPresenter)editor).Subject.WorkItem;
                            summary.Add(Page(editor));
                            // The client ticked as the contracting party.
                            contract().SetRowCellValue(0, contract().Columns["Selected"], true);
                            ClickNode(tree, node("Unit Trust Investment - 1"));
                        })
                        .Step("the lump sum", () => Tab(main, "Lump sum") != null, () => Tab(main, "Lump sum").Item1.SelectedTabPage = Tab(main, "Lump sum").Item2)
                        // The payment typed and the box left, as its binding writes it.
                        .Step("a lump sum below the minimum", () => payment() != null, () =>
                        {
                            Type(payment(), 5000m);
                        })
                        // Its message, then each dialog of it closed in turn, and a payment above the minimum.
                        .Step("the minimum", () => Dialog<Form>() != main, () => summary.Add(StartTests.All(Dialog<Form>()).OfType<Label>().First().Text))
                        .Step("a lump sum above it", () => Dialog<Form>() == main || Close(Dialog<Form>()), () =>
                        {
                            Type(payment(), 30000m);
                        })
                        .Step("Select funds", () => StartTests.Ribbon(container, "bbiFundSelect").Enabled, () => StartTests.Ribbon(container, "bbiFundSelect").PerformClick())
                        .Step("two funds", () => Dialog<Form>() != main && StartTests.All(Dialog<Form>()).OfType<SelectItemsView>().Any(), () =>
                        {
                            summary.AddRange(Nodes(Field<TreeView>(StartTests.All(Dialog<Form>()).OfType<SelectItemsView>().Single(), "tvAvailable").Nodes).Select(n => n.Text));
                            TakeFunds();
                        })
                        // Each fund's split typed in its cell, and the rows as they show then.
                        .Step("the splits", () => Dialog<Form>() == main && StartTests.Ribbon(container, "bbiFundSplitEqual").Enabled, () =>
                        {
                            ContactDetailsTests.Type(main, "gcFunds", 0, "Split", "60");
                            ContactDetailsTests.Type(main, "gcFunds", 1, "Split", "40");
                            summary.AddRange(ContactDetailsTests.Seen(main, "gcFunds"));
                            ClickNode(tree, node("Unit Trust Preservation Pension Fund - 1"));
                        })
                        // The preservation fund's lump sum typed and in the same funds, and its contract's contracting party the client too.
                        .Step("its lump sum", () => Tab(main, "Lump sum") != null, () => Tab(main, "Lump sum").Item1.SelectedTabPage = Tab(main, "Lump sum").Item2)
                        .Step("its funds", () => StartTests.Ribbon(container, "bbiFundSelect").Enabled, () =>
                        {
                            Type(StartTests.All(main).OfType<EvvaRex.SalesGear.Windows.Work.Agreements.InvestmentAgreementView>().Where(v => v.Visible)
                                .Select(v => Field<DevExpress.XtraEditors.TextEdit>(v, "tePayment")).Single(t => t.Text == ""), 30000m);
                            StartTests.Ribbon(container, "bbiFundSelect").PerformClick();
                        })
                        .Step("the same funds", () => Dialog<Form>() != main && StartTests.All(Dialog<Form>()).OfType<SelectItemsView>().Any(), TakeFunds)
                        .Step("split equally", () => Dialog<Form>() == main && StartTests.Ribbon(container, "bbiFundSplitEqual").Enabled, () =>
                        {
                            RibbonTests.Click(container, "Split Equal");
                            ClickNode(tree, node("Unit Trust Preservation"));
                        })
                        .Step("its contract", () => contract() != null, () =>
                        {
                            contract().SetRowCellValue(0, contract().Columns["Selected"], true);
                            ClickNode(tree, node("Unit Trust Preservation Pension Fund - 1"));
                        })
                        .Step("the withdrawal's tab", () => Tab(main, "Withdrawal") != null, () => Tab(main, "Withdrawal").Item1.SelectedTabPage = Tab(main, "Withdrawal").Item2)
                        .Step("the withdrawal", () => shown("cbeMode") != null, () =>
                        {
                            foreach (var box in boxes)
                                summary.AddRange(((DevExpress.XtraEditors.ComboBoxEdit)shown(box)).Properties.Items.Cast<object>().Select(i => i.ToString()).OrderBy(i => i));
                            summary.Add(Convert.ToString(((DevExpress.XtraEditors.ComboBoxEdit)shown("cbeMode")).EditValue));
                            // The mode follows the frequency: a quarterly one is paid in advance.
                            choose("cbeFrequency", "Quarterly");
                            choose("cbeFundAllocationType", "From one or more funds");
                            summary.AddRange(boxes.Select(chosen));
                        })
                        .Step("Save", () => StartTests.Ribbon(container, "bbiSave").Enabled, () => StartTests.Ribbon(container, "bbiSave").PerformClick())
                        .Step("saved", () => Dialog<Form>() != main, () => Press(Dialog<Form>(), "OK"))
                        // The quote read again as the program's next start finds it, only what was saved, then the editor closed.
                        .Step("Close", () => Dialog<Form>() == main, () =>
                        {
                            container.Resolve<EvvaRex.SalesGear.Core.Data.IRepository<BaseWorkItem, Guid>>().Evict(quote);
                            StartTests.Ribbon(container, "bbiClose").PerformClick();
                        })
                        // My Work's list of its saved reports, with no language to choose, closed (the report settings saved); the settings
                        // read again as the next start reads them, it is reopened and its report previews in the language they keep.
                        .Step("My Work", () => editor.IsDisposed && StartTests.ActiveTab(container) is WorkListPresenter && StartTests.All(main).OfType<WorkListView>().Single().Visible
                            && StartTests.Ribbon(container, "bbiReports").Enabled, () => StartTests.Ribbon(container, "bbiReports").PerformClick())
                        .Step("its saved reports", () => Dialog<ReportListView>() != null, () =>
                        {
                            Assert.False(Field<Control>(Dialog<ReportListView>(), "cbeLanguage").Visible);
                            Press(Dialog<ReportListView>(), "&Close");
                        })
                        .Step("reopened", () => Dialog<Form>() == main, () =>
                        {
                            ((System.Configuration.ApplicationSettingsBase)typeof(ReportListView).Assembly.GetType("EvvaRex.SalesGear.Windows.Shared.Properties.Settings")
                                .GetProperty("Default").GetValue(null, null)).Reload();
                            DoubleClickRow(Field<GridControl>(StartTests.All(main).OfType<WorkListView>().Single(), "gcWorkItems"), row => row is BaseWorkItem);
                        })
                        .Step("its reports", () => StartTests.ActiveTab(container) is EditorPresenter && StartTests.Ribbon(container, "bbiReports").Enabled,
                            () => StartTests.Ribbon(container, "bbiReports").PerformClick())
                        .Step("Preview", () => Dialog<ReportListView>() != null, () =>
                        {
                            StartTests.All(Dialog<ReportListView>()).OfType<CheckedListBox>().Single().SetItemChecked(0, true);
                            Press(Dialog<ReportListView>(), "Pre&view");
                        })
                        .Step("the preview", () => Dialog<Form>() == main && StartTests.ActiveTab(container) is EvvaRex.SalesGear.Presentation.Shared.RtfPreviewPresenter
                            && StartTests.All(main).OfType<RichTextBox>().Any(r => r.Visible), () =>
                        {
                            Assert.Contains("Dube", StartTests.All(main).OfType<RichTextBox>().First(r => r.Visible).Text);
                            StartTests.Ribbon(container, "bbiClose").PerformClick();
                        })
                        .Step("the reopened quote", () => (editor = StartTests.ActiveTab(container)) is EditorPresenter && (tree = Field<TreeView>(editor.View, "tvExplorer")).SelectedNode != null,
                            () => ClickNode(tree, node("Unit Trust Preservation Pension Fund - 1")))
                        .Step("the withdrawal's tab again", () => Tab(main, "Withdrawal") != null, () => Tab(main, "Withdrawal").Item1.SelectedTabPage = Tab(main, "Withdrawal").Item2)
                        .Step("the withdrawal again", () => shown("cbeMode") != null, () =>
                        {
                            summary.AddRange(boxes.Select(chosen));
                            // An annual income above the most allowed: the program brings it back and says why.
                            Type((DevExpress.XtraEditors.TextEdit)shown("edtPercentage"), 20m);
                        })
                        // The percentage shown and the Messages panel's reason, then one in range typed, which passes.
                        .Step("brought back", () => messages.Visible, () =>
                        {
                            summary.Add(shown("edtPercentage").Text);
                            summary.AddRange(income());
                            Type((DevExpress.XtraEditors.TextEdit)shown("edtPercentage"), 7.5m);
                        })
                        .Step("Finalise now", () => StartTests.Ribbon(container, "bbiFinalisorSaveAndOpen").Enabled, () =>
                        {
                            summary.Add(shown("edtPercentage").Text);
                            summary.AddRange(income());
                            StartTests.Ribbon(container, "bbiFinalisorSaveAndOpen").PerformClick();
                        })
                        .Step("exported", () => Dialog<Form>() != main, () =>
                        {
                            summary.Add(StartTests.All(Dialog<Form>()).OfType<Label>().First().Text);
                            Press(Dialog<Form>(), "OK");
                        })
                        .Step("Exit", () => Dialog<Form>() == main && editor.IsDisposed, () => StartTests.Ribbon(container, "bbiExit").PerformClick());
                    user.Run();

                    Assert.True(user.Failure == null, user.Failure);
                    Assert.True(user.Done);
                }
                Assert.Equal(new[] { "Dube, Mrs L", "Unit Trust Investment", "Unit Trust Preservation Pension Fund", "Unit Trusts South Africa []", "Unit Trusts",
                    "The Lump sum must be at least R10,000.00.", "Multi-asset funds", "Balanced", "Namibia Balanced Fund", "Money market funds",
                    "Money market", "Namibia Money Market Fund", "Namibia Balanced Fund 60.00 %", "Namibia Money Market Fund 40.00 %", "Advance", "Arrear", "Half-yearly", "Monthly", "Quarterly", "Yearly",
                    "From one or more funds", "Proportionate disinvestment across all funds", "Arrear", "Advance", "Quarterly", "From one or more funds",
                    "Advance", "Quarterly", "From one or more funds", "17.50 %", "The Annual Income % must be at least 2.50000% and the Annual Income % at most 17.50000%.",
                    "7.50 %", "Exported to the Finalisor." }, summary);
                var lumpSum = quote.Contracts[0].Products[0].Agreements[0];
                Assert.Equal(new decimal?[] { 60, 40 }, lumpSum.Funds.Select(f => f.Split));
                // The quotes the Finalisor keeps (one a contract): their client, products, funds and commission.
                var saved = ((System.Collections.Generic.IDictionary<Guid, F4QuoteServer.QuoteData>)typeof(F4QuoteServer.QuoteServerClass)
                    .GetField("_saved", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Values
                    .Where(q => q.Clients.Cast<F4QuoteServer.ICustomClient>().Any(c => ((F4QuoteServer.IQuoteClient)c).Surname == "Dube"));
                var benefits = saved.Select(q => q.Product as F4QuoteServer.IQuoteProduct2).Where(p => p != null && p.Benefits != null)
                    .SelectMany(p => p.Benefits.Cast<F4QuoteServer.IBaseBenefit>()).OfType<F4QuoteServer.IQuoteBaseFinBenefitWithSubBenefits>()
                    .Where(b => b.BenefitList != null).SelectMany(b => b.BenefitList.Cast<F4QuoteServer.IBaseBenefit>()).OfType<F4QuoteServer.QuoteUTSingleInvClass>().ToList();
                Assert.Equal(new[] { "Namibia Balanced Fund 60", "Namibia Money Market Fund 40" }, benefits.SelectMany(b => b.Portfolios.Cast<F4QuoteServer.QuotePortfolio>()).Select(p => p.FundDescr + " " + p.LsiPercent.ToString("0.##")).Distinct());
                Assert.Contains("INIT_ADV_FEE", benefits.SelectMany(b => b.CommissionLst.Cast<F4QuoteServer.ICommissionItem>()).Select(c => c.CommissionCode));
            }
        }

        [Fact]
        public void SwitchTabListsEveryOpenTabAndBringsThePickedOneIntoView()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                Assert.True(program.Main.Login(StartTests.NewAdviser(container, "5120", "Nghipandulwa")));
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                var tabs = Field<DevExpress.XtraTab.XtraTabControl>(main, "tcHost");
                Func<bool> titled = () => Dialog<Form>() == main && tabs.SelectedTabPage.Tag == StartTests.ActiveTab(container) && tabs.SelectedTabPage.Text == StartTests.ActiveTab(container).Text;
                var listed = new List<string>();
                // The tab of the text picked in Switch Tab.
                Action<string> pick = text => StartTests.OpenRibbonList(container, "bliTabs", "Switch Tab").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
                // The new client in view changed, then another tab picked: No to saving it closes its tab.
                Action<string> leave = text =>
                {
                    Type(StartTests.All((Control)StartTests.ActiveTab(container).View).OfType<DevExpress.XtraEditors.TextEdit>().Single(c => c.Name == "teFirstNames"), "Selma");
                    pick(text);
                };
                Action no = () =>
                {
                    listed.Add(StartTests.All(Dialog<Form>()).OfType<Label>().First().Text);
                    Press(Dialog<Form>(), "No");
                };

                using (var user = new User(main))
                {
                    user
                        .Step("New Client", () => main.Visible && titled(), () => StartTests.Ribbon(container, "bbiNewPerson").PerformClick())
                        .Step("My Submissions", () => tabs.TabPages.Count == 2 && titled(), () => StartTests.Ribbon(container, "bbiSubmissions").PerformClick())
                        .Step("Switch Tab", () => tabs.TabPages.Count == 3 && titled(), () =>
                        {
                            var list = StartTests.OpenRibbonList(container, "bliTabs", "Switch Tab");
                            listed.AddRange(list.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                            list.DropDownItems.Cast<ToolStripItem>().First().PerformClick();
                        })
                        .Step("<New>", () => titled() && StartTests.ActiveTab(container) is WorkListPresenter, () =>
                        {
                            listed.Add(tabs.SelectedTabPage.Text);
                            pick("<New>");
                        })
                        // From the middle tab, then from the last.
                        .Step("My Submissions", () => titled() && StartTests.ActiveTab(container) is PersonPresenter, () => leave("My Submissions"))
                        .Step("No", () => Dialog<Form>() != main, no)
                        .Step("New Client", () => titled() && tabs.TabPages.Count == 2, () =>
                        {
                            listed.Add(tabs.SelectedTabPage.Text);
                            StartTests.Ribbon(container, "bbiNewPerson").PerformClick();
                        })
                        .Step("My Work", () => titled() && tabs.SelectedTabPageIndex == 2 && StartTests.ActiveTab(container) is PersonPresenter, () => leave("My Work"))
                        .Step("No", () => Dialog<Form>() != main, no)
                        .Step("Exit", () => titled() && tabs.TabPages.Count == 2, () =>
                        {
                            listed.Add(tabs.SelectedTabPage.Text);
                            StartTests.Ribbon(container, "bbiExit").PerformClick();
                        });
                    user.Run();

                    Assert.True(user.Failure == null, user.Failure);
                    Assert.True(user.Done);
                }
                Assert.Equal(new[] { "My Work", "<New>", "My Submissions", "My Work", "Save Changes to '<New>'?", "My Submissions", "Save Changes to '<New>'?", "My Work" }, listed);
            }
        }

        // A new client refused lists its reasons under the refusal. Its occupation, Sales representative (class B),
        // picked with the Up key and its working hours typed in their grid: 60 in all shows the allocation's message and no
        // class; 60 and 40 manual hours give class C (more than 20 manual), 80 and 20 class B, saved and shown after a restart.
        [Fact]
        public void ANewClientRefusedListsItsReasonsInTheMessagesPanelAndSavesWithTheClassItsOccupationAndHoursGive()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                Assert.True(program.Main.Login(StartTests.NewAdviser(container, "5120", "Nghipandulwa")));
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                var messages = Field<System.Windows.Forms.ListView>(StartTests.All(main).OfType<MessageView>().Single(), "lvMessages");
                Person client = null;
                var shown = new List<string>();
                // The class the client's box holds (hidden for a known occupation), and whether the allocation's message is in view.
                Func<Form, string> seen = form => StartTests.All(form).Single(c => c.Name == "cbeOccClass").Text + " "
                    + IntermediaryDialogTests.Reasons(form).Contains("Total % must equal 100.");
                Func<Form, bool> hours = form => StartTests.All(form).Any(c => c.Name == "gcDailyActivities" && WhatTheUserSeesTests.Usable(c)) && Dialog<Form>() == form;

                using (var user = new User(main))
                {
                    user
                        .Step("New", () => main.Visible, () => StartTests.Ribbon(container, "bbiNewPerson").PerformClick())
                        // Only the first names typed: Save is offered once the client is changed.
                        .Step("Save", () => StartTests.ActiveTab(container) is PersonPresenter, () =>
                        {
                            client = (Person)((ISubjectPresenter)StartTests.ActiveTab(container)).Subject;
                            var firstNames = StartTests.All((Control)StartTests.ActiveTab(container).View).OfType<DevExpress.XtraEditors.TextEdit>().Single(c => c.Name == "teFirstNames");
                            Type(firstNames, "Selma");
                            StartTests.Ribbon(container, "bbiSave").PerformClick();
                        })
                        // The refusal, and the reasons in the Messages panel under it.
                        .Step("refused", () => Dialog<Form>() != main, () =>
                        {
                            shown.Add(StartTests.All(Dialog<Form>()).OfType<Label>().First().Text);
                            shown.AddRange(messages.Items.Cast<ListViewItem>().Where(i => messages.Visible).Select(i => i.SubItems[1].Text));
                            Press(Dialog<Form>(), "OK");
                        })
                        .Step("the client", () => Dialog<Form>() == main, () =>
                        {
                            client.Title = Titles.Mrs;
                            client.Surname = "Haufiku";
                            client.DateOfBirth = new DateTime(1982, 3, 14);
                            client.Gender = Genders.Female;
                            client.Education = EducationStatuses.Grade12;
                            client.MonthlyIncome = 0;
                            var occupation = StartTests.All(main).OfType<DevExpress.XtraEditors.ComboBoxEdit>().Single(c => c.Name == "leOccupation" && WhatTheUserSeesTests.Usable(c));
                            occupation.Focus();
                            ContactDetailsTests.Press(main, Enumerable.Repeat<object>(Keys.Up, occupation.SelectedIndex
                                - occupation.Properties.Items.Cast<object>().ToList().FindIndex(o => o.ToString() == "Sales representative")).ToArray());
                        })
                        .Step("60", () => hours(main), () => ContactDetailsTests.Type(main, "gcDailyActivities", 0, "Selected", "60"))
                        .Step("40 manual", () => hours(main), () =>
                        {
                            shown.Add(seen(main));
                            ContactDetailsTests.Type(main, "gcDailyActivities", 1, "Selected", "40");
                        })
                        .Step("80 and 20", () => hours(main), () =>
                        {
                            shown.Add(seen(main));
                            ContactDetailsTests.Type(main, "gcDailyActivities", 1, "Selected", "20");
                            ContactDetailsTests.Type(main, "gcDailyActivities", 0, "Selected", "80");
                        })
                        .Step("Save", () => hours(main), () =>
                        {
                            shown.Add(seen(main));
                            StartTests.Ribbon(container, "bbiSave").PerformClick();
                        })
                        .Step("Exit", () => Dialog<Form>() == main && !client.IsTransient() && !StartTests.Ribbon(container, "bbiSave").Enabled, () => StartTests.Ribbon(container, "bbiExit").PerformClick());
                    user.Run();

                    Assert.True(user.Failure == null, user.Failure);
                    Assert.True(user.Done);
                }

                using (var again = program.Restart())
                {
                    Assert.True(again.Main.Login(again.Container.Resolve<IIntermediaryService>().GetByCode("005120")));
                    var reopened = (MainView)again.Container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                    using (var user = new User(reopened))
                    {
                        ContactDetailsTests.Open(user, again.Container, client)
                            .Step("Details", () => Dialog<Form>() == reopened, () => Tab(reopened, "Details").Item1.SelectedTabPage = Tab(reopened, "Details").Item2)
                            .Step("Exit", () => hours(reopened), () =>
                            {
                                shown.Add(seen(reopened) + " " + string.Join(" ; ", ContactDetailsTests.Seen(reopened, "gcDailyActivities")));
                                StartTests.Ribbon(again.Container, "bbiExit").PerformClick();
                            });
                        user.Run();

                        Assert.True(user.Failure == null, user.Failure);
                        Assert.True(user.Done);
                    }
                }
                Assert.Equal("Entity not valid.", shown[0]);
                Assert.Contains("Surname is required.", shown);
                Assert.Equal(new[] { " True", "C False", "B False", "B False Administrative and supervisory 80 ; Manual 20 ; Travel 0" }, shown.Skip(shown.Count - 4));
            }
        }

        [Fact]
        public void ACompanysValuationAndOverheadsSaveAndReopenWithTheirFigures()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                Assert.True(program.Main.Login(StartTests.NewAdviser(container, "5120", "Nghipandulwa")));
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                Func<string, Control> shown = name => StartTests.All(main).FirstOrDefault(c => c.Name == name && c.Visible);
                // Typed into the box and left; a tick box clicked; a tab's header clicked.
                Action<string, object> type = (name, value) => Type((DevExpress.XtraEditors.BaseEdit)shown(name), value);
                Action<string> tick = name => Raise(StartTests.All(shown(name)).OfType<CheckBox>().Single(), "OnClick", EventArgs.Empty);
                Func<string, bool> tabbed = caption => StartTests.ActiveTab(container) is InstitutionPresenter && Tab(main, caption) != null;
                Action<string> tab = caption => Tab(main, caption).Item1.SelectedTabPage = Tab(main, caption).Item2;
                // The company opened from My Clients, as the user clicks its row.
                Action open = () =>
                {
                    var list = StartTests.All((Control)container.Resolve<PartyListPresenter>().View).OfType<GridControl>().Single();
                    var rows = (GridView)list.MainView;
                    rows.FocusedRowHandle = Enumerable.Range(0, rows.DataRowCount).Single(i => rows.GetRow(i) is Institution);
                    Raise(StartTests.All(list).OfType<DataGridView>().Single(), "OnClick", EventArgs.Empty);
                };
                Func<bool> idle = () => Dialog<Form>() == main;
                // The earnings yield section opened, as the user opens it.
                Action earnings = () => StartTests.All(main).OfType<DevExpress.XtraLayout.LayoutControl>().Where(l => l.Visible)
                    .SelectMany(l => l.Items.OfType<DevExpress.XtraLayout.LayoutControlGroup>()).Single(g => g.Text == "Earnings Yield Valuation").Expanded = true;
                var figures = new List<object>();

                using (var user = new User(main))
                {
                    user
                        .Step("New", () => main.Visible, () => StartTests.Ribbon(container, "bbiInstitution").PerformClick())
                        .Step("Save", () => StartTests.ActiveTab(container) is InstitutionPresenter && shown("teLegalName") != null, () =>
                        {
                            type("teLegalName", "Haufiku Holdings");
                            StartTests.Ribbon(container, "bbiSave").PerformClick();
                        })
                        .Step("Close", () => idle() && !((Institution)((ISubjectPresenter)StartTests.ActiveTab(container)).Subject).IsTransient(),
                            () => StartTests.Ribbon(container, "bbiClose").PerformClick())
                        .Step("open", () => idle() && !(StartTests.ActiveTab(container) is InstitutionPresenter), open)
                        .Step("the valuation", () => tabbed("Business Valuation"), () => tab("Business Valuation"))
                        .Step("its figures", () => shown("chkEarningsYield") != null, () =>
                        {
                            tick("ceIncluded");
                            tick("chkEarningsYield");
                            type("txtValuationYear", 2025);
                            earnings();
                            type("edtAntAnnualEarnings", 150000m);
                        })
                        .Step("the overheads", () => tabbed("Business Overheads"), () => tab("Business Overheads"))
                        .Step("their figures", () => shown("exOverheads") != null, () =>
                        {
                            tick("ceIncluded");
                            type("edtValuationYear", 2025);
                            var overheads = (GridView)((GridControl)shown("exOverheads")).MainView;
                            overheads.SetRowCellValue(0, "Amount", 1200m);
                            overheads.SetRowCellValue(1, "Amount", 800m);
                            StartTests.Ribbon(container, "bbiSave").PerformClick();
                        })
                        .Step("Close", () => idle() && !StartTests.Ribbon(container, "bbiSave").Enabled, () => StartTests.Ribbon(container, "bbiClose").PerformClick())
                        .Step("reopen", () => idle() && !(StartTests.ActiveTab(container) is InstitutionPresenter), open)
                        .Step("the valuation again", () => tabbed("Business Valuation"), () => tab("Business Valuation"))
                        .Step("its section", () => shown("chkEarningsYield") != null, earnings)
                        .Step("its figures again", () => shown("edtAntAnnualEarnings") != null, () => figures.AddRange(new object[] {
                            ((DevExpress.XtraEditors.CheckEdit)shown("chkEarningsYield")).Checked, ((DevExpress.XtraEditors.BaseEdit)shown("txtValuationYear")).EditValue,
                            ((DevExpress.XtraEditors.BaseEdit)shown("edtAntAnnualEarnings")).EditValue }))
                        .Step("the overheads again", () => tabbed("Business Overheads"), () => tab("Business Overheads"))
                        .Step("Exit", () => shown("exOverheads") != null, () =>
                        {
                            var overheads = (GridView)((GridControl)shown("exOverheads")).MainView;
                            figures.AddRange(new[] { ((OverheadItem)overheads.GetRow(0)).Amount, ((OverheadItem)overheads.GetRow(1)).Amount, ((DevExpress.XtraEditors.BaseEdit)shown("edtValuationYear")).EditValue });
                            StartTests.Ribbon(container, "bbiExit").PerformClick();
                        });
                    user.Run();

                    Assert.True(user.Failure == null, user.Failure);
                    Assert.True(user.Done);
                }
                Assert.Equal(new object[] { true, 2025, 150000m, 1200m, 800m, 2025 }, figures);
            }
        }

        [Fact]
        public void ExitAnsweringNoToSavingANewIntermediaryEndsTheProgram()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                Assert.True(program.Main.Login(StartTests.NewAdviser(container, "5120", "Nghipandulwa")));
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                var tabs = Field<DevExpress.XtraTab.XtraTabControl>(main, "tcHost");
                IPresenter intermediary = null;
                var shown = new List<string>();

                using (var user = new User(main))
                {
                    user
                        .Step("New Intermediary", () => main.Visible, () => StartTests.Ribbon(container, "bbiNewIntermediary").PerformClick())
                        // The new intermediary's tab in view, titled as its presenter once the window is idle.
                        .Step("Exit", () => (intermediary = StartTests.ActiveTab(container)) is IntermediaryPresenter && tabs.SelectedTabPage.Tag == intermediary
                            && tabs.SelectedTabPage.Text == intermediary.Text, () =>
                        {
                            shown.Add(tabs.SelectedTabPage.Text);
                            StartTests.Ribbon(container, "bbiExit").PerformClick();
                        })
                        .Step("No", () => Dialog<Form>() != main, () =>
                        {
                            shown.Add(StartTests.All(Dialog<Form>()).OfType<Label>().First().Text);
                            Press(Dialog<Form>(), "No");
                        });
                    user.Run();

                    Assert.True(user.Failure == null, user.Failure);
                    Assert.True(user.Done);
                }
                Assert.True(main.IsDisposed);
                Assert.True(intermediary.IsDisposed);
                Assert.Equal(new[] { "<New Intermediary>", "Save Changes to '<New Intermediary>'?" }, shown);
            }
        }

        // The shown grid of the name's view.
        private static DevExpress.XtraGrid.Views.Base.ColumnView Grid(Control main, string name)
        {
            return (DevExpress.XtraGrid.Views.Base.ColumnView)StartTests.All(main).OfType<GridControl>().SingleOrDefault(g => g.Name == name && g.Visible)?.MainView;
        }

        // The grid's row of the description.
        private static int Row(DevExpress.XtraGrid.Views.Base.ColumnView view, string text)
        {
            return Enumerable.Range(0, view.DataRowCount).First(i => text.Equals(System.ComponentModel.TypeDescriptor.GetProperties(view.GetRow(i))["Description"].GetValue(view.GetRow(i))));
        }

        // The Proposed Solution's tab clicked.
        private static void Proposed(Control main)
        {
            Tab(main, "Proposed Solution").Item1.SelectedTabPage = Tab(main, "Proposed Solution").Item2;
        }

        // The business risk advice's report list (Reports pressed) offers the business risk needs report (051), previewed with
        // the business and its needs. Notes the reports and whether the preview shows the buy and sell.
        private static User Preview(User user, IUnityContainer container, List<string> summary)
        {
            var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
            return user
                .Step("the report list", () => Dialog<ReportListView>() != null, () =>
                {
                    var box = StartTests.All(Dialog<ReportListView>()).OfType<CheckedListBox>().Single();
                    summary.AddRange(box.Items.Cast<EvvaRex.SalesGear.Core.IReport>().Select(r => r.Description));
                    box.SetItemChecked(0, true);
                    StartTests.All(Dialog<ReportListView>()).OfType<Button>().Single(b => b.Name == "btnPreview").PerformClick();
                })
                .Step("the preview", () => Dialog<Form>() == main && StartTests.ActiveTab(container) is EvvaRex.SalesGear.Presentation.Shared.RtfPreviewPresenter
                    && StartTests.All(main).OfType<RichTextBox>().Any(r => r.Visible && r.Text.Contains("Venter Holdings")), () =>
                {
                    var text = StartTests.All(main).OfType<RichTextBox>().First(r => r.Visible && r.Text.Contains("Venter Holdings")).Text;
                    summary.Add(text.Contains("BUY AND SELL").ToString());
                    StartTests.Ribbon(container, "bbiClose").PerformClick();
                });
        }

        // Three owners (Anna, Ben and Carla Venter, directors, the youngest a child) and their business, Venter Holdings;
        // New -> Business Risk Advice for them, the business the advice client; Key Person, Buy and Sell and Business Overheads
        // ticked; Anna's 60% and Ben's 40% of the business (Carla refused); its own valuation of 2,500,000; the business risk
        // needs report previewed; Recommend, the accepted solution calculated, and the proposed solution's tab. Notes the
        // clients, the needs, the refusal and the preview.
        public static User BusinessAdvice(User user, IUnityContainer container, List<string> summary)
        {
            var director = container.Resolve<EvvaRex.SalesGear.Core.Data.IRepository<OccupationInfo, string>>().GetById("DIRECTOR");
            var owners = new[] { "Anna", "Ben", "Carla" }.Select((name, i) =>
            {
                var owner = NewClient(container, name, "Venter");
                owner.DateOfBirth = new DateTime(new[] { 1980, 1975, 2015 }[i], 3, 1);
                owner.Occupation = director;
                owner.DailyActivities.SetAnswer(owner.DailyActivities.Info.Questions[0], 100);
                owner.MonthlyIncome = 40000;
                container.Resolve<IPartyService>().SaveChanges(owner);
                return owner;
            }).ToArray();
            var business = container.Resolve<IPartyService>().New<Institution>();
            business.LegalName = "Venter Holdings";
            container.Resolve<IPartyService>().SaveChanges(business);
            var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
            CreateNewWorkView wizard = null;
            IPresenter editor = null;
            TreeView tree = null;
            EvvaRex.SalesGear.Domain.Work.Advice.AdviceItem advice = null;
            Func<string, DevExpress.XtraGrid.Views.Base.ColumnView> grid = name => Grid(main, name);
            Func<string, Control> shown = name => StartTests.All(main).SingleOrDefault(c => c.Name == name && c.Visible);
            Action<string, object> type = (name, value) => Type((DevExpress.XtraEditors.BaseEdit)shown(name), value);
            user
                .Step("New", () => main.Visible, () => StartTests.Ribbon(container, "bbiNew").PerformClick())
                .Step("Business Risk Advice", () => (wizard = Dialog<CreateNewWorkView>()) != null, () =>
                {
                    var menu = Field<TreeView>(wizard, "tvMenu");
                    ClickNode(menu, Nodes(menu.Nodes).Single(n => n.Text == "Business Risk Advice"));
                    Press(wizard, "Next >");
                })
                .Step("the clients", () => Shows(wizard, "wpSelectParties")
                    && StartTests.All(wizard).OfType<PartySelectView>().Any(v => WhatTheUserSeesTests.Usable(StartTests.All(v).OfType<DataGridView>().First())), () =>
                {
                    var select = StartTests.All(wizard).OfType<PartySelectView>().Single();
                    foreach (var owner in owners)
                        DoubleClickRow(Field<GridControl>(select, "gcPersons"), r => r is Person && ((Person)r).Id == owner.Id);
                    var pages = Field<DevExpress.XtraTab.XtraTabControl>(select, "tcPartySelect");
                    pages.SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>(select, "tpInstitutions");
                })
                // The business ticked in its list.
                .Step("the business", () => ((DevExpress.XtraGrid.Views.Base.ColumnView)Field<GridControl>(StartTests.All(wizard).OfType<PartySelectView>().Single(), "gcInstitutions").MainView).DataRowCount > 0, () =>
                {
                    var select = StartTests.All(wizard).OfType<PartySelectView>().Single();
                    ((DevExpress.XtraGrid.Views.Base.ColumnView)Field<GridControl>(select, "gcInstitutions").MainView).SetRowCellValue(0, Field<DevExpress.XtraGrid.Columns.GridColumn>(select, "gcISelected"), true);
                    Press(wizard, "Next >");
                })
                .Step("Finish", () => Shows(wizard, "wpSummary"), () =>
                {
                    summary.AddRange(Field<DevExpress.XtraEditors.ImageListBoxControl>(wizard, "lbParties").Items.Select(i => i.ToString()));
                    Press(wizard, "Finish");
                })
                // The landing page: the business is the advice client, and two needs are ticked.
                .Step("the needs", () => Dialog<Form>() == main && (editor = StartTests.ActiveTab(container)) is EditorPresenter && grid("grdNeeds") != null, () =>
                {
                    tree = Field<TreeView>(editor.View, "tvExplorer");
                    advice = ((EditorPresenter)editor).Subject.WorkItem.Advice;
                    var description = StartTests.All(main).OfType<EvvaRex.SalesGear.Windows.Work.Advice.LandingView>().Single().Controls.Find("textEdit1", true).Cast<DevExpress.XtraEditors.TextEdit>().Single();
                    Type(description, "Venter Holdings");
                    grid("grdRoles").SetRowCellValue(Row(grid("grdRoles"), "Venter Holdings"), "Selected", true);
                    foreach (var need in new[] { "Key Person", "Buy and Sell", "Business Overheads" })
                        grid("grdNeeds").SetRowCellValue(Row(grid("grdNeeds"), need), "Selected", true);
                    summary.AddRange(advice.Needs.Select(n => n.Info.Description));
                    ClickNode(tree, Nodes(tree.Nodes).First(n => n.Text == "Buy and Sell"));
                })
                // The owners ticked and their shares typed; the child is refused.
                .Step("the owners", () => grid("grdParticipants") != null, () =>
                {
                    var participants = grid("grdParticipants");
                    foreach (var owner in new[] { "Venter, Mrs A", "Venter, Mrs B" })
                        participants.SetRowCellValue(Row(participants, owner), "Selected", true);
                    participants.SetRowCellValue(Row(participants, "Venter, Mrs A"), "PercentageShare", 60m);
                    participants.SetRowCellValue(Row(participants, "Venter, Mrs B"), "PercentageShare", 40m);
                    participants.SetRowCellValue(Row(participants, "Venter, Mrs C"), "Selected", true);
                })
                .Step("refused", () => Dialog<Form>() != main, () =>
                {
                    summary.Add(StartTests.All(Dialog<Form>()).OfType<Label>().First().Text);
                    Press(Dialog<Form>(), "OK");
                })
                .Step("the valuation's tab", () => Dialog<Form>() == main && Tab(main, "Business Valuation") != null,
                    () => Tab(main, "Business Valuation").Item1.SelectedTabPage = Tab(main, "Business Valuation").Item2)
                .Step("the valuation", () => shown("ceIncluded") != null, () =>
                {
                    ((DevExpress.XtraEditors.CheckEdit)shown("ceIncluded")).Checked = true;
                    shown("ceIncluded").DataBindings[0].WriteValue();
                    // The own valuation's section opened.
                    foreach (var section in StartTests.All(main).OfType<DevExpress.XtraLayout.LayoutControl>().SelectMany(l => l.Items.OfType<DevExpress.XtraLayout.LayoutControlGroup>()).Where(g => g.Text == "Own Valuation"))
                        section.Expanded = true;
                })
                .Step("own valuation", () => shown("chkOwnValuation") != null && shown("edtOwnValuation") != null, () =>
                {
                    ((DevExpress.XtraEditors.CheckEdit)shown("chkOwnValuation")).Checked = true;
                    shown("chkOwnValuation").DataBindings[0].WriteValue();
                    type("edtOwnValuation", 2500000m);
                    type("memValuationMethod", "Auditor");
                    type("txtValuationYear", 2026);
                    StartTests.Ribbon(container, "bbiReports").PerformClick();
                });
            // Previewed before Recommend, the buy and sell's page visited.
            return Preview(user, container, summary)
                .Step("Recommend", () => StartTests.ActiveTab(container) == editor && StartTests.Ribbon(container, "bbiProceed").Enabled,
                    () => RibbonTests.Click(container, "Recommend"))
                .Step("the proposed solution's tab", () => Tab(main, "Proposed Solution") != null, () => Proposed(main))
                // On the accepted solution the user may change the contracts; Calculate has the engine price them again.
                .Step("the accepted solution's tab", () => Tab(main, "Accepted Solution") != null, () => Tab(main, "Accepted Solution").Item1.SelectedTabPage = Tab(main, "Accepted Solution").Item2)
                .Step("Calculate", () => StartTests.Ribbon(container, "bbiCalculate").Enabled, () =>
                {
                    RibbonTests.Click(container, "Calculate");
                    Proposed(main);
                });
        }

        // Jobs 33-35, 54: New -> Business Risk Advice, its owners and the business -> Finish; three needs ticked on the landing
        // page; the buy and sell's owners (directors, 60/40) ticked and their shares typed, a child refused; the business valued;
        // the business risk needs report previewed; Recommend proposes the owners' life cover, each contract's grid shown whole,
        // the Messages panel refusing none of them for its contracting parties, and the report previewed again while the buy
        // and sell is still bound in the editor; the overheads' key person and the business's overheads typed, Recommend
        // proposes the business's income cover; saved, grouped in My Work with a quote saved today and sorted there, reopened
        // with what was entered, and again after a restart: the buy and sell's proposed contracts show their contracting
        // party, and the Messages panel still refuses none.
        [Fact]
        public void BusinessRiskAdviceRecommendsTheOwnersCoverAndIsReopenedFromMyWork()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                var adviser = SouthAfricanAdviser(program);
                // A quote saved earlier today, and closed.
                StartTests.NewQuote(container, adviser, "Retirement").Close();
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                IPresenter editor = null;
                // A group row's text, the grid rendered, drawn whole: the ink of its colour spans as far as the text's drawn alone.
                Func<DataGridView, DataGridViewRow, string> drawn = (rows, r) =>
                {
                    var text = (string)r.Cells.Cast<DataGridViewCell>().First(c => c is DataGridViewTextBoxCell).FormattedValue;
                    Func<Bitmap, Rectangle, Color, int> ink = (picture, band, colour) =>
                    {
                        var xs = Enumerable.Range(band.Left, band.Width).Where(x => Enumerable.Range(band.Top, band.Height).Select(y => picture.GetPixel(x, y))
                            .Any(p => Math.Abs(p.R - colour.R) + Math.Abs(p.G - colour.G) + Math.Abs(p.B - colour.B) < 60)).ToList();
                        return xs.Count == 0 ? 0 : xs.Max() - xs.Min();
                    };
                    using (var painted = new Bitmap(rows.Width, rows.Height))
                    using (var alone = new Bitmap(rows.Width, rows.Height))
                    using (var bold = new Font(rows.Font, FontStyle.Bold))
                    {
                        rows.DrawToBitmap(painted, new Rectangle(Point.Empty, rows.Size));
                        using (var graphics = Graphics.FromImage(alone))
                        {
                            graphics.Clear(Color.White);
                            TextRenderer.DrawText(graphics, text, bold, Point.Empty, Color.Black);
                        }
                        var colour = r.Selected ? rows.DefaultCellStyle.SelectionForeColor : rows.DefaultCellStyle.ForeColor;
                        return text + (ink(painted, Rectangle.Inflate(rows.GetRowDisplayRectangle(r.Index, false), -2, 0), colour) >= ink(alone, new Rectangle(Point.Empty, alone.Size), Color.Black) - 2 ? "" : " cut");
                    }
                };
                // The rows with a cover of the contracts shown (the grid groups them under their life covered), by their contracting party.
                Func<IEnumerable<string>> covers = () => StartTests.All(main).OfType<EvvaRex.SalesGear.Windows.RiskAdvice.NeedRiskContractView>().Where(v => v.Visible).SelectMany(contract =>
                {
                    var rows = StartTests.All(Field<GridControl>(contract, "grdNeedContract")).OfType<DataGridView>().Single();
                    var cover = rows.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "Cover Amount").Index;
                    var product = rows.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "Product").Index;
                    var owner = Field<Control>(contract, "edtContractHeader").Text;
                    // The grid shows all its rows, the contract lying within the solution's layout with nothing over it.
                    var whole = rows.Visible && contract.Parent.DisplayRectangle.Contains(contract.Bounds)
                        && rows.Height >= rows.ColumnHeadersHeight + rows.Rows.Cast<DataGridViewRow>().Sum(r => r.Height)
                        && !contract.Parent.Controls.Cast<Control>().Any(c => c != contract && c.Visible && c.Bounds.IntersectsWith(contract.Bounds));
                    // The rows with a cover under their group rows, the life covered, as drawn.
                    Func<DataGridViewRow, bool> group = r => (r.Cells[product].FormattedValue as string ?? "").StartsWith("\u25BE");
                    return Enumerable.Range(0, rows.RowCount).Select(i => rows.Rows[i]).Where(r => !string.IsNullOrEmpty(r.Cells[cover].FormattedValue as string) || group(r))
                        .Select(r => owner + ": " + (group(r) ? drawn(rows, r) : r.Cells[product].FormattedValue + " " + r.Cells[cover].FormattedValue))
                        .Concat(new[] { owner + (whole ? " shown whole" : " hidden") }).ToList();
                });
                var summary = new List<string>();

                using (var user = new User(main))
                {
                    BusinessAdvice(user, container, summary)
                        // Each owner buys the other's share on the other's life, a contract each (shown by its contracting party): Ben, with
                        // 40% of the 40% left when Anna dies, buys all her 60% of the valuation: 2,500,000 x 60% = 1,500,000 (014 RequiredCoverBuySell).
                        .Step("the cover", () => StartTests.All(main).OfType<EvvaRex.SalesGear.Windows.RiskAdvice.NeedRiskContractView>().Any(v => v.Visible), () =>
                        {
                            editor = StartTests.ActiveTab(container);
                            summary.AddRange(covers());
                            // The Messages panel refuses none of them.
                            summary.Add(string.Join(" | ", IntermediaryDialogTests.Reasons(main)));
                            StartTests.Ribbon(container, "bbiReports").PerformClick();
                        });
                    Preview(user, container, summary)
                        .Step("the overheads' need", () => StartTests.ActiveTab(container) == editor, () =>
                        {
                            var tree = Field<TreeView>(editor.View, "tvExplorer");
                            ClickNode(tree, Nodes(tree.Nodes).First(n => n.Text == "Business Overheads"));
                        })
                        // Anna is the overheads' key person with a 40% share; the business's overheads are 30,000 and 20,000.
                        .Step("the key person", () => Tab(main, "Business Overheads") != null && Grid(main, "grdParticipants") != null, () =>
                        {
                            Grid(main, "grdParticipants").SetRowCellValue(Row(Grid(main, "grdParticipants"), "Venter, Mrs A"), "Selected", true);
                            Grid(main, "grdParticipants").SetRowCellValue(Row(Grid(main, "grdParticipants"), "Venter, Mrs A"), "PercentageShare", 40m);
                            Tab(main, "Business Overheads").Item1.SelectedTabPage = Tab(main, "Business Overheads").Item2;
                        })
                        // Included, as the need asks, and typed.
                        .Step("the overheads", () => Grid(main, "exOverheads") != null, () =>
                        {
                            var overheads = StartTests.All(main).OfType<OverheadView>().Single(v => v.Visible);
                            Raise(StartTests.All(overheads.Controls.Find("ceIncluded", true).Single()).OfType<CheckBox>().Single(), "OnClick", EventArgs.Empty);
                            Type((DevExpress.XtraEditors.BaseEdit)overheads.Controls.Find("edtValuationYear", true).Single(), 2026);
                            Grid(main, "exOverheads").SetRowCellValue(0, "Amount", 30000m);
                            Grid(main, "exOverheads").SetRowCellValue(1, "Amount", 20000m);
                        })
                        .Step("Recommend the overheads", () => StartTests.Ribbon(container, "bbiProceed").Enabled, () => StartTests.Ribbon(container, "bbiProceed").PerformClick())
                        .Step("its proposed solution", () => Tab(main, "Proposed Solution") != null, () => Proposed(main))
                        // The business's income cover on Anna's life: 40% of the 50,000 overheads, less no existing cover = 20,000
                        // (014 RequiredCoverBusinessOverheads.CalcIncomeCover).
                        // (The buy and sell's contracts stay on the page, under the overheads' need.)
                        .Step("the income cover", () => covers().Any(c => c.StartsWith("Venter Holdings")), () =>
                        {
                            summary.AddRange(covers().Where(c => c.StartsWith("Venter Holdings")));
                            StartTests.Ribbon(container, "bbiSave").PerformClick();
                        })
                        .Step("saved", () => Dialog<Form>() != main, () =>
                        {
                            summary.Add(StartTests.All(Dialog<Form>()).OfType<Label>().First().Text);
                            Press(Dialog<Form>(), "OK");
                        })
                        .Step("Close", () => Dialog<Form>() == main, () => StartTests.Ribbon(container, "bbiClose").PerformClick())
                        // My Work groups the quote and the advice, both saved today, under Today, the latest first; Sort Ascending and
                        // Descending on the # column order them by number within it.
                        .Step("My Work", () => editor.IsDisposed && StartTests.ActiveTab(container) is WorkListPresenter && StartTests.All(main).OfType<WorkListView>().Single().Visible, () =>
                        {
                            var items = Field<GridControl>(StartTests.All(main).OfType<WorkListView>().Single(), "gcWorkItems");
                            var rows = StartTests.All(items).OfType<DataGridView>().Single();
                            Func<string> order = () => string.Join(" / ", Enumerable.Range(0, rows.RowCount).Select(i => rows.Rows[i])
                                .Select(r => ((string)r.Cells["colWorkNumber"].FormattedValue).StartsWith("\u25BE") ? drawn(rows, r) : r.Cells["colWorkNumber"].FormattedValue));
                            summary.Add(order());
                            rows.CurrentCell = rows.Rows[1].Cells["colWorkNumber"];
                            foreach (var sort in new[] { "bbiSortAscending", "bbiSortDescending" })
                            {
                                StartTests.Ribbon(container, sort).PerformClick();
                                summary.Add(order());
                            }
                            DoubleClickRow(items, r => r is WorkItem && ((WorkItem)r).Advice != null);
                        })
                        // Reopened with what was entered.
                        .Step("reopened", () => (editor = StartTests.ActiveTab(container)) is EditorPresenter && StartTests.Ribbon(container, "bbiExit").Enabled, () =>
                        {
                            var again = ((EditorPresenter)editor).Subject.WorkItem.Advice;
                            summary.Add(again.Roles.Single().Party.FullName);
                            summary.AddRange(again.Needs.Select(n => n.Info.Description));
                            summary.AddRange(again.Needs.OfType<EvvaRex.SalesGear.Domain.RiskAdvice.BuySellNeed>().Single().Participants
                                .Select(p => ((Person)p.Party).FirstNames + " " + p.PercentageShare.ToString("0")));
                            StartTests.Ribbon(container, "bbiExit").PerformClick();
                        })
                        .Step("No", () => Dialog<Form>() != main, () => Press(Dialog<Form>(), "No"));
                    user.Run();

                    Assert.True(user.Failure == null, user.Failure);
                    Assert.True(user.Done);
                }
                Assert.True(main.IsDisposed);
                Assert.Equal(new[] { "Venter, Mrs A", "Venter, Mrs B", "Venter, Mrs C", "Venter Holdings", "Key Person", "Buy and Sell", "Business Overheads",
                    "Mrs C Venter must be between 18 and 65 years old (age next birthday).", "Business risk needs", "True",
                    "Mrs B Venter (100.00%): \u25BE Life Covered: Venter, Mrs A", "Mrs B Venter (100.00%): Life Cover R1,500,000", "Mrs B Venter (100.00%) shown whole",
                    "Mrs A Venter (100.00%): \u25BE Life Covered: Venter, Mrs B", "Mrs A Venter (100.00%): Life Cover R1,000,000", "Mrs A Venter (100.00%) shown whole",
                    "Complete the rationales of the recommendations. | Select the Key persons: at least one Key person is required. | Business overheads are required.", "Business risk needs", "True",
                    "Venter Holdings: \u25BE Life Covered: Venter, Mrs A", "Venter Holdings: Business Overheads Cover R20,000", "Venter Holdings shown whole",
                    "The work item was saved.", "\u25BE Today (2 items) / 00002 / 00001", "\u25BE Today (2 items) / 00001 / 00002",
                    "\u25BE Today (2 items) / 00002 / 00001", "Venter Holdings", "Key Person", "Buy and Sell", "Business Overheads", "Anna 60", "Ben 40" }, summary);

                // Started again, reopened from My Work with its recommended contracts.
                MainView window = null;
                using (var again = program.Restart())
                    Assert.Equal(new[] { "Greenlight upfrontCommission: Venter, Mrs A Life Cover - 1 1500000", "Greenlight upfrontCommission: Venter, Mrs B Life Cover - 1 1000000",
                        "Greenlight upfrontCommission: Venter, Mrs A Business Overheads Cover - 1 20000", "Mrs B Venter (100.00%)", "Mrs A Venter (100.00%)",
                        "refused for its contracting parties: 0" },
                        Reopened(again, (user, seen) => user
                            .Step("reopened", () => StartTests.ActiveTab(again.Container) is EditorPresenter && StartTests.Ribbon(again.Container, "bbiExit").Enabled, () =>
                            {
                                seen.AddRange(Covers(((EditorPresenter)StartTests.ActiveTab(again.Container)).Subject.WorkItem.ProposedContracts));
                                window = (MainView)again.Container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                                var tree = Field<TreeView>(StartTests.ActiveTab(again.Container).View, "tvExplorer");
                                ClickNode(tree, Nodes(tree.Nodes).First(n => n.Text == "Buy and Sell"));
                            })
                            .Step("its proposed solution", () => Tab(window, "Proposed Solution") != null, () => Proposed(window))
                            // Each contract's header shows its contracting party, and the Messages panel refuses none of them.
                            .Step("its contracts", () => StartTests.All(window).OfType<EvvaRex.SalesGear.Windows.RiskAdvice.NeedRiskContractView>().Any(v => v.Visible), () =>
                            {
                                seen.AddRange(StartTests.All(window).OfType<EvvaRex.SalesGear.Windows.RiskAdvice.NeedRiskContractView>().Where(v => v.Visible)
                                    .Select(v => Field<Control>(v, "edtContractHeader").Text));
                                seen.Add("refused for its contracting parties: " + IntermediaryDialogTests.Reasons(window).Count(r => r.StartsWith("Choose a valid number of Contracting party.")));
                                StartTests.Ribbon(again.Container, "bbiExit").PerformClick();
                            })
                            .Step("No", () => Dialog<Form>() != again.Container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>(), () => Press(Dialog<Form>(), "No"))));
            }
        }
    }
}
