using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Threading;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Themes;
using QuaneniaSoftware.Products;
using QuaneniaSoftware.Products.PropertyGrid;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {
	/// <summary>
	/// Represents a tree control that supports columns and data sources.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "The contained disposable object is disposed on unload.")]
	[StyleTypedProperty(Property="SplitterStyle", StyleTargetType=typeof(TreeListViewSplitter))]
	[DesignTimeVisible(false)]
	public class TreeListView : TreeView {
		
		private Binding columnsBinding;
		private Binding indentationIncrementBinding;
		private Binding splitterStyleBinding;
		private QuaneniaLicenseToken licenseToken = null;
		private bool isRegistered;

		// Dependency properties
		/// <summary>
		/// Identifies the <see cref="Columns"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ColumnsProperty = DependencyProperty.Register("Columns", typeof(TreeListViewColumnCollection), typeof(TreeListView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure, OnColumnsChanged, OnCoerceColumnsValue));

		/// <summary>
		/// Identifies the <see cref="IndentationIncrement"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IndentationIncrementProperty = DependencyProperty.Register("IndentationIncrement", typeof(double), typeof(TreeListView), new FrameworkPropertyMetadata((double)0));

		/// <summary>
		/// Identifies the <see cref="IsHeaderVisible"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsHeaderVisibleProperty = DependencyProperty.Register("IsHeaderVisible", typeof(bool), typeof(TreeListView), new FrameworkPropertyMetadata(true));
		
		/// <summary>
		/// Identifies the <see cref="SplitterStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SplitterStyleProperty = DependencyProperty.Register("SplitterStyle", typeof(Style), typeof(TreeListView), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Initializes the <see cref="TreeListView"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static TreeListView() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListView), new FrameworkPropertyMetadata(typeof(TreeListView)));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TreeListView"/> class.
		/// </summary>
		public TreeListView() : base() {
			this.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(this.OnLoaded));
			this.AddHandler(FrameworkElement.UnloadedEvent, new RoutedEventHandler(this.OnUnloaded));

			// Ensure themes assembly is loaded if we are running browser hosted
			if (BrowserInteropHelper.IsBrowserHosted) new PropertyGridAssemblyThemedResourceDictionaryRegistrar().Register();
		}

		/// <summary>
		/// Coerces the <see cref="Columns"/> value.
		/// </summary>
		/// <param name="d">The object on which to set the property.</param>
		/// <param name="value">The new value.</param>
		/// <returns>The coerced value.</returns>
		private static object OnCoerceColumnsValue(DependencyObject d, object value) {
			if (value == null && d is TreeListView) return new TreeListViewColumnCollection();
			return value;
		}

		/// <summary>
		/// Handles the ItemPropertyChanged event of the Columns collection.
		/// </summary>
		/// <param name="sender">The object that sent the event.</param>
		/// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void OnColumnsItemPropertyChanged(object sender, PropertyChangedEventArgs e) {
			TreeListViewColumnCollection columns = this.Columns;
			if (columns == null) return;

			TreeListViewColumn column = sender as TreeListViewColumn;
			if (column != null && column.IsWidthUpdateProperty(e.PropertyName)) {
				columns.InvalidateLastMeasuredWidth();
				this.InvalidateVisual();
				return;
			}

			if (e.PropertyName == "ArrangeWidth") this.InvalidateVisual();
		}

		/// <summary>
		/// Handles when the <see cref="Columns"/> value changes.
		/// </summary>
		/// <param name="d">The object on which the property has changed.</param>
		/// <param name="e">The event data including the old and new values.</param>
		private static void OnColumnsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			TreeListView control = d as TreeListView;
			if (control != null) {
				TreeListViewColumnCollection columns;
				columns = e.OldValue as TreeListViewColumnCollection;
				if (columns != null) columns.ItemPropertyChanged -= new PropertyChangedEventHandler(control.OnColumnsItemPropertyChanged);
				columns = e.NewValue as TreeListViewColumnCollection;
				if (columns != null) columns.ItemPropertyChanged += new PropertyChangedEventHandler(control.OnColumnsItemPropertyChanged);
			}
		}
		
		/// <summary>
		/// Handles when the window containing the control has loaded.
		/// </summary>
		/// <param name="sender">The object sending the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnLoaded(object sender, RoutedEventArgs e) {
			this.licenseToken = new PropertyGridLicenseToken(this);
			this.isRegistered = true;
		}

		/// <summary>
		/// Handles when the window containing the control has unloaded.
		/// </summary>
		/// <param name="sender">The object sending the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnUnloaded(object sender, RoutedEventArgs e) {
			this.isRegistered = false;
			if (licenseToken != null) {
				licenseToken.Dispose();
				licenseToken = null;
			}
		}

		/// <summary>
		/// When overridden in a derived class, undoes the effects of the <see cref="M:System.Windows.Controls.ItemsControl.PrepareContainerForItemOverride(System.Windows.DependencyObject,System.Object)"/> method.
		/// </summary>
		/// <param name="element">The container element.</param>
		/// <param name="item">The item.</param>
		protected override void ClearContainerForItemOverride(DependencyObject element, object item) {
			TreeListViewItem row = element as TreeListViewItem;
			if (row != null) {
				row.ClearValue(TreeListViewItem.ColumnsProperty);
				row.ClearValue(TreeListViewItem.IndentationIncrementProperty);
				row.ClearValue(TreeListViewItem.SplitterStyleProperty);
			}
			base.ClearContainerForItemOverride(element, item);
		}

		/// <summary>
		/// Gets or sets a collection of <see cref="TreeListViewColumn"/> columns.
		/// </summary>
		/// <value>
		/// The collection of <see cref="TreeListViewColumn"/> columns.
		/// </value>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		public TreeListViewColumnCollection Columns {
			get { return (TreeListViewColumnCollection)this.GetValue(ColumnsProperty); }
			set { this.SetValue(ColumnsProperty, value); }
		}
		
		/// <summary>
		/// Returns a <see cref="DependencyObject"/> which represents the container for the item.
		/// </summary>
		protected override DependencyObject GetContainerForItemOverride() {
			return new TreeListViewItem();
		}

		/// <summary>
		/// Gets or sets the amount each depth increments the indentation.
		/// </summary>
		/// <value>The amount each depth increments the indentation.</value>
		public double IndentationIncrement {
			get { return (double)this.GetValue(IndentationIncrementProperty); }
			set { this.SetValue(IndentationIncrementProperty, value); }
		}
		
		/// <summary>
		/// Gets or sets whether the header should be visible.
		/// </summary>
		/// <value>
		/// 	<c>True</c> if the header should be visible; otherwise, <c>false</c>.
		/// </value>
		public bool IsHeaderVisible {
			get { return (bool)this.GetValue(IsHeaderVisibleProperty); }
			set { this.SetValue(IsHeaderVisibleProperty, value); }
		}

		/// <summary>
		/// Returns whether an item is its own container.
		/// </summary>
		/// <param name="item">The item to test.</param>
		/// <returns>True if the item is its own container; otherwise false.</returns>
		protected override bool IsItemItsOwnContainerOverride(object item) {
			return (item is TreeListViewItem);
		}

		/// <summary>
		/// Returns class-specific <see cref="T:System.Windows.Automation.Peers.AutomationPeer"/> implementations for the WPF automation infrastructure.
		/// </summary>
		/// <returns>The <see cref="TreeListViewAutomationPeer"/>.</returns>
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new TreeListViewAutomationPeer(this);
		}

		/// <summary>
		/// Handles when the selected item changes.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		[SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "PropertyGrid")]
		[SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "Quanenia")]
		protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e) {
			if (e == null)
				throw new ArgumentNullException("e");

			if (this.IsLoaded && e.NewValue != null) {
				if (!this.isRegistered)
					this.OnLoaded(null, null);

				if (this.licenseToken != null && 
					!this.licenseToken.IsValid && 
					!this.licenseToken.IsUnlicensedProduct) {
					Dispatcher dispatcher = this.Dispatcher;
					dispatcher.BeginInvoke(DispatcherPriority.Send, new DispatcherOperationCallback(ShowErrorMessage), null);
				}
			}

			base.OnSelectedItemChanged(e);
		}

		/// <summary>
		/// Shows the About window for the instance.
		/// </summary>
		public void ShowAboutWindow() {
			if (this.licenseToken != null)
				this.licenseToken.ShowAboutWindow();
		}

		/// <summary>
		/// When overridden in a derived class, prepares the specified element to display the specified item.
		/// </summary>
		/// <param name="element">The container element used to display the specified item.</param>
		/// <param name="item">The item to display.</param>
		[SuppressMessage("Microsoft.Portability", "CA1903:UseOnlyApiFromTargetedFramework", MessageId = "System.Windows.Controls.TreeView.#PrepareContainerForItemOverride(System.Windows.DependencyObject,System.Object)")]
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
			TreeListViewItem row = element as TreeListViewItem;
			if (row != null) {
				if (columnsBinding == null) 
					columnsBinding = new Binding("Columns") { Source=this };
				row.SetBinding(TreeListViewItem.ColumnsProperty, columnsBinding);
				if (indentationIncrementBinding == null)
					indentationIncrementBinding = new Binding("IndentationIncrement") { Source = this };
				row.SetBinding(TreeListViewItem.IndentationIncrementProperty, indentationIncrementBinding);
				if (splitterStyleBinding == null)
					splitterStyleBinding = new Binding("SplitterStyle") { Source = this };
				row.SetBinding(TreeListViewItem.SplitterStyleProperty, splitterStyleBinding);
			}
			base.PrepareContainerForItemOverride(element, item);
		}
		
		/// <summary>
		/// Gets or sets the style of <see cref="TreeListViewSplitter"/> instances.
		/// </summary>
		/// <value>The style of <see cref="TreeListViewSplitter"/> instances.</value>
		public Style SplitterStyle {
			get { return (Style)this.GetValue(SplitterStyleProperty); }
			set { this.SetValue(SplitterStyleProperty, value); }
		}

		/// <summary>
		/// Shows the error message on the Dispatcher thread.
		/// </summary>
		/// <param name="sender">The object that performed the callback.</param>
		/// <returns>Null.</returns>
		private static object ShowErrorMessage(object sender) {
			string message = "No valid product license was found." + Environment.NewLine + Environment.NewLine + "In addition to the Quanenia PropertyGrid class library itself (development seats), you must have an instance of the license token created anytime a control is created.  For licensing information, please visit the Quanenia website.";
			if (BrowserInteropHelper.IsBrowserHosted) message = message + Environment.NewLine + Environment.NewLine + "The error may have been caused because this is a Silverlight out-of-browser application.  For Silverlight licensing on the desktop, your users must have internet access to authenticate the product.";
			MessageBox.Show(message, "License Error", MessageBoxButton.OK, MessageBoxImage.Asterisk);
			return null;
		}

	}

}
