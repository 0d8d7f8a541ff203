// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Presentation.Regions {
	using System;
	using System.Globalization;
	using System.Windows;
	using Microsoft.Practices.Composite.Presentation.Regions.Behaviors;
	using Microsoft.Practices.Composite.Regions;

	/// <summary>
	/// Base of the adapters that make a region out of a control of type <typeparamref name="T"/>.
	/// </summary>
	public abstract class RegionAdapterBase<T> : IRegionAdapter where T : class {

		/// <summary>
		/// Initializes a new instance of the <see cref="RegionAdapterBase{T}"/> class.
		/// </summary>
		/// <param name="regionBehaviorFactory">The factory of the behaviors every region gets.</param>
		protected RegionAdapterBase(IRegionBehaviorFactory regionBehaviorFactory) {
			this.RegionBehaviorFactory = regionBehaviorFactory;
		}

		/// <summary>Gets the factory of the behaviors every region gets.</summary>
		protected IRegionBehaviorFactory RegionBehaviorFactory { get; private set; }

		/// <summary>
		/// Creates the region, names it, joins it to the control and attaches its behaviors.
		/// </summary>
		public IRegion Initialize(T regionTarget, string regionName) {
			if (regionTarget == null) throw new ArgumentNullException("regionTarget");
			if (regionName == null) throw new ArgumentNullException("regionName");

			IRegion region = this.CreateRegion();
			region.Name = regionName;
			this.Adapt(region, regionTarget);
			this.AttachBehaviors(region, regionTarget);
			return region;
		}

		IRegion IRegionAdapter.Initialize(object regionTarget, string regionName) {
			T target = regionTarget as T;
			if (target == null)
				throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "The adapter serves {0}, not {1}.", typeof(T).Name, (regionTarget != null) ? regionTarget.GetType().Name : "null"));
			return this.Initialize(target, regionName);
		}

		/// <summary>
		/// Attaches the behaviors the factory makes, giving host-aware ones the control.
		/// </summary>
		protected virtual void AttachBehaviors(IRegion region, T regionTarget) {
			if (this.RegionBehaviorFactory == null) return;
			foreach (string key in this.RegionBehaviorFactory) {
				if (region.Behaviors.ContainsKey(key)) continue;
				IRegionBehavior behavior = this.RegionBehaviorFactory.CreateFromKey(key);
				IHostAwareRegionBehavior hostAwareBehavior = behavior as IHostAwareRegionBehavior;
				if (hostAwareBehavior != null)
					hostAwareBehavior.HostControl = regionTarget as DependencyObject;
				region.Behaviors.Add(key, behavior);
			}
		}

		/// <summary>Joins the region to the control.</summary>
		protected abstract void Adapt(IRegion region, T regionTarget);

		/// <summary>Creates the region.</summary>
		protected abstract IRegion CreateRegion();
	}
}
