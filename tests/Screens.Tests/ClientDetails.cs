/*
 * Opens the person and institution details screens through the application controller, as the
 * client list does. It then drives their child tabs as a user would: typing into bound editors,
 * picking tabs, ticking Include and saving with Accept. Each client is saved before its screen
 * opens, and after Accept a test refreshes the client from the database to check what was written.
 * Find walks the control tree depth first, and Type and Include push an editor's value through its
 * first data binding. Each test makes its own Screens, disposed at the end of its using block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Interop.External;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Windows.Party;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Screens.Tests
{
    /// <summary>
    /// The tabs the client details screen opens as its children: contact details, relationships,
    /// business valuation and overheads.
    /// </summary>
    public class ClientDetailsTests
    {
        // The user's side of the message dialogs, answering yes to the delete questions.
        private class Agreeing : Messages, IMessagingService
        {
            /// <summary>
            /// Shares the Screens list of shown messages, so the test can still read what the
            /// screen showed.
            /// </summary>
            public Agreeing(List<string> shown) : base(shown) { }
            /// <summary>
            /// Hides Messages.Ask(string). Because the class names IMessagingService again, calls
            /// through the interface map to this method and get yes, while Messages itself answers
            /// no.
            /// </summary>
            public new bool Ask(string question) { return true; }
        }

        /// <summary>
        /// Creates a client through the party service and saves it, so it has a database identity
        /// before a screen opens it. A Person gets the name as surname plus fixed first names,
        /// title, gender, birth date and income. Any other type is cast to Institution and gets the
        /// name as its legal name, so T is meant to be one of the two.
        /// </summary>
        private static T Saved<T>(Screens screens, string name) where T : PartyCore
        {
            var service = screens.Container.Resolve<IPartyService>();
            var party = service.New<T>();
            var person = party as Person;
            if (person != null)
            {
                person.Surname = name;
                person.FirstNames = "Thabo";
                person.Title = Titles.Mr;
                person.Gender = Genders.Male;
                person.DateOfBirth = new DateTime(1980, 5, 1);
                person.MonthlyIncome = 30000;
            }
            else (party as Institution).LegalName = name;
            // Saving here lets a later Refresh load the client back from the database.
            service.SaveChanges(party);
            return party;
        }

        // Opens the client's details screen as the client list does, its message service attached.
        private static TPresenter Open<TPresenter, T>(Screens screens, T client) where TPresenter : ISubjectPresenter<T> where T : PartyCore
        {
            // Registered on every call. The contact validation is one instance per container, and
            // the institution and party list views are the ones the institution screen resolves.
            screens.Container.RegisterType<IContactValidation, ContactValidation>(new ContainerControlledLifetimeManager())
                .RegisterType<IInstitutionView, InstitutionView>().RegisterType<IPartyListView, PartyListView>();
            // The controller creates the presenter and its view for the client, without ribbon
            // pages.
            var presenter = screens.Container.Resolve<IApplicationController>().Run<TPresenter, T>(client, RibbonMode.None);
            // Putting the view in the shown main window makes its controls and bindings work as on
            // a real screen.
            screens.MainForm.Controls.Add((Control)presenter.View);
            ((IMessageProvider)presenter).Service = new Agreeing(screens.Shown);
            return presenter;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches depth first. A child is returned if it is a T and its name matches, with
            // any name matching when name is null; otherwise its own children are searched. The
            // first non-null hit wins, and null comes back when nothing matches.
            return parent.Controls.Cast<Control>().Select(c => (name == null || c.Name == name) && c is T ? (T)c : Find<T>(c, name))
                .FirstOrDefault(c => c != null);
        }

        // The tab's view the details screen shows.
        private static T Child<T>(IPresenter presenter) where T : Control
        {
            // With a null name, this returns the first control of type T found under the screen's
            // view.
            return Find<T>((Control)presenter.View, null);
        }

        // Picks the details screen's tab as the user clicks it, which shows (and binds) its view.
        private static void ShowTab(IPresenter presenter, string text)
        {
            // The layout must hold exactly one tab group, and the page text must match exactly one
            // page, or Single throws.
            var tabs = Find<LayoutControl>((Control)presenter.View, null).Items.OfType<TabbedControlGroup>().Single();
            tabs.SelectedTabPage = tabs.TabPages.Single(page => page.Text == text);
        }

        // Typed into the editor and left, which writes it to what the editor is bound to.
        private static void Type(Control view, string name, object value)
        {
            var editor = Find<BaseEdit>(view, name);
            editor.EditValue = value;
            // WriteValue on the first binding pushes the value to the bound property at once,
            // without waiting for focus to move.
            editor.DataBindings[0].WriteValue();
        }

        // Ticks the tab's "Include" box, as the user does before entering the figures.
        private static void Include(Control view)
        {
            var included = Find<CheckEdit>(view, "ceIncluded");
            included.Checked = true;
            // Written through the binding like Type, so the subject is marked included before any
            // figure is entered.
            included.DataBindings[0].WriteValue();
        }

        [Fact]
        public void AContactNumberAddedOnTheContactDetailsIsSavedWithTheClient()
        {
            using (var screens = new Screens())
            {
                var client = Saved<Person>(screens, "Mokoena");
                var presenter = Open<PersonPresenter, Person>(screens, client);
                var view = Child<ContactDetailsView>(presenter);

                // Adds an empty cellular number to the subject; the test then fills it in on the
                // subject directly.
                view.NewContactNumber(ContactNumberTypes.Cellular);
                var number = presenter.Subject.ContactNumbers.Single();
                number.DialingCode = "27";
                number.Number = "082 555 1234";
                // Accept validates and saves; true means the save went through.
                Assert.True(presenter.Accept());

                // Reloads the client from the database, so the asserts check what was saved rather
                // than the edited object.
                screens.Container.Resolve<IPartyService>().Refresh(client);
                // The number typed with spaces comes back without them: "082 555 1234" is stored
                // as "0825551234".
                Assert.Equal(new[] { "0825551234" }, client.ContactNumbers.Select(n => n.Number));
                Assert.Equal(ContactNumberTypes.Cellular, client.ContactNumbers[0].Type);
            }
        }

        // Under South African English the title box offers the English titles (Master), not the Afrikaans-only ones (Ds).
        [Fact]
        public void AClientsTitlesUnderSouthAfricanEnglishAreTheEnglishOnes()
        {
            var culture = Thread.CurrentThread.CurrentUICulture;
            // The UI culture belongs to the thread, which the tests share, so the old culture is
            // kept and put back in finally.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-ZA");
            try
            {
                using (var screens = new Screens())
                {
                    var presenter = Open<PersonPresenter, Person>(screens, Saved<Person>(screens, "Mokoena"));
                    // The title combo's items are Title values, checked against the reference
                    // titles.
                    var titles = Find<ComboBoxEdit>((Control)presenter.View, "cbeTitle").Properties.Items.Cast<Title>().ToList();
                    Assert.Contains(Titles.Master, titles);
                    Assert.DoesNotContain(Titles.Ds, titles);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void CancelOnAClientsDetailsShowsTheSavedValuesAgain()
        {
            using (var screens = new Screens())
            {
                var presenter = Open<PersonPresenter, Person>(screens, Saved<Person>(screens, "Mokoena"));
                var surname = Find<TextEdit>((Control)presenter.View, "teSurname");
                surname.EditValue = "Dlamini";
                // The new surname reaches the client before Cancel, so Cancel has something to
                // undo.
                surname.DataBindings[0].WriteValue();

                // What the ribbon's Cancel does.
                Assert.True(presenter.Cancel());

                // After Cancel the editor shows the saved surname again, not the one written to
                // the client.
                Assert.Equal("Mokoena", surname.Text);
            }
        }

        [Fact]
        public void ARelationshipIsAddedToAChosenClientAndRemovedAgain()
        {
            using (var screens = new Screens())
            {
                var related = Saved<Person>(screens, "Dlamini");
                var client = Saved<Person>(screens, "Mokoena");
                var presenter = Open<PersonPresenter, Person>(screens, client);
                var view = Child<RelationshipsView>(presenter);

                // Uses the first personal relationship type; NewRelationship adds an empty
                // relationship to the subject.
                view.NewRelationship(RelationshipTypes.Items.First(type => type.Personal));
                // The related client chosen from those the tab offers.
                presenter.Subject.Relationships.Single().RelatedParty = view.Parties.Single(p => p.Surname == "Dlamini");
                Assert.True(presenter.Accept());
                var service = screens.Container.Resolve<IPartyService>();
                service.Refresh(client);
                // Same rather than Equal: after the refresh, the related party is the very
                // instance saved earlier.
                Assert.Same(related, client.Relationships.Single().RelatedParty);

                // DeleteRelationship asks before it deletes. The Agreeing service answers yes, so
                // it returns true.
                Assert.True(view.DeleteRelationship(presenter.Subject.Relationships.Single()));
                Assert.True(presenter.Accept());
                service.Refresh(client);
                // After a second save and refresh, the client has no relationship left.
                Assert.Empty(client.Relationships);
            }
        }

        [Fact]
        public void ACompanysValuationAndOverheadsShowTheirTotalsAndSaveAndReopenWithTheirFigures()
        {
            using (var screens = new Screens())
            {
                var client = Saved<Institution>(screens, "Mokoena Holdings");
                var presenter = Open<InstitutionPresenter, Institution>(screens, client);
                ShowTab(presenter, "Business Valuation");
                var valuation = Child<BusinessValuationView>(presenter);
                // Ticked first, as a user does before entering any figures.
                Include(valuation);
                // The method chosen and the year entered.
                Find<CheckEdit>(valuation, "chkEarningsYield").Checked = true;
                Type(valuation, "txtValuationYear", 2025);
                // The user opens the two valuation sections.
                foreach (var section in Find<LayoutControl>(valuation, null).Items.OfType<LayoutControlGroup>()
                    .Where(group => group.Text == "Net Asset Valuation" || group.Text == "Earnings Yield Valuation"))
                    section.Expanded = true;
                // Each entry reads "editor name=value". The name finds the TextEdit, and the value
                // is parsed as a decimal and written through the editor's binding.
                foreach (var entry in new[] { "edtFixedAssets=500", "edtCurrentAssets=200", "edtLongTermLiabilities=300",
                    "edtCurrentLiabilities=100", "edtAntAnnualEarnings=150000" })
                {
                    var editor = Find<TextEdit>(valuation, entry.Split('=')[0]);
                    editor.EditValue = decimal.Parse(entry.Split('=')[1]);
                    editor.DataBindings[0].WriteValue();
                }
                // The calculated "Value of Entity" fields show the totals (earnings capitalised at the default 15 percent).
                var layout = Find<LayoutControl>(valuation, null);
                // Net asset value is 500 + 200 - 300 - 100 = 300. Earnings yield value is 150000 /
                // 0.15 = 1000000.
                foreach (var entry in new[] { "edtNVAValueOfEntity=300", "edtEYValueOfEntity=1000000" })
                {
                    var editor = Find<TextEdit>(valuation, entry.Split('=')[0]);
                    // The layout item holding the field must be visible. The entry string is the
                    // failure message, so a failing field is named.
                    Assert.True(layout.GetItemByControl(editor).Visible, entry);
                    Assert.Equal(decimal.Parse(entry.Split('=')[1]), Convert.ToDecimal(editor.EditValue));
                }

                ShowTab(presenter, "Business Overheads");
                var overheadView = Child<OverheadView>(presenter);
                Include(overheadView);
                var overheads = (GridView)Find<GridControl>(overheadView, "exOverheads").MainView;
                // Before any amount is entered, the grid already lists one row per overhead type.
                Assert.Equal(OverheadTypes.Items.Count(), overheads.DataRowCount);
                Type(overheadView, "edtValuationYear", 2025);
                // Cell values set through the grid view reach the OverheadItem rows, so the total
                // follows: 1200 + 800 = 2000.
                overheads.SetRowCellValue(0, "Amount", 1200m);
                overheads.SetRowCellValue(1, "Amount", 800m);
                Assert.Equal(2000m, presenter.Subject.Overhead.OverheadTotal);

                // Saved, then opened again from what the database holds.
                Assert.True(presenter.Accept());
                // The first screen is disposed before the same client opens again, so the second
                // screen shows only what the refresh loaded.
                presenter.Dispose();
                screens.Container.Resolve<IPartyService>().Refresh(client);
                presenter = Open<InstitutionPresenter, Institution>(screens, client);
                ShowTab(presenter, "Business Valuation");
                valuation = Child<BusinessValuationView>(presenter);
                Assert.Equal(150000m, Convert.ToDecimal(Find<TextEdit>(valuation, "edtAntAnnualEarnings").EditValue));
                Assert.Equal(2025, Convert.ToInt32(Find<TextEdit>(valuation, "txtValuationYear").EditValue));
                Assert.True(Find<CheckEdit>(valuation, "chkEarningsYield").Checked);
                ShowTab(presenter, "Business Overheads");
                overheadView = Child<OverheadView>(presenter);
                overheads = (GridView)Find<GridControl>(overheadView, "exOverheads").MainView;
                // Rows 0 and 1 are read back as OverheadItem objects, and their amounts must be
                // the two entered, in the same order.
                Assert.Equal(new[] { 1200m, 800m }, Enumerable.Range(0, 2).Select(row => ((OverheadItem)overheads.GetRow(row)).Amount));
                Assert.Equal(2025, Convert.ToInt32(Find<TextEdit>(overheadView, "edtValuationYear").EditValue));
            }
        }
    }
}
