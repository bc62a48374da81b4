using System;
using System.IO;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Process.Work;
using Unity;
using Xunit;

namespace Start.Tests
{
    public partial class StartTests
    {
        // A quote the logged-on adviser makes in the program, saved as a file, loads back in the same program: the
        // file's adviser is the one the session holds.
        [Fact]
        public void AQuoteSavedAsAFileLoadsBackFromDiscInTheSameProgram()
        {
            using (var program = new ProgramContainer(14396))
            {
                var container = program.Container;
                var adviser = NewAdviser(container, "5130", "Haufiku");
                Assert.True(program.Main.Login(adviser));
                var category = CategoryInfos.Items["UT_QUOTE_NAM"];
                var item = (WorkItem)container.Resolve<IWorkProvider>("Native").Create(category, adviser, false).Create(null);
                item.Description = "Saved to disc";
                var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".fo");
                try
                {
                    WorkCommand.ExecuteHelper(() => new SaveAsFileWorkCommand(item, path), container);

                    var loaded = Processed.None;
                    using (Answer(message => message.Close()))
                        loaded = container.Resolve<LoadFromDiscCommand>().Process(true, new[] { path });

                    Assert.Equal(Processed.Successfully, loaded);
                    Assert.Contains(container.Resolve<IWorkService>().GetAllByIntermediary(adviser), w => w.Description == "Saved to disc");
                }
                finally
                {
                    File.Delete(path);
                }
            }
        }
    }
}
