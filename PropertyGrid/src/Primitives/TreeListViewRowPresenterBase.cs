namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Controls;
	using System.ComponentModel;
	using QuaneniaSoftware.Windows.Controls.PropertyGrid;
	using QuaneniaSoftware.Windows.Data;

	/// <summary>
	/// Represents the base class for a <see cref="TreeListView"/> row presenter.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
    public abstract class TreeListViewRowPresenterBase : Panel {
		/// <summary>
		/// Identifies the <see cref="CanResize"/> property.
		/// </summary>
		private static readonly DependencyPropertyKey canResizePropertyKey = DependencyProperty.RegisterReadOnly("CanResize", typeof(bool), typeof(TreeListViewRowPresenterBase), new FrameworkPropertyMetadata(true));

		/// <summary>
		/// Identifies the <see cref="CanResize"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CanResizeProperty = TreeListViewRowPresenterBase.canResizePropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the Column attached dependency property.
		/// </summary>
		public static readonly DependencyProperty ColumnProperty = DependencyProperty.RegisterAttached("Column", typeof(int), typeof(TreeListViewRowPresenterBase), new FrameworkPropertyMetadata(0));

		/// <summary>
		/// Identifies the <see cref="Columns"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ColumnsProperty = TreeListView.ColumnsProperty.AddOwner(typeof(TreeListViewRowPresenterBase), new FrameworkPropertyMetadata(null, TreeListViewRowPresenterBase.OnColumnsChanged));

		/// <summary>
		/// Identifies the <see cref="SplitterStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SplitterStyleProperty = TreeListView.SplitterStyleProperty.AddOwner(typeof(TreeListViewRowPresenterBase));

		/// <summary>
		/// Called when a property of a <see cref="TreeListViewColumn"/> in <see cref="Columns"/> has changed.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">An instance of <see cref="PropertyChangedEventArgs"/>.</param>
		private void OnColumnsItemPropertyChanged(object sender, PropertyChangedEventArgs e) {
			if (this.Columns == null)
				return;

			var column = sender as TreeListViewColumn;
			if ((column != null) && column.IsWidthUpdateProperty(e.PropertyName))
				this.InvalidateMeasure();
			else if (TreeListViewColumn.IsHeaderProperty(e.PropertyName))
				this.UpdateChildren();
		}

		/// <summary>
		/// Called when the <see cref="ColumnsProperty"/> value changes on a <see cref="TreeListViewRowPresenterBase"/>.
		/// </summary>
		/// <param name="obj">The object that exposes the property changing.</param>
		/// <param name="args">A <see cref="DependencyPropertyChangedEventArgs"/> instance.</param>
		private static void OnColumnsChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
			var oldColumns = args.OldValue as TreeListViewColumnCollection;
			var newColumns = args.NewValue as TreeListViewColumnCollection;
			var presenter = obj as TreeListViewRowPresenterBase;
			if (presenter != null) {
				if (oldColumns != null)
					oldColumns.ItemPropertyChanged -= presenter.OnColumnsItemPropertyChanged;
				if (newColumns != null)
					newColumns.ItemPropertyChanged += presenter.OnColumnsItemPropertyChanged;
				presenter.UpdateChildren();
			}
		}

		/// <summary>
		/// Provides the behavior for the Arrange pass of layout. Classes can override this method to define their own Arrange pass behavior.
		/// </summary>
		/// <param name="finalSize">The final area within the parent that this control should use to arrange itself and its children.</param>
		/// <returns>
		/// The actual size that is used after the control parent arranges itself and its children.
		/// </returns>
		protected override Size ArrangeOverride(Size finalSize) {
			TreeListViewColumnCollection columns = this.Columns;
			if ((columns != null) && (columns.Count > 0)) {
				// Updated columns to preferred widths
				columns.ArrangeColumns(finalSize.Width);

				foreach (UIElement child in this.Children) {
					TreeListViewColumn column = columns[MathHelper.Range(TreeListViewRowPresenterBase.GetColumn(child), 0, columns.Count - 1)];
					child.Arrange(new Rect(column.ArrangeOffset, 0, column.ArrangeWidth, finalSize.Height));
				}
			}
			else {
				// Give all children the whole area
				Rect rect = new Rect(finalSize);
				foreach (UIElement child in this.Children)
					child.Arrange(rect);
			}

			return finalSize;
		}

		/// <summary>
		/// Gets whether all columns can be resized.
		/// </summary>
		public bool CanResize {
			get {
				return (bool)this.GetValue(TreeListViewRowPresenterBase.CanResizeProperty);
			}
			private set {
				this.SetValue(TreeListViewRowPresenterBase.canResizePropertyKey, value);
			}
		}

		/// <summary>
		/// Gets the <see cref="ColumnProperty"/> dependency property value from a dependency object.
		/// </summary>
		/// <param name="obj">The object from which to retrieve the value.</param>
		/// <returns>A <see cref="Int32"/> instance containing the <see cref="ColumnProperty"/> value for <paramref name="obj"/>.</returns>
		[AttachedPropertyBrowsableForChildren(IncludeDescendants=true)]
		public static int GetColumn(DependencyObject obj) {
			if (obj == null)
				throw new ArgumentNullException("obj");
			return (int)obj.GetValue(TreeListViewRowPresenterBase.ColumnProperty);
		}

		/// <summary>
		/// Sets the <see cref="ColumnProperty"/> dependency property value on a dependency object.
		/// </summary>
		/// <param name="obj">The object on which the property value is set.</param>
		/// <param name="value">A <see cref="Int32"/> instance containing the property value to set in <paramref name="obj"/>.</param>
		public static void SetColumn(DependencyObject obj, int value) {
			if (obj == null)
				throw new ArgumentNullException("obj");
			obj.SetValue(TreeListViewRowPresenterBase.ColumnProperty, value);
		}

		/// <summary>
		/// Gets or sets the columns.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		public TreeListViewColumnCollection Columns {
			get {
				return (TreeListViewColumnCollection)this.GetValue(TreeListViewRowPresenterBase.ColumnsProperty);
			}
			set {
				this.SetValue(TreeListViewRowPresenterBase.ColumnsProperty, value);
			}
		}

		/// <summary>
		/// Updates the presenter's children.
		/// </summary>
		protected abstract void UpdateChildren();

		/// <summary>
		/// When overridden in a derived class, measures the size in layout required for child elements and determines a size for the <see cref="FrameworkElement"/>-derived class.
		/// </summary>
		/// <param name="availableSize">The available size that parent elements can give to child elements.</param>
		/// <returns>The size that is required for the control.</returns>
		protected override Size MeasureOverride(Size availableSize) {
			Size size = new Size();
			TreeListViewColumnCollection columns = this.Columns;
			if ((columns != null) && (columns.Count > 0)) {
				bool isWidthInfinite = double.IsInfinity(availableSize.Width);
				this.CanResize = !isWidthInfinite;
				columns.MeasureColumns(availableSize.Width);

				// Measure all cells for the row
				foreach (UIElement child in this.Children) {
					TreeListViewColumn column = columns[MathHelper.Range(TreeListViewRowPresenterBase.GetColumn(child), 0, columns.Count - 1)];

					child.Measure(
						new Size(
							MathHelper.Range(column.MeasureAvailableWidth, column.MinWidth, column.MaxWidth),
							availableSize.Height
						)
					);

					// Keep track of cell size
					size.Height = Math.Max(size.Height, child.DesiredSize.Height);

					if (isWidthInfinite) {
						TreeListViewCell cell = child as TreeListViewCell;
						if (cell != null) {
							Size? cellDesiredSize = cell.PreviousDesiredSize;
							if ((cellDesiredSize.HasValue) && (column.ArrangeMinWidth == cellDesiredSize.Value.Width) && (child.DesiredSize.Width < cellDesiredSize.Value.Width)) {
								column.ArrangeMinWidth = 0;
								column.ArrangeWidth = 0;
							}
							cell.PreviousDesiredSize = child.DesiredSize;
						}
					}

					// Keep track of minimum width for the column
					column.ArrangeMinWidth = Math.Max(column.ArrangeMinWidth, MathHelper.Range(child.DesiredSize.Width, column.MinWidth, column.MaxWidth));
				}

				// Get current minimum width
				foreach (TreeListViewColumn column in this.Columns)
					size.Width += column.ArrangeMinWidth;
			}
			else {
				// Measure all children with the whole available size
				foreach (UIElement child in this.Children) {
					child.Measure(availableSize);
					size.Width = Math.Max(size.Width, child.DesiredSize.Width);
					size.Height = Math.Max(size.Height, child.DesiredSize.Height);
				}
			}

			return size;
		}
		
		/// <summary>
		/// Gets or sets the style the splitter elements in the header.
		/// </summary>
		public Style SplitterStyle {
			get {
				return (Style)this.GetValue(TreeListViewRowPresenterBase.SplitterStyleProperty);
			}
			set {
				this.SetValue(TreeListViewRowPresenterBase.SplitterStyleProperty, value);
			}
		}

		/// <summary>
		/// Initializes the <see cref="TreeListViewRowPresenterBase"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static TreeListViewRowPresenterBase() {
			UIElement.FocusableProperty.OverrideMetadata(typeof(TreeListViewRowPresenterBase), new FrameworkPropertyMetadata(false));
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="TreeListViewRowPresenterBase"/> class.
		/// </summary>
		protected TreeListViewRowPresenterBase() {
		}
	}
}
