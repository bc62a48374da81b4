/*
 * Event data describing one property's validation state, together with its name and display texts.
 */
using System;

namespace EvvaRex.SalesGear.Core
{
    public class PropertyState : EventArgs
    {
        public PropertyState()
        {
        }

        public PropertyState(State state, string propertyName, string propertyDescription)
        {
            State = state;
            PropertyName = propertyName;
            // The description argument is stored as DisplayName. Description, Title and GroupTitle
            // stay unset.
            DisplayName = propertyDescription;
        }

        public string Description { get; set; }

        public State State { get; set; }

        public string DisplayName { get; set; }

        public string PropertyName { get; set; }

        public string Title { get; set; }

        public string GroupTitle { get; set; }
    }
}
