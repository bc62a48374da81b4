/*
 * An end-to-end test and its dialog helpers: a quote is saved to a file through the ribbon and the
 * file dialog, the quote is closed, and the file is loaded back over it. Modal finds whichever
 * dialog is in front, and ChooseFile and Press work that dialog's controls. The test's steps run
 * one at a time through a MainWindowTests.User in the main form's message loop. Once the loop
 * ends, the assertions check the overwrite prompt, the loaded item's description and id, and the
 * adviser's stored work.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Windows.Main;
using Unity;
using Xunit;

namespace Start.Tests
{
    public partial class StartTests
    {
        internal static Form Modal()
        {
            // The last open form that is both modal and visible counts as the dialog in front;
            // null means no dialog is showing, which the steps' conditions test for.
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
        }

        // The file dialog (Mono's own, a modal form): the places' Personal (the folder it starts in, Desktop, may not
        // exist here), the path typed as the file's name, then Open or Save.
        internal static void ChooseFile(Form dialog, string path, string button)
        {
            // OnClick is protected, so it is invoked by reflection; Single throws unless exactly
            // one visible control reads "Personal".
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(All(dialog).Single(c => c.Text == "Personal" && c.Visible), new object[] { EventArgs.Empty });
            // Matching the exact ComboBox type with the DropDown style leaves out derived combo
            // boxes and the fixed drop-down lists, leaving the editable name box.
            All(dialog).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            Press(dialog, button);
        }

        private static void Press(Form dialog, string button)
        {
            // Mnemonic ampersands are stripped before comparing, so "&Open" matches "Open"; Single
            // throws if no visible button, or more than one, matches.
            All(dialog).OfType<Button>().Single(b => b.Text.Replace("&", "") == button && b.Visible).PerformClick();
        }

        // A quote the adviser opens (as My Work's double-click opens it), saved with the ribbon's Save As > File and
        // closed, loads back with the ribbon's Load (overwriting the quote of the same description) as the tab in view.
        [Fact]
        public void AQuoteSavedAsAFileLoadsBackFromDiscAsTheTabInView()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                var adviser = NewAdviser(container, "5130", "Haufiku");
                Assert.True(program.Main.Login(adviser));
                // Stamped with the program's version, as the new-work wizard stamps it (CreateNewWorkCommand), saved as from
                // its editor and closed, as an earlier session leaves it.
                var quote = NewQuote(container, adviser, "Saved to disc");
                // Reads the BuildVersion setting straight from the application settings section,
                // as its text.
                quote.VersionNumber = ((System.Configuration.ClientSettingsSection)System.Configuration.ConfigurationManager.GetSection(
                    "applicationSettings/EvvaRex.SalesGear.Windows.Main.Properties.Settings")).Settings.Get("BuildVersion").Value.ValueXml.InnerText;
                WorkCommand.ExecuteHelper(() => new SaveWorkCommand(quote), container);
                quote.Close();
                var main = (MainView)container.Resolve<EvvaRex.SalesGear.Presentation.Main.IMainView>();
                // The tab control is a private field of MainView, reached by reflection.
                var tabs = (DevExpress.XtraTab.XtraTabControl)typeof(MainView).GetField("tcHost", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
                // Yields the editor only when no dialog is open and the selected tab page's Tag is
                // the active presenter, so a step waits until the editor is really the tab on
                // screen.
                Func<EditorPresenter> inView = () => Modal() == null && ActiveTab(container) is EditorPresenter && tabs.SelectedTabPage.Tag == ActiveTab(container)
                    ? (EditorPresenter)ActiveTab(container) : null;
                // A fresh Guid gives each run its own file in the temp folder.
                var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".fo");
                // Stays empty unless the Overwrite step runs, in which case the Contains check
                // below fails.
                var asked = "";
                BaseWorkItem loaded = null;
                try
                {
                    using (var user = new MainWindowTests.User(main))
                    {
                        user
                            // What My Work's double-click runs (WorkListPresenter.ActivateSubject).
                            .Step("open", () => main.Visible, () => WorkCommand.ExecuteHelper(() => new LoadWorkCommand(quote.Id), container))
                            .Step("Save As > File", () => inView() != null, () => Ribbon(container, "bbiSaveAsFile").PerformClick())
                            .Step("its name", () => Modal() != null, () => ChooseFile(Modal(), path, "Save"))
                            .Step("saved: OK", () => Modal() != null && File.Exists(path), () => Press(Modal(), "OK"))
                            .Step("Close", () => inView() != null, () => Ribbon(container, "bbiClose").PerformClick())
                            .Step("Save Changes? No", () => Modal() != null, () => Press(Modal(), "No"))
                            .Step("Load", () => Modal() == null && !(ActiveTab(container) is EditorPresenter), () => Ribbon(container, "bbiLoadDisc").PerformClick())
                            .Step("the file", () => Modal() != null, () => ChooseFile(Modal(), path, "Open"))
                            .Step("Overwrite? Yes", () => Modal() != null && All(Modal()).OfType<Button>().Any(b => b.Text == "Yes"), () =>
                            {
                                // Joins every label's text with " / ", so the check below only
                                // needs the prompt to appear within one of them.
                                asked = string.Join(" / ", All(Modal()).OfType<Label>().Select(l => l.Text));
                                Press(Modal(), "Yes");
                            })
                            .Step("the loaded quote", () => inView() != null, () =>
                            {
                                loaded = inView().Subject.WorkItem;
                                Ribbon(container, "bbiExit").PerformClick();
                            })
                            // Exit asks to save the open quote, if it counts as changed.
                            .Step("ended", () => Modal() != null || main.IsDisposed, () => { if (Modal() != null) Press(Modal(), "No"); });
                        user.Run();

                        // Run returns once the form closes; Failure holds the failing step and
                        // what was open on screen.
                        Assert.True(user.Failure == null, user.Failure);
                        Assert.True(user.Done);
                    }
                }
                finally
                {
                    // Runs even when a step or assertion throws; File.Delete does not throw when
                    // the file was never written.
                    File.Delete(path);
                }
                Assert.Contains("Saved to disc already exists. Do you want to overwrite?", asked);
                Assert.Equal("Saved to disc", loaded.Description);
                // A new id shows the load created a new item rather than reopening the saved one.
                Assert.NotEqual(quote.Id, loaded.Id);
                // Exactly one stored item keeps this description, and it is the loaded one, so the
                // original quote no longer appears under it.
                Assert.Equal(new[] { loaded.Id }, container.Resolve<IWorkService>().GetAllByIntermediary(adviser).Where(w => w.Description == "Saved to disc").Select(w => w.Id));
            }
        }
    }
}
