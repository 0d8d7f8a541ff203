// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Presentation.Regions {
	using System;
	using System.Collections.Specialized;
	using System.Linq;
	using System.Windows.Controls;
	using System.Windows.Data;
	using Microsoft.Practices.Composite.Regions;

	/// <summary>
	/// Makes a region out of a <see cref="ContentControl"/>: its content is the active view, and the first view
	/// added to a region with no active view becomes active.
	/// </summary>
	public class ContentControlRegionAdapter : RegionAdapterBase<ContentControl> {

		/// <summary>
		/// Initializes a new instance of the <see cref="ContentControlRegionAdapter"/> class.
		/// </summary>
		public ContentControlRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
			: base(regionBehaviorFactory) {
		}

		/// <summary>Joins the region to the content control.</summary>
		protected override void Adapt(IRegion region, ContentControl regionTarget) {
			if ((regionTarget.Content != null) || (BindingOperations.GetBinding(regionTarget, ContentControl.ContentProperty) != null))
				throw new InvalidOperationException("The content control already has content, so it cannot be a region.");

			region.ActiveViews.CollectionChanged += delegate {
				regionTarget.Content = region.ActiveViews.FirstOrDefault();
			};
			region.Views.CollectionChanged += (sender, e) => {
				if ((e.Action == NotifyCollectionChangedAction.Add) && !region.ActiveViews.Any())
					region.Activate(e.NewItems[0]);
			};
		}

		/// <summary>Creates a region with one active view at most.</summary>
		protected override IRegion CreateRegion() {
			return new SingleActiveRegion();
		}
	}
}
