// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Events {

	/// <summary>
	/// Hands out one instance of each event type, so that publishers and subscribers meet.
	/// </summary>
	public interface IEventAggregator {

		/// <summary>Returns the single instance of the event type.</summary>
		TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
	}
}
