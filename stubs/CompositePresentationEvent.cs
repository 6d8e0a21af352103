// Stand-in for Prism 2's CompositePresentationEvent (Microsoft.Practices.Composite.Presentation),
// which NuGet does not serve: Publish hands the payload to every subscribed action.
using System;
using System.Collections.Generic;
using Microsoft.Practices.Composite.Events;

namespace Microsoft.Practices.Composite.Presentation.Events
{
    public class CompositePresentationEvent<TPayload> : EventBase
    {
        private readonly List<Action<TPayload>> mSubscribers = new List<Action<TPayload>>();

        public void Subscribe(Action<TPayload> action)
        {
            lock (mSubscribers) mSubscribers.Add(action);
        }

        public void Publish(TPayload payload)
        {
            Action<TPayload>[] subscribers;
            lock (mSubscribers) subscribers = mSubscribers.ToArray();
            foreach (var subscriber in subscribers) subscriber(payload);
        }
    }
}
