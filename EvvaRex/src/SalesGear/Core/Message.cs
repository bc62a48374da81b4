/*
 * Plain carrier for one message about an object, filled either through the three-argument
 * constructor or by setting its properties.
 */
namespace EvvaRex.SalesGear.Core
{

    public class Message : IMessage
    {
        public Message()
        {
        }

        /// <summary>
        /// Sets only title, type and description; origin, severity and the rest keep their
        /// defaults.
        /// </summary>
        public Message(string title, MessageType type, string message)
        {
            Title = title;
            MessageType = type;
            Description = message;
        }

        #region IMessage Members

        public object Origin { get; set; }

        public string OriginPropertyName { get; set; }

        public string GroupTitle { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string LongDescription { get; set; }

        public int Severity { get; set; }

        public MessageType MessageType { get; set; }

        #endregion

    }
}
