using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Data.Upgrade;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Main;
using EvvaRex.SalesGear.Reference.Resolver;
using EvvaRex.SalesGear.Windows.Main;
using EvvaRex.SqlServerStandin;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Screens.Tests
{
    public class ViewTests
    {
        /// <summary>
        /// Every window 026 ViewConfiguration registers, resolved from the program's real container
        /// (built as BootStrapInternal builds it, see Start.Tests) and shown, its handles created.
        /// </summary>
        [Fact]
        public void EveryRegisteredViewOpens()
        {
            var server = Program.Start(14398);
            string dataPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dataPath);
            var container = new UnityContainer();
            var failures = new List<string>();
            try
            {
                new UpgradeWrapper().PerformUpgrade(dataPath, 0, 201601121655);
                ReferenceObjectHelper.IocContainer = container;
                EvvaRex.SalesGear.Reference.Resolver.Configuration.Configure(container);
                container.RegisterInstance("ApplicationName", "Front Office");
                container.RegisterType<IMessagePresenter, MessagePresenter>(new ContainerControlledLifetimeManager());
                var mainView = container.Resolve<MainView>();
                container.RegisterInstance<IMainView>(mainView);
                container.RegisterInstance("DefaultIcon", mainView.Icon);
                container.Resolve<MainPresenter>();

                var registered = new UnityContainer();
                ViewConfiguration.Configure(registered);
                foreach (var registration in registered.Registrations.Where(r => typeof(Control).IsAssignableFrom(r.MappedToType)))
                {
                    try
                    {
                        using (var view = (Control)container.Resolve(registration.RegisteredType))
                        {
                            var form = view as Form ?? new Form { Controls = { view } };
                            form.Show();
                            Application.DoEvents();
                            form.Dispose();
                        }
                    }
                    catch (Exception e)
                    {
                        failures.Add(registration.MappedToType.Name + ": " + e);
                    }
                }
            }
            finally
            {
                container.Dispose();
                SqlConnection.ClearAllPools();
                server.Stop();
                Directory.Delete(dataPath, true);
            }
            Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
        }
    }
}
