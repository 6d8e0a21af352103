// Stand-in for Prism 2's event aggregator (Microsoft.Practices.Composite), which NuGet does not
// serve: one event instance per event type, and each event calls its subscribers on Publish.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Composite.Events
{
    public abstract class EventBase
    {
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase;
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> mEvents = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase
        {
            lock (mEvents)
            {
                if (!mEvents.TryGetValue(typeof(TEventType), out EventBase existing))
                {
                    existing = Activator.CreateInstance<TEventType>();
                    mEvents.Add(typeof(TEventType), existing);
                }
                return (TEventType)existing;
            }
        }
    }
}
