// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Events {
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Hands out one instance of each event type, so that publishers and subscribers meet.
	/// </summary>
	public class EventAggregator : IEventAggregator {

		private readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase>();

		/// <summary>Returns the single instance of the event type, creating it on first use.</summary>
		public TEventType GetEvent<TEventType>() where TEventType : EventBase, new() {
			lock (this.events) {
				EventBase existing;
				if (!this.events.TryGetValue(typeof(TEventType), out existing)) {
					existing = new TEventType();
					this.events.Add(typeof(TEventType), existing);
				}
				return (TEventType)existing;
			}
		}
	}
}
