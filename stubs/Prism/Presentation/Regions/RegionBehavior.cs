// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Presentation.Regions {
	using System;
	using Microsoft.Practices.Composite.Regions;

	/// <summary>
	/// Base of the region behaviors: the region is set first, then <see cref="Attach"/> starts the behavior.
	/// </summary>
	public abstract class RegionBehavior : IRegionBehavior {

		private IRegion region;

		/// <summary>Gets or sets the region; it cannot change once attached.</summary>
		public IRegion Region {
			get { return this.region; }
			set {
				if (this.IsAttached) throw new InvalidOperationException("The region of an attached behavior cannot change.");
				this.region = value;
			}
		}

		/// <summary>Gets whether the behavior is attached.</summary>
		public bool IsAttached { get; private set; }

		/// <summary>Starts the behavior on its region.</summary>
		public void Attach() {
			if (this.region == null) throw new InvalidOperationException("A behavior needs a region before it is attached.");
			this.IsAttached = true;
			this.OnAttach();
		}

		/// <summary>Does the behavior's own start.</summary>
		protected abstract void OnAttach();
	}
}
