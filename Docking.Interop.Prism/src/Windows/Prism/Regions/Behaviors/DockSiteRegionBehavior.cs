using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using Microsoft.Practices.Composite.Presentation.Regions;
using Microsoft.Practices.Composite.Presentation.Regions.Behaviors;
using Microsoft.Practices.Composite.Regions;
using QuaneniaSoftware.Windows.Controls.Docking;
using QuaneniaSoftware.Products.Docking.Interop.Prism;

namespace QuaneniaSoftware.Windows.Prism.Regions.Behaviors
{
	/// <summary>
	/// Keeps the <see cref="Region"/> and the associated <see cref="QuaneniaSoftware.Windows.Controls.Docking.DockSite"/> 
	/// in sync by maintaining an up-to-date collection of the active items.
	/// </summary>
	public class DockSiteRegionBehavior : RegionBehavior, IHostAwareRegionBehavior
	{
		/// <summary>
		/// The DependencyObject that is associated.
		/// </summary>
		private DockSite _dockSite;

		/// <summary>
		/// The key used for storing the behavior.
		/// </summary>
		public static readonly string BehaviorKey = "DockSiteRegionBehavior";

		/// <summary>
		/// Gets or sets the DependencyObject that this behavior extends.
		/// </summary>
		public DependencyObject HostControl
		{
			get { return _dockSite; }
			set { _dockSite = value as DockSite; }
		}

		/// <summary>
		/// Do the same as the base, but instead of hooking to ActiveAware for dealing with
		/// activation changes, hook the <see cref="DockingWindow"/> events directly.
		/// </summary>
		protected override void OnAttach()
		{
			//the order in which these behaviors execute are undefined. 
			//just handle the event and handle the case where the REgion is missing.
			if (_dockSite != null)
			{
				_dockSite.WindowActivated += OnWindowActivated;
				_dockSite.WindowDeactivated += OnWindowDeactivated;
				_dockSite.WindowRegistered += OnWindowRegistered;
			}

			if (this.Region != null)
			{
				Region.ActiveViews.CollectionChanged += OnActiveViewsChanged;
			}
		}

		private void OnWindowRegistered(object sender, DockingWindowEventArgs e)
		{
			DockingWindow source = e.Window;
			if (_dockSite != null && source != null && source.IsContainerForItem)
			{
				object dataContext = source.DataContext;
				if (dataContext == null)
				{
					dataContext = source;
				}

				IDockingWindowInitializer initializer = DockSiteRegionAdapter.ResolveInitializer(dataContext);

				if (initializer != null)
				{
					initializer.Initialize(source, dataContext);
					initializer.Open(source, dataContext);
				}
			}
		}

		private void OnActiveViewsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (this.Region != null && _dockSite != null)
			{
				if (e.NewItems != null)
				{
					IEnumerator newItems = e.NewItems.GetEnumerator();
					using (newItems as IDisposable)
					{
						while (newItems.MoveNext())
						{
							object current = newItems.Current;

							DockingWindow dockingWindow = _dockSite.ContainerFromItem(current);

							if (dockingWindow != null)
							{
								if (!dockingWindow.IsOpen)
								{
									IDockingWindowInitializer dockingWindowInitializer = DockSiteRegionAdapter.ResolveInitializer(current);

									if (dockingWindowInitializer != null)
									{
										dockingWindowInitializer.Open(dockingWindow, current);
									}
									else
									{
										dockingWindow.Open();
									}
								}
								dockingWindow.Activate(e.NewItems.Count == 1);
							}
						}
					}
				}
			}
		}

		private void OnWindowActivated(object sender, DockingWindowEventArgs e)
		{
			DockingWindow dockingWindow;
			if (e != null)
			{
				dockingWindow = e.Window;
			}
			else
			{
				dockingWindow = null;
			}
			if (dockingWindow == null)
			{
				return;
			}

			IRegion region = this.Region;
			if (region == null)
			{
				return;
			}

			IEnumerator activeViews = region.ActiveViews.GetEnumerator();
			using (activeViews as IDisposable)
			{
				while (activeViews.MoveNext())
				{
					object view = activeViews.Current;
					if (view == dockingWindow)
					{
						continue;
					}
					if (view == dockingWindow.DataContext)
					{
						continue;
					}
					region.Deactivate(view);
				}
			}

			if (!region.Views.Contains(dockingWindow))
			{
				if (!region.Views.Contains(dockingWindow.DataContext))
				{
					return;
				}
				region.Activate(dockingWindow.DataContext);
			}
			else
			{
				region.Activate(dockingWindow);
			}
		}

		private void OnWindowDeactivated(object sender, DockingWindowEventArgs e)
		{
			DockingWindow window;
			if (e != null)
			{
				window = e.Window;
			}
			else
			{
				window = null;
			}
			if (window == null)
			{
				return;
			}

			IRegion region = this.Region;
			if (region == null)
			{
				return;
			}

			if (!region.ActiveViews.Contains(window))
			{
				if (!region.ActiveViews.Contains(window.DataContext))
				{
					return;
				}
				region.Deactivate(window.DataContext);
			}
			else
			{
				region.Deactivate(window);
			}
		}
	}
}
