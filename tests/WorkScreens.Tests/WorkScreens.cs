/*
 * Exercises real Windows Forms screens over a work domain held in a database. The work-list test
 * saves one quote for each of two advisers and logs the first one on through the UI context. It
 * registers the ribbon, menu manager, waiting service, application controller and list view before
 * resolving the presenter, then shows the list in a form and reads the grid. The preview test
 * saves an RTF report as PDF while a timer closes any modal dialog, then extracts the PDF's text
 * with an external process to check the content.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Windows.Shared;
using EvvaRex.SalesGear.Windows.Work;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace WorkScreens.Tests
{
    /// <summary>
    /// The work screens on the work domain (Work.Domain.Tests' Work: a new database on the SQL Server stand-in).
    /// </summary>
    public class WorkScreens
    {
        /// <summary>
        /// Two advisers each save a quote (built as the new-work wizard builds it); the first one's work list shows
        /// his quote only.
        /// </summary>
        [Fact]
        public void WorkListShowsTheSavedWorkItemsOfTheAdviserLoggedOn()
        {
            using (var work = new WorkTests.Work())
            {
                // Only the first adviser is kept; the second quote exists so the list has
                // something to leave out.
                var adviser = SaveQuote(work, "5120", "Retirement top-up");
                SaveQuote(work, "5121", "Someone else's quote");
                // The main window's ribbon, with the items the work list puts on its context menu.
                var ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
                ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] { new DevExpress.XtraBars.BarButtonItem { Name = "biLoad" },
                    new DevExpress.XtraBars.BarButtonItem { Name = "bbiDelete" }, new DevExpress.XtraBars.BarButtonItem { Name = "bbiReports" } });
                var context = new UIContext();
                context.SetContext(adviser);
                // These registrations must come before the presenter is resolved below. The one
                // ribbon is registered both as the menu manager and under its own name, and the
                // context holds the first adviser.
                work.Container.RegisterInstance<IUIContext>(context)
                    .RegisterInstance<DevExpress.Utils.Menu.IDXMenuManager>("Controls.MenuManager", ribbon)
                    .RegisterInstance("Controls.Ribbon", ribbon)
                    .RegisterInstance<IWaitingService>(new WaitingService(new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar(),
                        new DevExpress.XtraBars.BarStaticItem(), new DevExpress.XtraBars.BarEditItem(), ribbon))
                    .RegisterType<IApplicationController, ApplicationController>(new ContainerControlledLifetimeManager())
                    .RegisterType<IWorkListView, WorkListView>();
                work.Domain.Forget();

                var presenter = work.Container.Resolve<WorkListPresenter>();
                using (var form = new Form())
                {
                    // The main window's tabs, which 042 MainView gives the controller; disposed with the form, which
                    // unhooks the controller from Application.Idle.
                    var tabs = new DevExpress.XtraTab.XtraTabControl();
                    form.Controls.Add(tabs);
                    ((TabController)work.Container.Resolve<IApplicationController>().TabController).TabControl = tabs;
                    // The list view registered above is a control, so it can be placed on the form
                    // directly.
                    form.Controls.Add((Control)presenter.View);
                    form.Show();
                    presenter.Activate();

                    // The first grid found in the form's control tree is taken as the work list.
                    var rows = (GridView)Find<GridControl>(form).MainView;
                    Assert.Equal(1, rows.DataRowCount);
                    // Row handles differ from visible indexes in a DevExpress grid, so index 0 is
                    // converted before the row is read.
                    Assert.Equal("Retirement top-up", ((BaseWorkItem)rows.GetRow(rows.GetRowHandle(0))).Description);
                }
            }
        }

        /// <summary>
        /// An RTF report previewed by the RTF viewer is saved as a PDF through Pdn, under the name given with its
        /// extension changed to pdf. Pdn's licence and evaluation messages are answered with OK, as by the user.
        /// </summary>
        [Fact]
        public void RtfPreviewSavesTheReportAsPdf()
        {
            // A .doc name; the save is expected to change the extension to .pdf, and the path
            // returned by ref shows whether it did.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".doc");
            // A WinForms timer ticks on the UI thread, so it still fires while a modal dialog runs
            // its own message loop and can close that dialog.
            using (var user = new Timer { Interval = 200 })
            using (var preview = new RtfPreview(null))
            {
                user.Tick += (sender, e) =>
                {
                    // ToList copies the open forms first, because closing a form changes
                    // Application.OpenForms during the loop.
                    foreach (var message in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        message.Close();
                };
                user.Start();
                preview.Activate(new PreviewData { Description = "Quote", Data = @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0\fs24 Retirement top-up quote\par}" });
                preview.Save(ref path);
            }

            Assert.Equal(".pdf", Path.GetExtension(path));
            string text = PdfToText(path);
            File.Delete(path);
            Assert.Contains("Retirement top-up quote", text);
        }

        private static string PdfToText(string path)
        {
            // The path is quoted in case it holds spaces. "-" sends the text to standard output,
            // which is redirected so it can be read here.
            var info = new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + path + "\" -") { RedirectStandardOutput = true, UseShellExecute = false };
            using (var process = System.Diagnostics.Process.Start(info))
            {
                // Reading all output before WaitForExit keeps the child process from blocking on a
                // full pipe.
                string text = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return text;
            }
        }

        /// <summary>
        /// Saves one client and one adviser with the given code and a sales office in Namibia. It
        /// then builds a quote for the category and saves it for that adviser, returning the
        /// adviser so the caller can log on as it.
        /// </summary>
        private static Intermediary SaveQuote(WorkTests.Work work, string code, string description)
        {
            var client = work.Domain.Parties.New<Person>();
            client.FirstNames = "Maria";
            client.Surname = "Shikongo";
            client.DateOfBirth = new DateTime(1975, 6, 1);
            work.Domain.Parties.SaveChanges(client);
            var intermediary = work.Domain.Intermediaries.NewIntermediary();
            intermediary.Code = code;
            intermediary.Person = work.Domain.Parties.New<Person>();
            intermediary.Person.Surname = "Nghipandulwa";
            intermediary.SalesOffice = work.Domain.Intermediaries.NewSalesOffice();
            intermediary.SalesOffice.Territory = Territories.Namibia;
            work.Domain.Intermediaries.SaveChanges(intermediary);

            var category = CategoryInfos.Items["UT_QUOTE_NAM"];
            var builder = new WorkItemBuilder(category, work.Container.Resolve<IRepository<BrandInfo, int>>().GetById(category.InfoId), intermediary, work.Container);
            // Single throws unless the category offers exactly one item; the contract is likewise
            // taken with Single below.
            builder.AddItem(builder.AvailableItems.Single());
            builder.AddParty(client);
            var workItem = (WorkItem)builder.Create(null);
            workItem.Description = description;
            workItem.Contracts.Single().AddRole(RoleType.CP, client);
            // Saved as the program's save command saves it: loadable from then on.
            workItem.CanLoad = true;
            work.Works.SaveChanges(workItem);
            return intermediary;
        }

        /// <summary>
        /// Depth-first search: each child is tested before its own children, and the first match
        /// wins. Returns null when no control of type T exists.
        /// </summary>
        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                var found = child as T ?? Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
