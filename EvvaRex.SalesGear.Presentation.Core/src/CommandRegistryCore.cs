/*
 * Lets subclasses register commands by name in the Unity container through a small fluent call.
 * Inside Configure, Command("name").Is<TCommand>() maps ICommand to TCommand under that name.
 * IoCContainer is filled by Unity property injection and must be set before Configure runs,
 * because Is reads it.
 */
using Unity;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Core
{
    public abstract class CommandRegistryCore
    {
        [Dependency]
        public IUnityContainer IoCContainer { internal get; set; }

        protected RegisterCommandExpression Command(string name)
        {
            return new RegisterCommandExpression(name, this);
        }

        public abstract void Configure();

        public class RegisterCommandExpression
        {
            private readonly CommandRegistryCore _registry;
            private readonly string _name;

            public RegisterCommandExpression(string name, CommandRegistryCore registry)
            {
                _registry = registry;
                _name = name;
            }

            public void Is<TCommand>() where TCommand : ICommand
            {
                // A named RegisterType with no lifetime manager is transient in Unity, so each
                // resolve by this name builds a new TCommand.
                _registry.IoCContainer.RegisterType<ICommand, TCommand>(_name);                
            }

            public void IsDelegate()
            {                
            }
        }
    }
}
