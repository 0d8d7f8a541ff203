// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Presentation.Regions {
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Media;
	using System.Windows.Media.Media3D;
	using Microsoft.Practices.Composite.Regions;

	/// <summary>
	/// Holds regions by name. An element given a <c>RegionName</c> becomes a region, through the adapter mapped to
	/// its type, as soon as a region manager is found on it or one of its ancestors.
	/// </summary>
	public class RegionManager : IRegionManager {

		/// <summary>Identifies the RegionName attached property.</summary>
		public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

		/// <summary>Identifies the RegionManager attached property.</summary>
		public static readonly DependencyProperty RegionManagerProperty = DependencyProperty.RegisterAttached("RegionManager", typeof(IRegionManager), typeof(RegionManager), new PropertyMetadata(null, OnRegionManagerChanged));

		/// <summary>The elements named as regions whose region is not yet created.</summary>
		private static readonly List<DependencyObject> pendingTargets = new List<DependencyObject>();

		private readonly RegionAdapterMappings regionAdapterMappings;
		private readonly RegionCollection regions;

		/// <summary>
		/// Initializes a new instance of the <see cref="RegionManager"/> class.
		/// </summary>
		/// <param name="regionAdapterMappings">The adapters that make regions out of controls.</param>
		public RegionManager(RegionAdapterMappings regionAdapterMappings) {
			this.regionAdapterMappings = regionAdapterMappings;
			this.regions = new RegionCollection(this);
		}

		/// <summary>Gets the regions.</summary>
		public IRegionCollection Regions {
			get { return this.regions; }
		}

		/// <summary>Creates a new, empty region manager using the same adapters.</summary>
		public IRegionManager CreateRegionManager() {
			return new RegionManager(this.regionAdapterMappings);
		}

		/// <summary>Gets the region name of an element.</summary>
		public static string GetRegionName(DependencyObject regionTarget) {
			return (string)regionTarget.GetValue(RegionNameProperty);
		}

		/// <summary>Sets the region name of an element.</summary>
		public static void SetRegionName(DependencyObject regionTarget, string regionName) {
			regionTarget.SetValue(RegionNameProperty, regionName);
		}

		/// <summary>Gets the region manager set on an element.</summary>
		public static IRegionManager GetRegionManager(DependencyObject target) {
			return (IRegionManager)target.GetValue(RegionManagerProperty);
		}

		/// <summary>Sets the region manager of an element.</summary>
		public static void SetRegionManager(DependencyObject target, IRegionManager value) {
			target.SetValue(RegionManagerProperty, value);
		}

		/// <summary>Creates the regions of named elements that can now find a region manager.</summary>
		public static void UpdateRegions() {
			foreach (DependencyObject target in pendingTargets.ToArray())
				TryCreateRegion(target);
		}

		private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			if ((e.NewValue == null) || pendingTargets.Contains(d)) return;
			pendingTargets.Add(d);
			FrameworkElement element = d as FrameworkElement;
			if (element != null) element.Loaded += OnPendingTargetLoaded;
			TryCreateRegion(d);
		}

		private static void OnRegionManagerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			if ((e.NewValue != null) && pendingTargets.Contains(d))
				TryCreateRegion(d);
		}

		private static void OnPendingTargetLoaded(object sender, RoutedEventArgs e) {
			TryCreateRegion((DependencyObject)sender);
		}

		private static void TryCreateRegion(DependencyObject target) {
			RegionManager regionManager = FindRegionManager(target) as RegionManager;
			if (regionManager == null) return;

			pendingTargets.Remove(target);
			FrameworkElement element = target as FrameworkElement;
			if (element != null) element.Loaded -= OnPendingTargetLoaded;

			IRegionAdapter regionAdapter = regionManager.regionAdapterMappings.GetMapping(target.GetType());
			IRegion region = regionAdapter.Initialize(target, GetRegionName(target));
			regionManager.Regions.Add(region);
		}

		private static IRegionManager FindRegionManager(DependencyObject target) {
			for (DependencyObject current = target; current != null; current = GetParent(current)) {
				IRegionManager regionManager = GetRegionManager(current);
				if (regionManager != null) return regionManager;
			}
			return null;
		}

		private static DependencyObject GetParent(DependencyObject d) {
			DependencyObject parent = LogicalTreeHelper.GetParent(d);
			if ((parent == null) && ((d is Visual) || (d is Visual3D)))
				parent = VisualTreeHelper.GetParent(d);
			return parent;
		}
	}
}
