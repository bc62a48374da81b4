using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Shared;
using Unity;
using Xunit;

namespace Start.Tests
{
    /// <summary>
    /// A log-on behind the expiry check (MainPresenter.Login, 003) in the program's real container.
    /// </summary>
    public class StartTests
    {
        private static IList Listed(IView view)
        {
            var grid = All((Control)view).OfType<GridControl>().First();
            return ListBindingHelper.GetList(grid.DataSource) as IList;
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        [Fact]
        public void LogOnFillsMyClientsMyWorkAndTheIntermediariesFromTheDatabase()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;

                // What an earlier session left: an adviser, a client and a quote for the client.
                var intermediaries = container.Resolve<IIntermediaryService>();
                var parties = container.Resolve<IPartyService>();
                var adviser = intermediaries.NewIntermediary();
                adviser.Code = "5120";
                adviser.Person = parties.New<Person>();
                adviser.Person.Surname = "Nghipandulwa";
                adviser.SalesOffice = intermediaries.NewSalesOffice();
                adviser.SalesOffice.Territory = Territories.Namibia;
                intermediaries.SaveChanges(adviser);
                var client = parties.New<Person>();
                client.FirstNames = "Maria";
                client.Surname = "Shikongo";
                client.DateOfBirth = new DateTime(1975, 6, 1);
                parties.SaveChanges(client);
                var category = CategoryInfos.Items["UT_QUOTE_NAM"];
                var builder = new WorkItemBuilder(category, container.Resolve<IRepository<BrandInfo, int>>().GetById(category.InfoId), adviser, container);
                builder.AddItem(builder.AvailableItems.Single());
                builder.AddParty(client);
                var quote = builder.Create(null);
                quote.Description = "Retirement top-up";
                WorkCommand.ExecuteHelper(() => new SaveWorkCommand(quote), container);

                Assert.True(program.Main.Login(adviser));

                Assert.Contains(client.Id, Listed(container.Resolve<PartyListPresenter>().View).Cast<PartyCore>().Select(p => p.Id));
                var myWork = All((Control)container.Resolve<CategoryWorkPresenter>().WorkListPresenter.View).OfType<GridControl>().First();
                Assert.Equal("Retirement top-up", ((BaseWorkItem)((ColumnView)myWork.MainView).GetRow(0)).Description);
                Assert.Equal(adviser.Id, Listed(container.Resolve<IntermediaryListPresenter>().View).Cast<Intermediary>().Single().Id);
            }
        }
    }
}
