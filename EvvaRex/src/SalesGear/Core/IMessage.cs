namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// A message shown to the user through the <see cref="IMessagingService"/>; Origin and
    /// OriginPropertyName tie it to the object and property it is about.
    /// </summary>
    public interface IMessage
    {
        object Origin { get; }

        string OriginPropertyName { get; }

        string GroupTitle { get; }

        string Title { get; }

        string Description { get; }

        string LongDescription { get; }

        MessageType MessageType { get; }
    }
}
