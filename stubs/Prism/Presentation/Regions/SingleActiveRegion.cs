// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Presentation.Regions {
	using System.Linq;

	/// <summary>
	/// A region in which at most one view is active: activating a view deactivates the other.
	/// </summary>
	public class SingleActiveRegion : Region {

		/// <summary>Deactivates the active view, then activates <paramref name="view"/>.</summary>
		public override void Activate(object view) {
			object currentActiveView = this.ActiveViews.FirstOrDefault();
			if ((currentActiveView != null) && (currentActiveView != view) && this.Views.Contains(currentActiveView))
				this.Deactivate(currentActiveView);
			base.Activate(view);
		}
	}
}
