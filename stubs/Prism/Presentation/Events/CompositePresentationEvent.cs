// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Presentation.Events {
	using System;
	using System.Collections.Generic;
	using Microsoft.Practices.Composite.Events;

	/// <summary>
	/// An event carrying a <typeparamref name="TPayload"/>: publishing calls each subscriber on the publisher's thread.
	/// </summary>
	public class CompositePresentationEvent<TPayload> : EventBase {

		private readonly List<Action<TPayload>> subscribers = new List<Action<TPayload>>();

		/// <summary>Adds a subscriber.</summary>
		public void Subscribe(Action<TPayload> action) {
			if (action == null) throw new ArgumentNullException("action");
			lock (this.subscribers)
				this.subscribers.Add(action);
		}

		/// <summary>Calls every subscriber with the payload.</summary>
		public void Publish(TPayload payload) {
			Action<TPayload>[] current;
			lock (this.subscribers)
				current = this.subscribers.ToArray();
			foreach (Action<TPayload> action in current)
				action(payload);
		}
	}
}
