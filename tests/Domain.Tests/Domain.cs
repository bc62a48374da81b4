using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Core;
using Unity;
using Unity.Lifetime;
using Xunit;

// The stand-in's databases, the codes' user settings and the entity metadata are process-wide: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Domain.Tests
{
    /// <summary>
    /// A new database on the SQL Server stand-in (Data.Tests' Database), with the client and intermediary services
    /// wired as the program (026 Configuration) wires them. IContactValidation and IWaitingService (018 ContactValidation,
    /// 019 WaitingService) are registered by the tests that add addresses or numbers.
    /// </summary>
    public sealed class Domain : IDisposable
    {
        private readonly Data.Tests.Database _database = new Data.Tests.Database();

        public Domain()
        {
            Container.RegisterType<IUIContext, UIContext>(new ContainerControlledLifetimeManager())
                .RegisterType(typeof(IPartyService<>), typeof(PartyService<>), new ContainerControlledLifetimeManager())
                .RegisterType<IPartyService, PartyService>(new ContainerControlledLifetimeManager())
                .RegisterType<IIntermediaryService, IntermediaryService>(new ContainerControlledLifetimeManager())
                .RegisterType<ICanDeleteParty, RelationshipCanDeleteParty>("Relationship")
                .RegisterType<ICanDeleteParty, IntermediaryCanDeleteParty>("Intermediary");
            ReferenceObjectHelper.IocContainer = Container;
        }

        public IUnityContainer Container
        {
            get { return _database.Container; }
        }

        public IPartyService Parties
        {
            get { return Container.Resolve<IPartyService>(); }
        }

        public IIntermediaryService Intermediaries
        {
            get { return Container.Resolve<IIntermediaryService>(); }
        }

        /// <summary>
        /// Later reads come from the database, not from the session's cache.
        /// </summary>
        public void Forget()
        {
            Container.Resolve<SessionManager>().Session.Clear();
        }

        public void Dispose()
        {
            _database.Dispose();
        }
    }
}
