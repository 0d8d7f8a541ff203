using System;
using System.Windows;
using System.Windows.Data;
using Microsoft.Practices.Composite.Presentation.Regions;
using Microsoft.Practices.Composite.Regions;
using QuaneniaSoftware.Products.Docking.Interop.Prism;
using QuaneniaSoftware.Windows.Controls.Docking;
using QuaneniaSoftware.Windows.Prism.Regions;
using QuaneniaSoftware.Windows.Prism.Regions.Behaviors;

namespace QuaneniaSoftware.Windows.Prism.Regions
{
	/// <summary>
	/// Dock site region adapter.
	/// </summary>
	public class DockSiteRegionAdapter : RegionAdapterBase<DockSite>
	{
		
		/// <summary>
		/// Initializes a new instance of the <see cref="DockSiteRegionAdapter"/> class.
		/// </summary>
		/// <param name="regionBehaviorFactory">The region behavior factory.</param>
		public DockSiteRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
			: this(regionBehaviorFactory, RegionViewKind.Mixed)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="DockSiteRegionAdapter"/> class.
		/// </summary>
		/// <param name="behaviorFactory">The behavior factory.</param>
		/// <param name="viewType">The supported view type.</param>
		private DockSiteRegionAdapter(IRegionBehaviorFactory behaviorFactory, RegionViewKind viewType) : base(behaviorFactory)
		{
			this.SupportedViewType = viewType;
		}

		/// <summary>
		/// Returns the type of docking window that should host the specified item.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns>The type of item.</returns>
		internal static DockingWindowItemType ResolveItemType(object item)
		{
			if (item is DocumentWindow) return DockingWindowItemType.Document;
			if (item is ToolWindow) return DockingWindowItemType.Tool;

			IDockingWindowItemTypeProvider provider = item as IDockingWindowItemTypeProvider;
			if (provider != null) return provider.GetDockingWindowItemType(item);

			DependencyObject dependencyObject = item as DependencyObject;
			if (dependencyObject == null) return DockingWindowItemType.Document;

			provider = DockingWindowItemTypeProvider.GetProvider(dependencyObject);
			if (provider != null) return provider.GetDockingWindowItemType(item);

			ValueSource valueSource = DependencyPropertyHelper.GetValueSource(dependencyObject, DockingWindowItemTypeProvider.ItemTypeProperty);
			if (valueSource.BaseValueSource != BaseValueSource.Default) return DockingWindowItemTypeProvider.GetItemType(dependencyObject);

			provider = DockingWindowInitializer.GetInitializer(dependencyObject) as IDockingWindowItemTypeProvider;
			if (provider != null) return provider.GetDockingWindowItemType(item);

			return DockingWindowItemType.Document;
		}

		/// <summary>
		/// Returns the initializer associated with the specified item.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns>The initializer, or <c>null</c> if none was found.</returns>
		internal static IDockingWindowInitializer ResolveInitializer(object item)
		{
			IDockingWindowInitializer initializer = item as IDockingWindowInitializer;
			if (initializer == null)
			{
				DependencyObject dependencyObject = item as DependencyObject;
				if (dependencyObject != null)
					initializer = DockingWindowInitializer.GetInitializer(dependencyObject);
			}
			return initializer;
		}

		/// <summary>
		/// Gets the supported view type.
		/// </summary>
		internal RegionViewKind SupportedViewType { get; private set; }

		/// <summary>
		/// Adapts the specified region.
		/// </summary>
		/// <param name="region">The region.</param>
		/// <param name="regionTarget">The region target.</param>
		protected override void Adapt(IRegion region, DockSite regionTarget)
		{
			if (region == null) throw new ArgumentNullException("region");
			if (regionTarget == null) throw new ArgumentNullException("regionTarget");

			if (SupportedViewType != RegionViewKind.Tool)
			{
				if (regionTarget.DocumentItemsSource != null) throw new InvalidOperationException(SR.GetString(SRName.ExDockSiteHasDocumentItemsSource));
				if (BindingOperations.GetBinding(regionTarget, DockSite.DocumentItemsSourceProperty) != null) throw new InvalidOperationException(SR.GetString(SRName.ExDockSiteHasDocumentItemsSource));
			}

			if (SupportedViewType != RegionViewKind.Document)
			{
				if (regionTarget.ToolItemsSource != null) throw new InvalidOperationException(SR.GetString(SRName.ExDockSiteHasToolItemsSource));
				if (BindingOperations.GetBinding(regionTarget, DockSite.ToolItemsSourceProperty) != null) throw new InvalidOperationException(SR.GetString(SRName.ExDockSiteHasToolItemsSource));
			}

			if (SupportedViewType == RegionViewKind.Document)
			{
				regionTarget.DocumentItemsSource = region.Views;
			}
			else if (SupportedViewType == RegionViewKind.Tool)
			{
				regionTarget.ToolItemsSource = region.Views;
			}
			else
			{
				regionTarget.DocumentItemsSource = new EnumerableView<object>(region.Views, item => (ResolveItemType(item) == DockingWindowItemType.Document));
				regionTarget.ToolItemsSource = new EnumerableView<object>(region.Views, item => (ResolveItemType(item) == DockingWindowItemType.Tool));
			}
		}

		/// <summary>
		/// Attaches the behaviors.
		/// </summary>
		/// <param name="region">The region.</param>
		/// <param name="regionTarget">The region target.</param>
		protected override void AttachBehaviors(IRegion region, DockSite regionTarget)
		{
			if (region == null) throw new ArgumentNullException("region");

			region.Behaviors.Add(DockSiteRegionBehavior.BehaviorKey, new DockSiteRegionBehavior() { HostControl = regionTarget });

			base.AttachBehaviors(region, regionTarget);
		}

		/// <summary>
		/// Creates the region.
		/// </summary>
		protected override IRegion CreateRegion()
		{
			return new DockSiteRegion();
		}
	}
}
