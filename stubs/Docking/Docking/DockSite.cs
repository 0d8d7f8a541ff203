// Stand-in for the maker's docking control (QuaneniaSoftware.Windows.Controls.Docking), which is not in the first
// commit: only the members this solution calls, done plainly with standard WPF controls.

namespace QuaneniaSoftware.Windows.Controls.Docking {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Data;
	using System.Windows.Input;
	using System.Windows.Media;

	/// <summary>
	/// Hosts document windows in a tab group that fills the middle, and tool windows in one tab group per side
	/// (or, auto-hidden, behind a button on that side). Windows are generated for the items of
	/// <see cref="DocumentItemsSource"/> and <see cref="ToolItemsSource"/>.
	/// </summary>
	public class DockSite : Control {

		/// <summary>Identifies the <see cref="DocumentItemsSource"/> dependency property.</summary>
		public static readonly DependencyProperty DocumentItemsSourceProperty = DependencyProperty.Register("DocumentItemsSource", typeof(IEnumerable), typeof(DockSite), new FrameworkPropertyMetadata(null, OnDocumentItemsSourceChanged));

		/// <summary>Identifies the <see cref="ToolItemsSource"/> dependency property.</summary>
		public static readonly DependencyProperty ToolItemsSourceProperty = DependencyProperty.Register("ToolItemsSource", typeof(IEnumerable), typeof(DockSite), new FrameworkPropertyMetadata(null, OnToolItemsSourceChanged));

		private static readonly Dock[] Sides = new Dock[] { Dock.Left, Dock.Top, Dock.Right, Dock.Bottom };

		private readonly DockPanel root = new DockPanel() { LastChildFill = true };
		private readonly TabControl documentHost = new TabControl();
		private readonly Dictionary<Dock, TabControl> toolHosts = new Dictionary<Dock, TabControl>();
		private readonly Dictionary<Dock, StackPanel> autoHideBars = new Dictionary<Dock, StackPanel>();
		private readonly Popup autoHidePopup = new Popup() { StaysOpen = false };
		private readonly TabControl autoHideHost = new TabControl() { Width = 300, Height = 300 };

		private readonly List<DockingWindow> windows = new List<DockingWindow>();
		private readonly Dictionary<object, DockingWindow> documentContainers = new Dictionary<object, DockingWindow>();
		private readonly Dictionary<object, DockingWindow> toolContainers = new Dictionary<object, DockingWindow>();
		private readonly Dictionary<DockingWindow, TabControl> windowHosts = new Dictionary<DockingWindow, TabControl>();
		private readonly Dictionary<ToolWindow, Button> autoHideButtons = new Dictionary<ToolWindow, Button>();
		private DockingWindow activeWindow;

		static DockSite() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(DockSite), new FrameworkPropertyMetadata(typeof(DockSite)));
			FocusableProperty.OverrideMetadata(typeof(DockSite), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DockSite"/> class.
		/// </summary>
		public DockSite() {
			foreach (Dock side in Sides) {
				StackPanel bar = new StackPanel() { Orientation = ((side == Dock.Left) || (side == Dock.Right)) ? Orientation.Vertical : Orientation.Horizontal };
				DockPanel.SetDock(bar, side);
				this.autoHideBars.Add(side, bar);
				this.root.Children.Add(bar);
			}
			foreach (Dock side in Sides) {
				TabControl host = new TabControl() { TabStripPlacement = Dock.Bottom, Visibility = Visibility.Collapsed };
				if ((side == Dock.Left) || (side == Dock.Right))
					host.Width = 250;
				else
					host.Height = 200;
				DockPanel.SetDock(host, side);
				this.toolHosts.Add(side, host);
				this.root.Children.Add(host);
			}
			this.autoHidePopup.Child = this.autoHideHost;
			DockPanel.SetDock(this.autoHidePopup, Dock.Top);
			this.root.Children.Add(this.autoHidePopup);
			this.root.Children.Add(this.documentHost);
			this.AddVisualChild(this.root);
		}

		/// <summary>Occurs when a window becomes the active window.</summary>
		public event EventHandler<DockingWindowEventArgs> WindowActivated;

		/// <summary>Occurs when a window stops being the active window.</summary>
		public event EventHandler<DockingWindowEventArgs> WindowDeactivated;

		/// <summary>Occurs when a window is registered with the dock site, before it opens.</summary>
		public event EventHandler<DockingWindowEventArgs> WindowRegistered;

		/// <summary>Occurs when windows open.</summary>
		public event EventHandler<DockingWindowsEventArgs> WindowsOpened;

		/// <summary>Occurs when windows close.</summary>
		public event EventHandler<DockingWindowsEventArgs> WindowsClosed;

		/// <summary>Gets or sets the items shown in document windows.</summary>
		public IEnumerable DocumentItemsSource {
			get { return (IEnumerable)this.GetValue(DocumentItemsSourceProperty); }
			set { this.SetValue(DocumentItemsSourceProperty, value); }
		}

		/// <summary>Gets or sets the items shown in tool windows.</summary>
		public IEnumerable ToolItemsSource {
			get { return (IEnumerable)this.GetValue(ToolItemsSourceProperty); }
			set { this.SetValue(ToolItemsSourceProperty, value); }
		}

		/// <summary>Gets the tool windows registered with the dock site.</summary>
		public IEnumerable<ToolWindow> ToolWindows {
			get { return this.windows.OfType<ToolWindow>().ToList(); }
		}

		/// <summary>Returns the window that hosts an item of the item sources, or <c>null</c>.</summary>
		public DockingWindow ContainerFromItem(object item) {
			if (item == null) return null;
			DockingWindow container;
			if (this.documentContainers.TryGetValue(item, out container)) return container;
			if (this.toolContainers.TryGetValue(item, out container)) return container;
			return null;
		}

		/// <summary>
		/// Prepares the window generated for an item: the item becomes its content and data context.
		/// </summary>
		/// <param name="container">The window.</param>
		/// <param name="item">The item.</param>
		/// <param name="kind">Whether the item is shown as a document or a tool.</param>
		protected virtual void PrepareContainerForItemOverride(DockingWindow container, object item, DockingWindowItemType kind) {
			if (container == item) return;
			container.Content = item;
			container.DataContext = item;
		}

		/// <summary>Gets the number of visual children.</summary>
		protected override int VisualChildrenCount {
			get { return 1; }
		}

		/// <summary>Returns the visual child.</summary>
		protected override Visual GetVisualChild(int index) {
			if (index != 0) throw new ArgumentOutOfRangeException("index");
			return this.root;
		}

		/// <summary>Measures the layout.</summary>
		protected override Size MeasureOverride(Size constraint) {
			this.root.Measure(constraint);
			return this.root.DesiredSize;
		}

		/// <summary>Arranges the layout.</summary>
		protected override Size ArrangeOverride(Size arrangeBounds) {
			this.root.Arrange(new Rect(arrangeBounds));
			return arrangeBounds;
		}

		/// <summary>Makes the window that gets the keyboard focus the active window.</summary>
		protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e) {
			base.OnPreviewGotKeyboardFocus(e);
			for (DependencyObject current = e.NewFocus as DependencyObject; (current != null) && (current != this); current = GetParent(current)) {
				DockingWindow window = current as DockingWindow;
				if ((window != null) && (window.DockSite == this)) {
					this.ActivateWindow(window, false);
					return;
				}
			}
		}

		#region Item containers

		private static void OnDocumentItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			DockSite dockSite = (DockSite)d;
			INotifyCollectionChanged oldSource = e.OldValue as INotifyCollectionChanged;
			if (oldSource != null) oldSource.CollectionChanged -= dockSite.OnDocumentItemsChanged;
			INotifyCollectionChanged newSource = e.NewValue as INotifyCollectionChanged;
			if (newSource != null) newSource.CollectionChanged += dockSite.OnDocumentItemsChanged;
			dockSite.SyncContainers(dockSite.DocumentItemsSource, dockSite.documentContainers, DockingWindowItemType.Document);
		}

		private static void OnToolItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			DockSite dockSite = (DockSite)d;
			INotifyCollectionChanged oldSource = e.OldValue as INotifyCollectionChanged;
			if (oldSource != null) oldSource.CollectionChanged -= dockSite.OnToolItemsChanged;
			INotifyCollectionChanged newSource = e.NewValue as INotifyCollectionChanged;
			if (newSource != null) newSource.CollectionChanged += dockSite.OnToolItemsChanged;
			dockSite.SyncContainers(dockSite.ToolItemsSource, dockSite.toolContainers, DockingWindowItemType.Tool);
		}

		private void OnDocumentItemsChanged(object sender, NotifyCollectionChangedEventArgs e) {
			this.SyncContainers(this.DocumentItemsSource, this.documentContainers, DockingWindowItemType.Document);
		}

		private void OnToolItemsChanged(object sender, NotifyCollectionChangedEventArgs e) {
			this.SyncContainers(this.ToolItemsSource, this.toolContainers, DockingWindowItemType.Tool);
		}

		/// <summary>
		/// Removes the windows of items that left the source, and generates, registers and opens windows for new items.
		/// </summary>
		private void SyncContainers(IEnumerable source, Dictionary<object, DockingWindow> containers, DockingWindowItemType kind) {
			List<object> items = (source != null) ? source.Cast<object>().ToList() : new List<object>();

			foreach (object item in containers.Keys.Where(i => !items.Contains(i)).ToList()) {
				DockingWindow container = containers[item];
				containers.Remove(item);
				if (container.IsOpen) this.CloseWindow(container);
				this.windows.Remove(container);
				container.DockSite = null;
			}

			foreach (object item in items) {
				if ((item == null) || containers.ContainsKey(item)) continue;

				DockingWindow container = item as DockingWindow;
				bool isGenerated = (container == null);
				if (isGenerated) {
					if (kind == DockingWindowItemType.Document)
						container = new DocumentWindow();
					else
						container = new ToolWindow();
				}
				container.IsContainerForItem = isGenerated;
				containers.Add(item, container);
				this.PrepareContainerForItemOverride(container, item, kind);

				this.RegisterWindow(container);
				if (!container.IsOpen) container.Open();
			}
		}

		private void RegisterWindow(DockingWindow window) {
			if (!this.windows.Contains(window)) this.windows.Add(window);
			window.DockSite = this;
			EventHandler<DockingWindowEventArgs> handler = this.WindowRegistered;
			if (handler != null) handler(this, new DockingWindowEventArgs(window));
		}

		#endregion

		#region Opening, docking, closing and activating

		internal void OpenDocument(DocumentWindow window) {
			this.PlaceWindow(window, this.documentHost);
		}

		internal void DockToolWindow(ToolWindow window, Dock side) {
			window.LastSide = side;
			this.PlaceWindow(window, this.toolHosts[side]);
		}

		internal void DockToolWindowWith(ToolWindow window, ToolWindow target) {
			TabControl host;
			if (!this.windowHosts.TryGetValue(target, out host)) {
				this.DockToolWindow(window, target.LastSide ?? Dock.Right);
				return;
			}
			window.LastSide = target.LastSide;
			this.PlaceWindow(window, host);
		}

		internal void AutoHideToolWindow(ToolWindow window, Dock side) {
			bool wasOpen = window.IsOpen;
			this.RemoveFromHost(window);
			window.LastSide = side;

			Button button = new Button() { Margin = new Thickness(1), Focusable = false };
			button.SetBinding(ContentControl.ContentProperty, new Binding("Title") { Source = window });
			button.Click += (sender, e) => this.ActivateWindow(window, true);
			if ((side == Dock.Left) || (side == Dock.Right))
				button.LayoutTransform = new RotateTransform(90);
			this.autoHideBars[side].Children.Add(button);
			this.autoHideButtons.Add(window, button);

			window.IsOpen = true;
			if (!wasOpen) this.RaiseWindowsEvent(this.WindowsOpened, window);
		}

		internal void CloseWindow(DockingWindow window) {
			if (!window.IsOpen) return;
			this.RemoveFromHost(window);
			window.IsOpen = false;
			if (this.activeWindow == window) {
				this.activeWindow = null;
				window.IsActive = false;
				EventHandler<DockingWindowEventArgs> handler = this.WindowDeactivated;
				if (handler != null) handler(this, new DockingWindowEventArgs(window));
			}
			this.RaiseWindowsEvent(this.WindowsClosed, window);
		}

		internal void ActivateWindow(DockingWindow window, bool focus) {
			if (!window.IsOpen) window.Open();

			ToolWindow toolWindow = window as ToolWindow;
			Button autoHideButton;
			if ((toolWindow != null) && this.autoHideButtons.TryGetValue(toolWindow, out autoHideButton)) {
				if (!this.autoHideHost.Items.Contains(window)) {
					this.autoHideHost.Items.Clear();
					this.autoHideHost.Items.Add(window);
				}
				this.autoHidePopup.PlacementTarget = autoHideButton;
				this.autoHidePopup.Placement = (toolWindow.LastSide == Dock.Left) ? PlacementMode.Right : (toolWindow.LastSide == Dock.Top) ? PlacementMode.Bottom : (toolWindow.LastSide == Dock.Bottom) ? PlacementMode.Top : PlacementMode.Left;
				this.autoHidePopup.IsOpen = true;
			}
			window.IsSelected = true;

			if (this.activeWindow != window) {
				DockingWindow oldWindow = this.activeWindow;
				this.activeWindow = window;
				if (oldWindow != null) {
					oldWindow.IsActive = false;
					EventHandler<DockingWindowEventArgs> deactivated = this.WindowDeactivated;
					if (deactivated != null) deactivated(this, new DockingWindowEventArgs(oldWindow));
				}
				window.IsActive = true;
				EventHandler<DockingWindowEventArgs> activated = this.WindowActivated;
				if (activated != null) activated(this, new DockingWindowEventArgs(window));
			}

			if (focus) {
				UIElement content = window.Content as UIElement;
				if ((content == null) || !content.Focus())
					window.Focus();
			}
		}

		/// <summary>Moves the window into a tab group, raising <see cref="WindowsOpened"/> if it was closed.</summary>
		private void PlaceWindow(DockingWindow window, TabControl host) {
			bool wasOpen = window.IsOpen;
			TabControl currentHost;
			if (!this.windowHosts.TryGetValue(window, out currentHost) || (currentHost != host)) {
				this.RemoveFromHost(window);
				host.Items.Add(window);
				host.Visibility = Visibility.Visible;
				this.windowHosts.Add(window, host);
			}
			window.IsOpen = true;
			if (!wasOpen) this.RaiseWindowsEvent(this.WindowsOpened, window);
		}

		private void RemoveFromHost(DockingWindow window) {
			TabControl host;
			if (this.windowHosts.TryGetValue(window, out host)) {
				host.Items.Remove(window);
				this.windowHosts.Remove(window);
				if ((host != this.documentHost) && (host.Items.Count == 0))
					host.Visibility = Visibility.Collapsed;
			}

			ToolWindow toolWindow = window as ToolWindow;
			Button button;
			if ((toolWindow != null) && this.autoHideButtons.TryGetValue(toolWindow, out button)) {
				((Panel)button.Parent).Children.Remove(button);
				this.autoHideButtons.Remove(toolWindow);
				if (this.autoHideHost.Items.Contains(window)) {
					this.autoHidePopup.IsOpen = false;
					this.autoHideHost.Items.Remove(window);
				}
			}
		}

		private void RaiseWindowsEvent(EventHandler<DockingWindowsEventArgs> handler, DockingWindow window) {
			if (handler != null) handler(this, new DockingWindowsEventArgs(new DockingWindow[] { window }));
		}

		private static DependencyObject GetParent(DependencyObject d) {
			DependencyObject parent = LogicalTreeHelper.GetParent(d);
			if ((parent == null) && (d is Visual))
				parent = VisualTreeHelper.GetParent(d);
			return parent;
		}

		#endregion
	}
}
