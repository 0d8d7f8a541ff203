// Stand-in for the maker's docking control (QuaneniaSoftware.Windows.Controls.Docking), which is not in the first
// commit: only the members this solution calls, done plainly with standard WPF controls.

namespace QuaneniaSoftware.Windows.Controls.Docking {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Media;

	/// <summary>
	/// A window of a <see cref="DockSite"/>, shown as a tab with its title, image and a close button.
	/// </summary>
	/// <remarks>
	/// The stand-in does not drag, raft or maximize windows, so the flags that allow those are only kept.
	/// </remarks>
	public abstract class DockingWindow : TabItem {

		/// <summary>Identifies the <see cref="CanAttach"/> dependency property.</summary>
		public static readonly DependencyProperty CanAttachProperty = DependencyProperty.Register("CanAttach", typeof(bool?), typeof(DockingWindow), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="CanClose"/> dependency property.</summary>
		public static readonly DependencyProperty CanCloseProperty = DependencyProperty.Register("CanClose", typeof(bool?), typeof(DockingWindow), new FrameworkPropertyMetadata(null, OnCanCloseChanged));

		/// <summary>Identifies the <see cref="CanDockBottom"/> dependency property.</summary>
		public static readonly DependencyProperty CanDockBottomProperty = DependencyProperty.Register("CanDockBottom", typeof(bool?), typeof(DockingWindow), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="CanDockLeft"/> dependency property.</summary>
		public static readonly DependencyProperty CanDockLeftProperty = DependencyProperty.Register("CanDockLeft", typeof(bool?), typeof(DockingWindow), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="CanDockRight"/> dependency property.</summary>
		public static readonly DependencyProperty CanDockRightProperty = DependencyProperty.Register("CanDockRight", typeof(bool?), typeof(DockingWindow), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="CanDockTop"/> dependency property.</summary>
		public static readonly DependencyProperty CanDockTopProperty = DependencyProperty.Register("CanDockTop", typeof(bool?), typeof(DockingWindow), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="CanDrag"/> dependency property.</summary>
		public static readonly DependencyProperty CanDragProperty = DependencyProperty.Register("CanDrag", typeof(bool?), typeof(DockingWindow), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="CanMaximize"/> dependency property.</summary>
		public static readonly DependencyProperty CanMaximizeProperty = DependencyProperty.Register("CanMaximize", typeof(bool?), typeof(DockingWindow), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="CanRaft"/> dependency property.</summary>
		public static readonly DependencyProperty CanRaftProperty = DependencyProperty.Register("CanRaft", typeof(bool?), typeof(DockingWindow), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="CanStandardMdiMaximize"/> dependency property.</summary>
		public static readonly DependencyProperty CanStandardMdiMaximizeProperty = DependencyProperty.Register("CanStandardMdiMaximize", typeof(bool?), typeof(DockingWindow), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="CanStandardMdiMinimize"/> dependency property.</summary>
		public static readonly DependencyProperty CanStandardMdiMinimizeProperty = DependencyProperty.Register("CanStandardMdiMinimize", typeof(bool?), typeof(DockingWindow), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="ContextImageSource"/> dependency property.</summary>
		public static readonly DependencyProperty ContextImageSourceProperty = DependencyProperty.Register("ContextImageSource", typeof(ImageSource), typeof(DockingWindow), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="Description"/> dependency property.</summary>
		public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(DockingWindow), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="HasOptions"/> dependency property.</summary>
		public static readonly DependencyProperty HasOptionsProperty = DependencyProperty.Register("HasOptions", typeof(bool?), typeof(DockingWindow), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="HasTitleBar"/> dependency property.</summary>
		public static readonly DependencyProperty HasTitleBarProperty = DependencyProperty.Register("HasTitleBar", typeof(bool?), typeof(DockingWindow), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="ImageSource"/> dependency property.</summary>
		public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(DockingWindow), new FrameworkPropertyMetadata(null, OnImageSourceChanged));

		/// <summary>Identifies the <see cref="TabTintColor"/> dependency property.</summary>
		public static readonly DependencyProperty TabTintColorProperty = DependencyProperty.Register("TabTintColor", typeof(Color), typeof(DockingWindow), new FrameworkPropertyMetadata(Colors.Transparent, OnTabTintColorChanged));

		/// <summary>Identifies the <see cref="Title"/> dependency property.</summary>
		public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(DockingWindow), new FrameworkPropertyMetadata(null));

		private readonly Image headerImage;
		private readonly Button closeButton;

		/// <summary>
		/// Initializes a new instance of the <see cref="DockingWindow"/> class.
		/// </summary>
		protected DockingWindow() {
			this.headerImage = new Image() { Width = 16, Height = 16, Margin = new Thickness(0, 0, 4, 0), Visibility = Visibility.Collapsed };
			this.headerImage.SetBinding(Image.SourceProperty, new Binding("ImageSource") { Source = this });

			TextBlock titleText = new TextBlock() { VerticalAlignment = VerticalAlignment.Center };
			titleText.SetBinding(TextBlock.TextProperty, new Binding("Title") { Source = this });

			this.closeButton = new Button() { Content = "\u00D7", Margin = new Thickness(6, 0, 0, 0), Padding = new Thickness(3, 0, 3, 0), Focusable = false };
			this.closeButton.Click += (sender, e) => this.Close();

			StackPanel header = new StackPanel() { Orientation = Orientation.Horizontal };
			header.Children.Add(this.headerImage);
			header.Children.Add(titleText);
			header.Children.Add(this.closeButton);
			this.Header = header;
		}

		/// <summary>Gets or sets whether the window can attach to others.</summary>
		public bool? CanAttach {
			get { return (bool?)this.GetValue(CanAttachProperty); }
			set { this.SetValue(CanAttachProperty, value); }
		}

		/// <summary>Gets or sets whether the window can be closed; <c>null</c> means it can.</summary>
		public bool? CanClose {
			get { return (bool?)this.GetValue(CanCloseProperty); }
			set { this.SetValue(CanCloseProperty, value); }
		}

		/// <summary>Gets or sets whether the window can dock at the bottom.</summary>
		public bool? CanDockBottom {
			get { return (bool?)this.GetValue(CanDockBottomProperty); }
			set { this.SetValue(CanDockBottomProperty, value); }
		}

		/// <summary>Gets or sets whether the window can dock on the left.</summary>
		public bool? CanDockLeft {
			get { return (bool?)this.GetValue(CanDockLeftProperty); }
			set { this.SetValue(CanDockLeftProperty, value); }
		}

		/// <summary>Gets or sets whether the window can dock on the right.</summary>
		public bool? CanDockRight {
			get { return (bool?)this.GetValue(CanDockRightProperty); }
			set { this.SetValue(CanDockRightProperty, value); }
		}

		/// <summary>Gets or sets whether the window can dock at the top.</summary>
		public bool? CanDockTop {
			get { return (bool?)this.GetValue(CanDockTopProperty); }
			set { this.SetValue(CanDockTopProperty, value); }
		}

		/// <summary>Gets or sets whether the window can be dragged.</summary>
		public bool? CanDrag {
			get { return (bool?)this.GetValue(CanDragProperty); }
			set { this.SetValue(CanDragProperty, value); }
		}

		/// <summary>Gets or sets whether the window can be maximized.</summary>
		public bool? CanMaximize {
			get { return (bool?)this.GetValue(CanMaximizeProperty); }
			set { this.SetValue(CanMaximizeProperty, value); }
		}

		/// <summary>Gets or sets whether the window can float in a raft.</summary>
		public bool? CanRaft {
			get { return (bool?)this.GetValue(CanRaftProperty); }
			set { this.SetValue(CanRaftProperty, value); }
		}

		/// <summary>Gets or sets whether the window can be maximized in standard MDI.</summary>
		public bool? CanStandardMdiMaximize {
			get { return (bool?)this.GetValue(CanStandardMdiMaximizeProperty); }
			set { this.SetValue(CanStandardMdiMaximizeProperty, value); }
		}

		/// <summary>Gets or sets whether the window can be minimized in standard MDI.</summary>
		public bool? CanStandardMdiMinimize {
			get { return (bool?)this.GetValue(CanStandardMdiMinimizeProperty); }
			set { this.SetValue(CanStandardMdiMinimizeProperty, value); }
		}

		/// <summary>Gets or sets the image of the window's context tab.</summary>
		public ImageSource ContextImageSource {
			get { return (ImageSource)this.GetValue(ContextImageSourceProperty); }
			set { this.SetValue(ContextImageSourceProperty, value); }
		}

		/// <summary>Gets or sets the description of the window.</summary>
		public string Description {
			get { return (string)this.GetValue(DescriptionProperty); }
			set { this.SetValue(DescriptionProperty, value); }
		}

		/// <summary>Gets or sets whether the window has options.</summary>
		public bool? HasOptions {
			get { return (bool?)this.GetValue(HasOptionsProperty); }
			set { this.SetValue(HasOptionsProperty, value); }
		}

		/// <summary>Gets or sets whether the window has a title bar.</summary>
		public bool? HasTitleBar {
			get { return (bool?)this.GetValue(HasTitleBarProperty); }
			set { this.SetValue(HasTitleBarProperty, value); }
		}

		/// <summary>Gets or sets the image shown before the title.</summary>
		public ImageSource ImageSource {
			get { return (ImageSource)this.GetValue(ImageSourceProperty); }
			set { this.SetValue(ImageSourceProperty, value); }
		}

		/// <summary>Gets or sets the color that tints the tab.</summary>
		public Color TabTintColor {
			get { return (Color)this.GetValue(TabTintColorProperty); }
			set { this.SetValue(TabTintColorProperty, value); }
		}

		/// <summary>Gets or sets the title.</summary>
		public string Title {
			get { return (string)this.GetValue(TitleProperty); }
			set { this.SetValue(TitleProperty, value); }
		}

		/// <summary>Gets the dock site the window is registered with.</summary>
		public DockSite DockSite { get; internal set; }

		/// <summary>Gets whether the dock site generated the window for an item of its item sources.</summary>
		public bool IsContainerForItem { get; internal set; }

		/// <summary>Gets whether the window is open.</summary>
		public bool IsOpen { get; internal set; }

		/// <summary>Gets whether the window is the active window of its dock site.</summary>
		public bool IsActive { get; internal set; }

		/// <summary>Opens the window in its dock site.</summary>
		public abstract void Open();

		/// <summary>
		/// Opens the window if needed, brings it to the front and makes it the active window.
		/// </summary>
		/// <param name="focus">Whether to focus the window's content too.</param>
		public void Activate(bool focus) {
			this.GetDockSiteOrThrow().ActivateWindow(this, focus);
		}

		/// <summary>Closes the window; it stays registered with its dock site and can open again.</summary>
		public void Close() {
			this.GetDockSiteOrThrow().CloseWindow(this);
		}

		internal DockSite GetDockSiteOrThrow() {
			if (this.DockSite == null) throw new InvalidOperationException("The docking window is not registered with a dock site.");
			return this.DockSite;
		}

		private static void OnCanCloseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			DockingWindow window = (DockingWindow)d;
			window.closeButton.Visibility = (window.CanClose == false) ? Visibility.Collapsed : Visibility.Visible;
		}

		private static void OnImageSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			DockingWindow window = (DockingWindow)d;
			window.headerImage.Visibility = (e.NewValue != null) ? Visibility.Visible : Visibility.Collapsed;
		}

		private static void OnTabTintColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			DockingWindow window = (DockingWindow)d;
			Color color = (Color)e.NewValue;
			if (color.A == 0)
				window.ClearValue(BackgroundProperty);
			else
				window.Background = new SolidColorBrush(color);
		}
	}
}
