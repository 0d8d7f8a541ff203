/*
 * Configures and places tool windows that a Prism region adapter creates on a DockSite. Initialize
 * binds the nullable CanAutoHide and CanBecomeDocument settings onto the tool window after base
 * setup, and Open picks its position. Placement finds other open tool windows through the
 * DefaultDockGroup of their own initializers, so windows sharing a group end up tabbed together.
 * Windows that are not tool windows fall back to the base initializer.
 */
using QuaneniaSoftware.Windows.Controls.Docking;
using Microsoft.Practices.Composite.Regions;
using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Prism.Regions
{
	public class ToolWindowInitializer : DockingWindowInitializer
	{
		public static readonly DependencyProperty CanAutoHideProperty = DependencyProperty.Register("CanAutoHide", typeof(bool?), typeof(ToolWindowInitializer), new FrameworkPropertyMetadata(null));
		public static readonly DependencyProperty CanBecomeDocumentProperty = DependencyProperty.Register("CanBecomeDocument", typeof(bool?), typeof(ToolWindowInitializer), new FrameworkPropertyMetadata(null));
		public static readonly DependencyProperty IsInitiallyAutoHiddenProperty = DependencyProperty.Register("IsInitiallyAutoHidden", typeof(bool), typeof(DockingWindowInitializer), new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Despite the name, this matches each open item-container tool window by the
		/// DefaultDockGroup of its resolved initializer, using its DataContext or the window itself
		/// when that is null. It returns the first match, or null for a null site or an empty
		/// group.
		/// </summary>
		private static ToolWindow FindWindowByTitle(DockSite dockSite, string title)
		{
			if (dockSite != null)
			{
				if (!string.IsNullOrEmpty(title))
				{
					ToolWindowInitializer initializer;
					foreach (ToolWindow toolWindow in dockSite.ToolWindows)
					{
						if (toolWindow.IsContainerForItem)
						{
							if (toolWindow.IsOpen)
							{
								var context = toolWindow.DataContext ?? toolWindow;
								initializer = DockSiteRegionAdapter.ResolveInitializer(context) as ToolWindowInitializer;
								if (initializer != null)
								{
									if (initializer.DefaultDockGroup == title)
										return toolWindow;
								}
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Placement order: join the window of the same group as tabbed content. Otherwise, with a
		/// direction, dock beside the relative group's window, auto-hide on that side, or dock to
		/// that edge of the site. Without a direction, auto-hide or dock by default. Auto-hide
		/// happens only when requested and CanAutoHideResolved allows it.
		/// </summary>
		private void Open(ToolWindow window, object item)
		{
			if (window != null)
			{
				DockSite dockSite = window.DockSite;
				if (dockSite == null)
					return;

				string dockGroup = this.DefaultDockGroup;
				if (!string.IsNullOrEmpty(dockGroup))
				{
					ToolWindow dockToWindow = FindWindowByTitle(dockSite, dockGroup);
					// The opened window can match its own group, so it is excluded to avoid
					// docking into itself.
					if ((dockToWindow != null) && (dockToWindow != window))
					{
						window.Dock(dockToWindow, Direction.Content);
						return;
					}
				}

				Dock? direction = this.DefaultDockDirection;
				if (direction.HasValue)
				{
					string relativeDockGroup = this.DefaultDockRelativeGroup;
					if (!string.IsNullOrEmpty(relativeDockGroup))
					{
						ToolWindow relativeWindow = FindWindowByTitle(dockSite, relativeDockGroup);
						if ((relativeWindow != null) && (relativeWindow != window))
						{
							window.Dock(relativeWindow, direction.Value);
							return;
						}
					}

					if (this.IsInitiallyAutoHidden)
					{
						if (window.CanAutoHideResolved)
						{
							window.AutoHide(direction.Value);
							return;
						}
					}
					window.Dock(dockSite, direction.Value);
				}
				else
				{
					if (this.IsInitiallyAutoHidden)
					{
						if (window.CanAutoHideResolved)
						{
							window.AutoHide();
							return;
						}
					}
					window.Dock();
				}
			}
		}

		public bool? CanAutoHide
		{
			get
			{
				return (bool?)GetValue(CanAutoHideProperty);
			}
			set
			{
				SetValue(CanAutoHideProperty, value);
			}
		}
		public bool? CanBecomeDocument
		{
			get
			{
				return (bool?)GetValue(CanBecomeDocumentProperty);
			}
			set
			{
				SetValue(CanBecomeDocumentProperty, value);
			}
		}
		/// <summary>
		/// Freezable clones and frozen copies must be created as this type.
		/// </summary>
		protected override System.Windows.Freezable CreateInstanceCore()
		{
			return new ToolWindowInitializer();
		}
		/// <summary>
		/// The item is not inspected; every item becomes a tool window.
		/// </summary>
		public override DockingWindowItemType GetDockingWindowItemType(object item)
		{
			return DockingWindowItemType.Tool;
		}
		public override void Initialize(DockingWindow dockingWindow, object item)
		{
			base.Initialize(dockingWindow, item);

			ToolWindow toolWindow = dockingWindow as ToolWindow;
			if (toolWindow != null)
			{
				BindProperty(CanAutoHideProperty, toolWindow, ToolWindow.CanAutoHideProperty);
				BindProperty(CanBecomeDocumentProperty, toolWindow, ToolWindow.CanBecomeDocumentProperty);
			}
		}
		public bool IsInitiallyAutoHidden
		{
			get
			{
				return (bool)GetValue(IsInitiallyAutoHiddenProperty);
			}
			set
			{
				SetValue(IsInitiallyAutoHiddenProperty, value);
			}
		}
		/// <summary>
		/// Only tool windows get the group-aware placement.
		/// </summary>
		public override void Open(DockingWindow dockingWindow, object item)
		{
			ToolWindow toolWindow = dockingWindow as ToolWindow;
			if (toolWindow != null)
			{
				this.Open(toolWindow, item);
				return;
			}
			base.Open(dockingWindow, item);
		}
	}
}
