// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Events {

	/// <summary>
	/// Base of the events handed out by an <see cref="IEventAggregator"/>.
	/// </summary>
	public abstract class EventBase {
	}
}
