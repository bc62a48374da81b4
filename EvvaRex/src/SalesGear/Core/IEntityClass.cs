using System.Runtime.Serialization;

namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// An object that can be linked to a parent entity and is told when Json loading starts and
    /// ends.
    /// </summary>
    public interface IEntityClass
    {
        void AssignParent(EntityCore parent);

        void Loading(StreamingContext context);

        void Loaded(StreamingContext context);
    }
}
