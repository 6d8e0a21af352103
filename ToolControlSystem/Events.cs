/*
 * Declares two event-aggregator event types with an object payload, one for a date change and one
 * for a user time change.
 */
using Microsoft.Practices.Composite.Presentation.Events;

namespace ToolControlSystem
{
    public class Events
    {
        public class DateChangedEvent : CompositePresentationEvent<object> { }
        public class UserChangedTimeEvent : CompositePresentationEvent<object> { }
    }
}
