using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Presentation.Core
{
    /// <summary>
    /// Keeps a static registry, shared across the process, that maps entity types to presenter
    /// types, optionally under a contract name, and resolves a presenter type for a given entity.
    /// Registration only appends, so earlier entries are never replaced and lookups take the first
    /// match in registration order. The two resolvers match differently: the unnamed one needs the
    /// exact runtime type, while the named one accepts any registered base type and can close an
    /// open generic presenter.
    /// </summary>
    public static class PresenterMapper
    {
        /// <summary>
        /// Each tuple holds the entity type, the presenter type and the contract name, which is
        /// null for unnamed entries.
        /// </summary>
        private static readonly List<Tuple<Type, Type, string>> _map = new List<Tuple<Type, Type, string>>();

        public static void Map<TEntity, TPresenter, TPresenterEntity>(string contractName)
            where TEntity : TPresenterEntity where TPresenter : ISubjectPresenter<TPresenterEntity>
            where TPresenterEntity : class
        {
            _map.Add(new Tuple<Type, Type, string>(typeof(TEntity), typeof(TPresenter), contractName));
        }

        public static void Map<TEntity, TPresenter,TPresenterEntity>() where TEntity : TPresenterEntity where TPresenter : ISubjectPresenter<TPresenterEntity>
            where TPresenterEntity : class
        {
            _map.Add(new Tuple<Type, Type, string>(typeof(TEntity), typeof(TPresenter), null));
        }

        public static void Map<TEntity, TPresenter>() where TEntity : class where TPresenter : ISubjectPresenter<TEntity>
        {
            _map.Add(new Tuple<Type, Type, string>(typeof(TEntity), typeof(TPresenter), null));
        }

        public static void Map<TEntity, TPresenter>(string contractName) where TEntity : class where TPresenter : ISubjectPresenter<TEntity>
        {
            _map.Add(new Tuple<Type, Type, string>(typeof(TEntity), typeof(TPresenter), contractName));
        }

        public static void Map<TEntity>(Type presenterType, string contractName) where TEntity : class
        {
            _map.Add(new Tuple<Type, Type, string>(typeof(TEntity), presenterType, contractName));
        }

        public static Type ResolvePresenter<TEntity>(TEntity entity) where TEntity : class
        {
            // Only an exact match counts, so an entity whose type derives from a registered type
            // finds nothing here, and null is returned when nothing matches.
            var presenter = _map.FirstOrDefault(t => t.Item1==entity.GetType() && t.Item3==null);

            if(presenter==null) return null;

            return presenter.Item2;
        }

        public static Type ResolvePresenter<TEntity>(TEntity entity, string contractName) where TEntity : class
        {
            // Matches by assignability, so an entry for a base type serves derived entities, and
            // the first matching registration wins; a null contract name selects the unnamed
            // entries.
            var presenter = _map.FirstOrDefault(t => t.Item1.IsAssignableFrom(entity.GetType()) && t.Item3 == contractName);

            if (presenter != null)
            {
                if(presenter.Item2.IsGenericTypeDefinition)
                {
                    // The open generic is closed over TEntity, the static type argument, not the
                    // runtime type: an open P<> resolved through a call whose TEntity is object
                    // gives P<object>, whatever the entity really is.
                    return presenter.Item2.MakeGenericType(typeof (TEntity));
                }
                return presenter.Item2;
            }
            return null;
        }

    }
}
