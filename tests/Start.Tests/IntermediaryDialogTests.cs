using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Windows.Intermediary;
using EvvaRex.SalesGear.Windows.Main;
using EvvaRex.SalesGear.Windows.Party;
using EvvaRex.SalesGear.Windows.Shared;
using Unity;
using Xunit;

namespace Start.Tests
{
    /// <summary>
    /// The intermediary's dialogs as a user fills them: the first adviser made on an empty database at
    /// log-on (job 4), and an intermediary's sales manager and submitter made in their person dialogs (job 47).
    /// </summary>
    public class IntermediaryDialogTests
    {
        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return All(parent).OfType<T>().First(c => c.Name == name);
        }

        // Typed into the editor and left, which writes it to what the editor is bound to.
        private static void Type(Control dialog, string name, object value)
        {
            var editor = Find<BaseEdit>(dialog, name);
            editor.EditValue = value;
            editor.DataBindings[0].WriteValue();
        }

        // Chooses the item in the combo box as the user does with the arrow keys, then moves on to the next field, which
        // leaves the combo box with what it holds.
        private static void Choose(Control dialog, string name, object item, string next)
        {
            var combo = Find<ComboBoxEdit>(dialog, name);
            combo.Focus();
            for (var i = 0; i < combo.Properties.Items.Count && !Equals(combo.EditValue, item); i++)
                MainWindowTests.Raise(All(combo).OfType<TextBox>().Single(), "OnKeyDown", new KeyEventArgs(Keys.Down));
            Assert.Equal(item, combo.EditValue);
            Find<BaseEdit>(dialog, next).Focus();
        }

        // Picks the dialog's tab as the user clicks it, which shows (and binds) its editors.
        private static void ShowTab(Control dialog, string text)
        {
            var tabs = All(dialog).OfType<LayoutControl>().First().Items.OfType<TabbedControlGroup>().Single();
            tabs.SelectedTabPage = tabs.TabPages.Single(page => page.Text == text);
        }

        private static void Press(ButtonEdit editor, ButtonPredefines kind)
        {
            editor.PerformClick(editor.Properties.Buttons.Cast<EditorButton>().First(b => b.Kind == kind));
        }

        // The user's side of the modal dialogs: each new one is answered once, from the message loop, by the
        // first answer that takes it (true); any other is noted and closed, and once the program hangs (GiveUp) every one.
        private static Timer Answer(List<string> unexpected, params Func<Form, bool>[] answers)
        {
            var answered = new HashSet<Form>();
            var giveUp = new GiveUp();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null || (answered.Contains(dialog) && !giveUp.Due))
                    return;
                answered.Add(dialog);
                dialog.BeginInvoke((Action)(() =>
                {
                    if (giveUp.Due || !answers.Any(answer => answer(dialog)))
                    {
                        unexpected.Add(dialog.GetType().Name + ": " + dialog.Text + " " + string.Join(" / ", All(dialog).Select(c => c.Text).Where(t => t != "")));
                        dialog.Close();
                    }
                }));
            };
            timer.Start();
            return timer;
        }

        // The grid's Add, beside it, and its item of the text, as the user opens its list.
        private static void Add(Control dialog, string strip, object item)
        {
            var bar = All(Find<Control>(dialog, strip)).OfType<ToolStrip>().Single();
            var add = bar.Items.OfType<ToolStripDropDownItem>().Single(i => i.Text == "Add");
            Assert.True(WhatTheUserSeesTests.Usable(bar) && add.Visible && add.Enabled && bar.ClientRectangle.Contains(add.Bounds), strip + "'s Add can't be used");
            add.ShowDropDown();
            add.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == item.ToString() && i.Enabled).PerformClick();
        }

        // The person dialog (the intermediary's or the sales manager's): name, identity number or staff code, a cell
        // number and an e-mail address added and typed in their grids, then OK.
        private static bool PersonDialog(Form dialog, string surname, string code)
        {
            if (!All(dialog).OfType<IntermediaryPersonView>().Any())
                return false;
            Assert.Empty(new[] { "teFirstNames", "teSurname", "deDOB", "gcContactNumbers", "gcEmailAddresses" }.Where(n => !WhatTheUserSeesTests.Usable(Find<Control>(dialog, n))));
            Type(dialog, "teFirstNames", "Ndapewa");
            Type(dialog, "teSurname", surname);
            Type(dialog, "deDOB", new DateTime(1970, 1, 1));
            // The identity number, or the staff code, as the dialog asks.
            foreach (var box in new[] { Tuple.Create("teIDNumber", "70010100" + code), Tuple.Create("teOMStaffCode", code) }.Where(b => WhatTheUserSeesTests.Usable(Find<Control>(dialog, b.Item1))))
                Type(dialog, box.Item1, box.Item2);
            Add(dialog, "sbdcContactNumbers", ContactNumberTypes.Cellular);
            ContactDetailsTests.Type(dialog, "gcContactNumbers", 0, "DialingCode", null);
            ContactDetailsTests.Type(dialog, "gcContactNumbers", 0, "Number", "081123" + code);
            Add(dialog, "sbdcEmailAddresses", EmailAddressTypes.Work);
            ContactDetailsTests.Type(dialog, "gcEmailAddresses", 0, "Address", code + "@example.com");
            Find<Button>(dialog, "btnOK").PerformClick();
            return true;
        }

        // The reasons the dialog's Messages panel shows whole: each row's description inside the part of the list in view,
        // and as wide as its text.
        internal static IEnumerable<string> Reasons(Form dialog)
        {
            var list = Find<System.Windows.Forms.ListView>(dialog, "lvMessages");
            var seen = list.RectangleToScreen(list.ClientRectangle);
            for (var parent = list.Parent; parent != null; parent = parent.Parent)
                seen.Intersect(parent.RectangleToScreen(parent.ClientRectangle));
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1]).Where(d => seen.Contains(list.RectangleToScreen(d.Bounds))
                && TextRenderer.MeasureText(d.Text, list.Font).Width <= d.Bounds.Width).Select(d => d.Text).ToList();
        }

        // A refused OK's warning, answered with its OK.
        private static bool Warning(Form dialog)
        {
            var ok = All(dialog).OfType<Button>().SingleOrDefault(b => b.Text == "OK");
            if (ok == null)
                return false;
            ok.PerformClick();
            return true;
        }

        // The New Intermediary dialog: OK refused, then the person made in its dialog, the code, the channel and centre
        // code, then the sales office chosen (the new one, the only one listed) and its region, branch and broker type, then OK.
        // Its Messages panel is read after the refusal, the person dialog, and the code, channel, region and branch.
        private static bool NewIntermediaryDialog(Form dialog, List<string> names, List<string> reasons)
        {
            if (!All(dialog).OfType<IntermediaryView>().Any())
                return false;
            Action read = () => reasons.Add(string.Join(" | ", Reasons(dialog)));
            // OK on the empty dialog is refused: its warning answered, the reasons are read in its Messages panel.
            Find<Button>(dialog, "btnOK").PerformClick();
            read();
            Press(Find<ButtonEdit>(dialog, "edtSelectIntermediaryName"), ButtonPredefines.Ellipsis);
            names.Add(Find<ButtonEdit>(dialog, "edtSelectIntermediaryName").Text);
            read();
            Type(dialog, "teIMedCode", "5120");
            read();
            Choose(dialog, "cbeChannel", Channels.BD, "teSalesCentreCode");
            read();
            Type(dialog, "teSalesCentreCode", "0101");
            ShowTab(dialog, "Sales / Submission Office");
            Choose(dialog, "cbeSalesOffice", Find<ComboBoxEdit>(dialog, "cbeSalesOffice").Properties.Items.Cast<SalesOffice>().Single(), "teBranchName");
            Choose(dialog, "cbeRegion", Find<ComboBoxEdit>(dialog, "cbeRegion").Properties.Items.Cast<Region>().First(r => r.Channel == Channels.BD), "teBranchName");
            read();
            Type(dialog, "teBranchName", "Windhoek");
            read();
            Type(dialog, "cbeBrokerType", BrokerTypes.Independant);
            Find<Button>(dialog, "btnOK").PerformClick();
            return true;
        }

        // The logon dialog: the only adviser listed and the user mode, then OK.
        private static bool LogonDialog(Form dialog)
        {
            var logon = dialog as LogonView;
            if (logon == null)
                return false;
            var intermediaries = Find<ComboBoxEdit>(logon, "cbeIntermediary");
            intermediaries.EditValue = intermediaries.Properties.Items.Cast<Intermediary>().Single();
            Find<ComboBoxEdit>(logon, "cbeUserMode").EditValue = UserModes._1;
            Find<SimpleButton>(logon, "sbOK").PerformClick();
            return true;
        }

        [Fact]
        public void TheFirstLogOnCreatesTheFirstAdviserAndLogsItOn()
        {
            using (var program = new ProgramContainer(14396))
            {
                var unexpected = new List<string>();
                var names = new List<string>();
                var reasons = new List<string>();
                var loggedOn = false;
                // In the shown main window, where the start logs on (MainPresenter.PostActivate).
                var main = (Form)program.Container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                using (var user = new MainWindowTests.User(main))
                using (Answer(unexpected, d => PersonDialog(d, "Nghipandulwa", "5120"), d => NewIntermediaryDialog(d, names, reasons), LogonDialog, Warning))
                {
                    user
                        .Step("log on", () => main.Visible, () => loggedOn = program.Main.Login(true))
                        .Step("Exit", () => loggedOn, () => StartTests.Ribbon(program.Container, "bbiExit").PerformClick());
                    user.Run();

                    Assert.True(user.Failure == null, user.Failure);
                }

                Assert.Empty(unexpected);
                Assert.True(loggedOn);
                var adviser = program.Container.Resolve<IUIContext>().GetContext<Intermediary>();
                Assert.Equal("005120", adviser.Code);
                Assert.False(adviser.IsTransient());
                Assert.Equal("Windhoek", adviser.SalesOffice.BranchName);
                // The Intermediary Name box shows the person made in its dialog.
                Assert.Contains("Nghipandulwa", names.Single());
                // The refused OK's reasons, still listed once the person dialog closed, each leaving as its field is filled:
                // the BD channel needs no sub-office code and no submitter, but a broker type.
                Assert.Equal(new[] { "Person is required. | Code is required. | Branch Name is required. | Region is required. | "
                    + "Sub-Office Code is required. | Submitter is required. | Channel is required. | Sales Centre Code is required.",
                    "Code is required. | Branch Name is required. | Region is required. | Sub-Office Code is required. | Submitter is required. | "
                    + "Channel is required. | Sales Centre Code is required.",
                    "Branch Name is required. | Region is required. | Sub-Office Code is required. | Submitter is required. | Channel is required. | "
                    + "Sales Centre Code is required.",
                    "Broker Type is required. | Branch Name is required. | Region is required. | Sales Centre Code is required.",
                    "Broker Type is required. | Branch Name is required.", "Broker Type is required." }, reasons);
                Assert.Equal("081123" + "5120", adviser.Person.ContactNumbers.Single().Number);
                Assert.Equal("5120@example.com", adviser.Person.EmailAddresses.Single().Address);
            }
        }

        [Fact]
        public void AnIntermediaryWithASalesManagerAndASubmitterMadeInTheirDialogsSaves()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                Assert.True(program.Main.Login(StartTests.NewAdviser(container, "5120", "Nghipandulwa")));
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                Intermediary intermediary = null;
                Control view = null;
                string salesManager = null;
                var reasons = new List<string>();

                // In the shown main window, as the user makes them.
                using (var user = new MainWindowTests.User(main))
                {
                    user
                        .Step("New Intermediary", () => main.Visible, () => StartTests.Ribbon(container, "bbiNewIntermediary").PerformClick())
                        .Step("the PFA channel", () => StartTests.ActiveTab(container) is IntermediaryPresenter, () =>
                        {
                            var tab = StartTests.ActiveTab(container);
                            intermediary = (Intermediary)((ISubjectPresenter)tab).Subject;
                            view = (Control)tab.View;
                            StartTests.Fill(container, intermediary, "6001", "Iipumbu");
                            // A channel that requires the sales manager and the submitter.
                            Type(view, "cbeChannel", Channels.PFA);
                            ShowTab(view, "Sales / Submission Office");
                            Type(view, "cbeRegion", Regions.Items.First(region => region.Channel == Channels.PFA));
                            Type(view, "teSubmitterBranchName", "Windhoek");
                            Press(Find<ButtonEdit>(view, "beSubmitter"), ButtonPredefines.Ellipsis);
                        })
                        .Step("the submitter", () => MainWindowTests.Dialog<Form>() != main, () => PersonDialog(MainWindowTests.Dialog<Form>(), "Shilongo", "7002"))
                        // With no sales manager yet the save is refused, and the main window's Messages panel, after the person
                        // dialog's own, lists why.
                        .Step("Save", () => MainWindowTests.Dialog<Form>() == main, () => StartTests.Ribbon(container, "bbiSave").PerformClick())
                        .Step("refused", () => MainWindowTests.Dialog<Form>() != main, () =>
                        {
                            reasons.AddRange(All(main).OfType<MessageView>().Select(m => MainWindowTests.Field<System.Windows.Forms.ListView>(m, "lvMessages"))
                                .Where(m => m.Visible).SelectMany(m => m.Items.Cast<ListViewItem>()).Select(i => i.SubItems[1].Text));
                            All(MainWindowTests.Dialog<Form>()).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                        })
                        .Step("Sales Manager", () => MainWindowTests.Dialog<Form>() == main, () => Press(Find<ButtonEdit>(view, "beSalesManager"), ButtonPredefines.Ellipsis))
                        .Step("the sales manager", () => MainWindowTests.Dialog<Form>() != main, () => PersonDialog(MainWindowTests.Dialog<Form>(), "Amukoto", "7001"))
                        .Step("Save", () => MainWindowTests.Dialog<Form>() == main, () =>
                        {
                            salesManager = Find<ButtonEdit>(view, "beSalesManager").Text;
                            StartTests.Ribbon(container, "bbiSave").PerformClick();
                        })
                        .Step("Close", () => !intermediary.IsTransient(), () => StartTests.Ribbon(container, "bbiClose").PerformClick())
                        .Step("Exit", () => !(StartTests.ActiveTab(container) is IntermediaryPresenter), () => StartTests.Ribbon(container, "bbiExit").PerformClick());
                    user.Run();

                    Assert.True(user.Failure == null, user.Failure);
                    Assert.True(user.Done);
                }
                Assert.Contains("Amukoto", salesManager);
                Assert.Contains("Sales Manager is required.", reasons);
                Assert.Equal("Amukoto", intermediary.SalesOffice.SalesManager.Surname);
                Assert.Equal("Shilongo", intermediary.SalesOffice.Submitter.Surname);
            }
        }

        // A new intermediary's sales office moved to South Africa shows the risk benefits' commission options in place of
        // the standard fields; the commission frequency (the BD channel's own choice) is chosen from that group's own list.
        [Fact]
        public void ASouthAfricanIntermediarysCommissionFrequencyIsChosenAmongTheRiskCommissionOptions()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                Assert.True(program.Main.Login(StartTests.NewAdviser(container, "5120", "Nghipandulwa")));
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                Intermediary intermediary = null;
                Control view = null;
                List<object> offered = null;

                // In the shown main window, as the user makes it.
                using (var user = new MainWindowTests.User(main))
                {
                    user
                        .Step("New Intermediary", () => main.Visible, () => StartTests.Ribbon(container, "bbiNewIntermediary").PerformClick())
                        .Step("South Africa", () => StartTests.ActiveTab(container) is IntermediaryPresenter, () =>
                        {
                            var tab = StartTests.ActiveTab(container);
                            intermediary = (Intermediary)((ISubjectPresenter)tab).Subject;
                            view = (Control)tab.View;
                            StartTests.Fill(container, intermediary, "6001", "Iipumbu");
                            ShowTab(view, "Sales / Submission Office");
                            Type(view, "cbeTerritory", Territories.SouthAfrica);
                            ShowTab(view, "Intermediary");
                        })
                        // Its list offers Monthly and Yearly; the arrow key up from Yearly, the default, picks Monthly.
                        .Step("Monthly", () => WhatTheUserSeesTests.Usable(Find<Control>(view, "cbeCOCommissionFrequency")) && Find<Control>(view, "cbeCOCommissionFrequency").Enabled, () =>
                        {
                            var combo = Find<ComboBoxEdit>(view, "cbeCOCommissionFrequency");
                            offered = combo.Properties.Items.Cast<object>().ToList();
                            combo.Focus();
                            MainWindowTests.Raise(All(combo).OfType<TextBox>().Single(), "OnKeyDown", new KeyEventArgs(Keys.Up));
                            Find<BaseEdit>(view, "teCODefaultComm").Focus();
                            main.Dispose();
                        });
                    user.Run();

                    Assert.True(user.Failure == null, user.Failure);
                    Assert.True(user.Done);
                }
                Assert.Equal(new object[] { Frequencies.Monthly, Frequencies.Yearly }, offered);
                Assert.Equal(Frequencies.Monthly, intermediary.CommissionFrequency);
            }
        }
    }
}
