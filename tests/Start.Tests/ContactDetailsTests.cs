using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraWizard;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Windows.Main;
using EvvaRex.SalesGear.Windows.Party;
using Unity;
using Xunit;

namespace Start.Tests
{
    /// <summary>
    /// A client's Contact Details tab in the shown main window (jobs 38, 39 and 41): the address made in the address
    /// wizard, numbers and an e-mail address added from the ribbon and typed in their grids, saved and shown again.
    /// </summary>
    public class ContactDetailsTests
    {
        private static Control Shown(Control main, string name)
        {
            return StartTests.All(main).FirstOrDefault(c => c.Name == name && WhatTheUserSeesTests.Usable(c));
        }

        private static DataGridView Rows(Control main, string grid)
        {
            return StartTests.All(Shown(main, grid)).OfType<DataGridView>().Single();
        }

        // The client opened from My Clients, as the user clicks its row, and its Contact Details tab picked.
        internal static MainWindowTests.User Open(MainWindowTests.User user, IUnityContainer container, Person client)
        {
            var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
            var list = StartTests.All((Control)container.Resolve<PartyListPresenter>().View).OfType<GridControl>().Single();
            return user
                .Step("My Clients", () => main.Visible, () => StartTests.Ribbon(container, "bbiParties").PerformClick())
                .Step("the client", () => WhatTheUserSeesTests.Usable(list), () =>
                {
                    var rows = (GridView)list.MainView;
                    rows.FocusedRowHandle = Enumerable.Range(0, rows.DataRowCount).Single(i => rows.GetRow(i) is Person && ((Person)rows.GetRow(i)).Id == client.Id);
                    MainWindowTests.Raise(StartTests.All(list).OfType<DataGridView>().Single(), "OnClick", EventArgs.Empty);
                })
                .Step("Contact Details", () => StartTests.ActiveTab(container) is PersonPresenter && MainWindowTests.Tab(main, "Contact Details") != null,
                    () => MainWindowTests.Tab(main, "Contact Details").Item1.SelectedTabPage = MainWindowTests.Tab(main, "Contact Details").Item2);
        }

        // The grid's rows in view, each as the text of its cells in view.
        internal static IEnumerable<string> Seen(Control main, string grid)
        {
            var rows = Rows(main, grid);
            return rows.Rows.Cast<DataGridViewRow>().Where(r => rows.GetRowDisplayRectangle(r.Index, true).Height >= 12).Select(r => string.Join(" ",
                r.Cells.Cast<DataGridViewCell>().Where(c => rows.GetCellDisplayRectangle(c.ColumnIndex, r.Index, true).Width >= 16).Select(c => c.FormattedValue)));
        }

        // The grid clicked, then the ribbon's Add and its item.
        private static void Add(IUnityContainer container, Control main, string grid, object item)
        {
            Rows(main, grid).Focus();
            var add = StartTests.OpenRibbonList(container, "bliPartyAdd", "Add");
            add.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == item.ToString() && i.Visible && i.Enabled).PerformClick();
        }

        // The grid's cell in view clicked, the keys typed into it (text, or keys such as F2 and a combo box's Down; none given,
        // F2 and Down to a combo box's first item), and Enter.
        internal static void Type(Control main, string grid, int row, string field, params object[] keys)
        {
            var rows = Rows(main, grid);
            var cell = rows.Rows[row].Cells.Cast<DataGridViewCell>().Single(c => ((DevExpress.XtraGrid.Columns.GridColumn)rows.Columns[c.ColumnIndex].Tag).FieldName == field);
            Assert.True(rows.GetCellDisplayRectangle(cell.ColumnIndex, row, true).Width >= 16, field + " is not in view");
            rows.Focus();
            rows.CurrentCell = cell;
            Press(rows.FindForm(), (keys ?? new object[] { Keys.F2, Keys.Down }).Concat(new object[] { Keys.Enter }).ToArray());
        }

        // The keys as the message loop hands them to the focused control: a key's down and up, a character's WM_CHAR, each
        // through the control's pre-processing (where dialog keys are taken) and then its window procedure.
        internal static void Press(Form form, params object[] keys)
        {
            var wndProc = typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            foreach (var key in keys.SelectMany(k => k is string ? ((string)k).Cast<object>() : new[] { k }))
                foreach (var message in key is char ? new[] { 0x102 } : new[] { 0x100, 0x101 })
                {
                    var focused = StartTests.All(form).Single(c => c.Focused);
                    var m = Message.Create(focused.Handle, message, key is char ? (IntPtr)(char)key : (IntPtr)(Keys)key, IntPtr.Zero);
                    if (focused.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed) wndProc.Invoke(focused, new object[] { m });
                }
        }

        // Jobs 38, 39 and 41: a client opened from My Clients, its Contact Details tab and a new physical address: the
        // address wizard's pages show their choices, the suburbs, the street and Next; the suburb's row clicked, Next and
        // Finish put the address in the addresses grid. Add, Cellular and Add, Home, each number's dialling code picked
        // with the Down key (Namibia's, the second country, for the cell number) and number typed, and a work e-mail address
        // typed, each ended with Enter, then Save. Started again, the client shows them all.
        [Fact]
        public void TheContactDetailsShowTheAddressMadeInTheWizardAndTheNumbersAndEMailTypedSavedAndReopened()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                var client = MainWindowTests.NewClient(container, "Selma", "Haufiku");
                Assert.True(program.Main.Login(StartTests.NewAdviser(container, "5120", "Nghipandulwa")));
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                AddressWizardView wizard = null;
                Func<string, Control> part = name => MainWindowTests.Field<Control>(wizard, name);
                Func<string, bool> on = page => MainWindowTests.Field<WizardControl>(wizard, "wcAddress").SelectedPage == part(page) && WhatTheUserSeesTests.Usable(part(page));
                var unusable = new List<string>();
                Action<string[]> look = names => unusable.AddRange(names.Where(n => !WhatTheUserSeesTests.Usable(part(n))));
                var seen = new List<string>();
                // The wizard shows an English client's suburbs under en-ZA and gives the user's UI culture back as it closes.
                var culture = System.Globalization.CultureInfo.CurrentUICulture;
                System.Globalization.CultureInfo closed = null;

                using (var user = new MainWindowTests.User(main))
                {
                    Open(user, container, client)
                        .Step("the addresses", () => Shown(main, "gcAddresses") != null, () =>
                        {
                            Add(container, main, "gcAddresses", AddressTypes.Physical);
                            closed = System.Globalization.CultureInfo.CurrentUICulture;
                        })
                        .Step("the type", () => (wizard = MainWindowTests.Dialog<AddressWizardView>()) != null && on("wwpAddress"), () =>
                        {
                            look(new[] { "rgType" });
                            ((DevExpress.XtraEditors.RadioGroup)part("rgType")).EditValue = AddressSubTypes.Physical;
                            MainWindowTests.Press(wizard, "Next >");
                        })
                        .Step("the suburbs", () => on("wpAddressType"), () =>
                        {
                            look(new[] { "gcAddressInfo", "teLine1" });
                            part("teLine1").Text = "12 Main Road";
                            // Rondebosch's row clicked, then Next.
                            var rows = StartTests.All(part("gcAddressInfo")).OfType<DataGridView>().Single();
                            var suburbs = (DevExpress.XtraGrid.Views.Base.ColumnView)((GridControl)part("gcAddressInfo")).MainView;
                            var row = Enumerable.Range(0, rows.RowCount).Single(r => ((AddressInfo)suburbs.GetRow(r)).Suburb.English == "Rondebosch");
                            rows.CurrentCell = rows.Rows[row].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                            MainWindowTests.Press(wizard, "Next >");
                        })
                        .Step("Finish", () => on("wpFinish"), () => MainWindowTests.Press(wizard, "Finish"))
                        .Step("the address", () => MainWindowTests.Dialog<Form>() == main, () =>
                        {
                            seen.AddRange(Seen(main, "gcAddresses"));
                            Add(container, main, "gcContactNumbers", ContactNumberTypes.Cellular);
                        })
                        .Step("the cell number", () => MainWindowTests.Dialog<Form>() == main, () =>
                        {
                            Type(main, "gcContactNumbers", 0, "DialingCode", Keys.F2, Keys.Down, Keys.Down);
                            Type(main, "gcContactNumbers", 0, "Number", "0811235120");
                            Add(container, main, "gcContactNumbers", ContactNumberTypes.Home);
                        })
                        .Step("the home number", () => MainWindowTests.Dialog<Form>() == main, () =>
                        {
                            Type(main, "gcContactNumbers", 1, "DialingCode", Keys.F2, Keys.Down);
                            Type(main, "gcContactNumbers", 1, "Number", "0216851234");
                            Add(container, main, "gcEmailAddresses", EmailAddressTypes.Work);
                        })
                        .Step("the e-mail address", () => MainWindowTests.Dialog<Form>() == main, () =>
                        {
                            Type(main, "gcEmailAddresses", 0, "Address", "selma@example.com");
                            StartTests.Ribbon(container, "bbiSave").PerformClick();
                        })
                        // Saved: Save is no longer offered, and no refusal is shown.
                        .Step("saved", () => MainWindowTests.Dialog<Form>() != main || !StartTests.Ribbon(container, "bbiSave").Enabled, () =>
                        {
                            Assert.True(MainWindowTests.Dialog<Form>() == main, "Save was refused");
                            StartTests.Ribbon(container, "bbiExit").PerformClick();
                        });
                    user.Run();

                    Assert.True(user.Failure == null, user.Failure);
                    Assert.True(user.Done);
                }
                Assert.Equal(culture, closed);
                Assert.Empty(unusable);

                using (var again = program.Restart())
                {
                    Assert.True(again.Main.Login(again.Container.Resolve<IIntermediaryService>().GetByCode("005120")));
                    var reopened = (MainView)again.Container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                    using (var user = new MainWindowTests.User(reopened))
                    {
                        Open(user, again.Container, client)
                            .Step("Exit", () => Shown(reopened, "gcEmailAddresses") != null, () =>
                            {
                                foreach (var grid in new[] { "gcAddresses", "gcContactNumbers", "gcEmailAddresses" })
                                    seen.AddRange(Seen(reopened, grid));
                                StartTests.Ribbon(again.Container, "bbiExit").PerformClick();
                            });
                        user.Run();

                        Assert.True(user.Failure == null, user.Failure);
                        Assert.True(user.Done);
                    }
                }
                const string address = "Physical 12 Main Road   Rondebosch Cape Town 7700";
                Assert.Equal(new[] { address, address, "Cellular 264 0811235120", "Home 27 0216851234", "Work selma@example.com" }, seen);
            }
        }
    }
}
