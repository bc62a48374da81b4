using System;
using System.Linq;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Interop.Main;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Shared;
using Start.Tests;
using Unity;
using Xunit;

namespace Interop.Tests
{
    /// <summary>
    /// The categories of the program's own reference data that the native engine builds (Interop 1), through the
    /// program's real container logged on behind the expiry check, on the engine stand-in.
    /// </summary>
    public class EngineCategoryTests
    {
        // Jobs 12 and 13: an item of each engine category is created by the wizard's builder (the category's work
        // provider, the engine's) for the adviser and the client chosen, and opens in an editor tab.
        [Theory]
        [InlineData("GLT_SA", "SouthAfrica")]
        [InlineData("GLT_NAM", "Namibia")]
        [InlineData("PKG_SA", "SouthAfrica")]
        [InlineData("PKG_NAM", "Namibia")]
        [InlineData("IAT_SA", "SouthAfrica")]
        [InlineData("IF_SA", "SouthAfrica")]
        [InlineData("HEALTH_SA", "SouthAfrica")]
        [InlineData("HEALTH_COMP_SA", "SouthAfrica")]
        public void NewEngineItemOpensInTheEditor(string id, string territory)
        {
            using (var program = new ProgramContainer(0))
            {
                var container = program.Container;
                var intermediaries = container.Resolve<IIntermediaryService>();
                var adviser = intermediaries.NewIntermediary();
                adviser.Code = "5120";
                adviser.Person = container.Resolve<IPartyService>().New<Person>();
                adviser.Person.Surname = "Nghipandulwa";
                adviser.SalesOffice = intermediaries.NewSalesOffice();
                adviser.SalesOffice.Territory = Territories.Items[territory];
                adviser.SalesOffice.Channel = Channels.BD;
                intermediaries.SaveChanges(adviser);
                Assert.True(program.Main.Login(adviser));
                // What the logon dialog sets (054 LogonIntermediaryCommand) besides the adviser.
                container.Resolve<IUIContext>().SetContext(UserModes._1);
                var parties = container.Resolve<IPartyService>();
                var client = parties.New<Person>();
                client.FirstNames = "Maria";
                client.Surname = "Shikongo";
                client.DateOfBirth = new DateTime(1975, 6, 1);
                parties.SaveChanges(client);
                try
                {
                    var category = CategoryInfos.Items[id];
                    Assert.True(category.Interop);
                    var builder = container.Resolve<IWorkProvider>("Interop").Create(category, adviser, false);
                    Assert.True(builder.AddParty(client));
                    var item = (WorkItem)builder.Create(null);
                    Assert.Same(adviser, item.PrimaryIntermediary);

                    var app = container.Resolve<IApplicationController>();
                    var editorController = container.Resolve<EditorController>();
                    editorController.WorkItem = item;
                    app.RunInTab<EditorPresenter, IEditorController>(editorController);
                    Assert.Same(item, app.TabController.FindPresenter<EditorPresenter>().Subject.WorkItem);
                }
                finally
                {
                    ((HostInterop)container.Resolve<IInteropHost>()).PreDispose();
                }
            }
        }
    }
}
