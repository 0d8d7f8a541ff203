namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Data;
	using QuaneniaSoftware.Windows.Controls.PropertyGrid;
	using QuaneniaSoftware.Windows.Data;
	using QuaneniaSoftware.Windows.Media;

	/// <summary>
	/// Represents the <see cref="TreeListView"/> row presenter for a <see cref="TreeListView"/> row.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
    public class TreeListViewRowPresenter : TreeListViewRowPresenterBase {
		
		/// <summary>
		/// Identifies the <see cref="Content"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ContentProperty = ContentControl.ContentProperty.AddOwner(typeof(TreeListViewRowPresenter), new FrameworkPropertyMetadata(null, TreeListViewRowPresenter.OnContentChanged));
		
		/// <summary>
		/// Identifies the <see cref="IndentationIncrement"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IndentationIncrementProperty = TreeListView.IndentationIncrementProperty.AddOwner(typeof(TreeListViewRowPresenter));

		/// <summary>
		/// Gets or sets the content.
		/// </summary>
		public object Content {
			get {
				return this.GetValue(TreeListViewRowPresenter.ContentProperty);
			}
			set {
				this.SetValue(TreeListViewRowPresenter.ContentProperty, value);
			}
		}

		/// <summary>
		/// Called when the <see cref="ContentProperty"/> value changes: the cells are created anew for the new content.
		/// </summary>
		/// <param name="obj">The object that exposes the property changing.</param>
		/// <param name="args">A <see cref="DependencyPropertyChangedEventArgs"/> instance.</param>
		private static void OnContentChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args) {
			((TreeListViewRowPresenter)obj).UpdateChildren();
		}

		/// <summary>
		/// Creates the cell for the specified column.
		/// </summary>
		protected virtual UIElement CreateCell(TreeListViewColumn column) {
			if (column != null) {
				TreeListViewCell result = new TreeListViewCell();

				// Determine whether the content should be bound or merely referenced
				if ((column.DisplayMemberBinding != null) && ((column.CellContentType == CellContentType.DisplayMemberOnly) || (column.CellContentType == CellContentType.Auto))) {
					TextBlock textBlock = new TextBlock();
					textBlock.DataContext = this.Content;
					textBlock.SetBinding(TextBlock.TextProperty, column.DisplayMemberBinding);
					result.Content = textBlock;
				}
				else if ((this.Content != null) && ((column.CellContentType == CellContentType.PresenterContentOnly) || (column.CellContentType == CellContentType.Auto))) {
					result.Content = this.Content;
					if (column.CellTemplate != null)
						result.ContentTemplate = column.CellTemplate;
					if (column.CellTemplateSelector != null)
						result.ContentTemplateSelector = column.CellTemplateSelector;
				}
				
				if (column.Index == 0) {
					result.IsExpanderVisible = true;
					result.SetBinding(TreeListViewCell.IndentationIncrementProperty, new Binding("IndentationIncrement") { Source = this });
				}

				result.SetBinding(TreeListViewCell.StyleProperty, new Binding("CellContainerStyle") { Source = column });
				return result;
			}
			return null;
		}

		/// <summary>
		/// Gets or sets the amount of indentation for <see cref="TreeListViewRow"/> instances at each level in the hierarchy.
		/// </summary>
		public double IndentationIncrement {
			get {
				return (double)this.GetValue(TreeListViewRowPresenter.IndentationIncrementProperty);
			}
			set {
				this.SetValue(TreeListViewRowPresenter.IndentationIncrementProperty, value);
			}
		}

		/// <summary>
		/// Updates the presenter's children.
		/// </summary>
		protected override void UpdateChildren() {
			if (this.Children.Count > 0)
				this.Children.Clear();

			Binding splitterStyleBinding = new Binding();
			splitterStyleBinding.Path = new PropertyPath(TreeListViewRowPresenter.SplitterStyleProperty);
			splitterStyleBinding.Source = this;
			Binding splitterIsEnabledBinding = new Binding();
			splitterIsEnabledBinding.Path = new PropertyPath(TreeListViewRowPresenter.CanResizeProperty);
			splitterIsEnabledBinding.Source = this;

			TreeListViewColumnCollection columns = this.Columns;
			if (columns == null)
				return;

			TreeListViewSplitter splitter;
			UIElement cell;
			foreach (TreeListViewColumn column in columns) {
				cell = this.CreateCell(column);

				// Visuals
				if (cell != null) {
					TreeListViewRowPresenterBase.SetColumn(cell, column.Index);
					this.Children.Add(cell);
				}

				// Splitter
				if (column.IsResizable) {
					splitter = new TreeListViewSplitter();
					splitter.ResizeBehavior = GridResizeBehavior.CurrentAndNext;
					TreeListViewRowPresenterBase.SetColumn(splitter, column.Index);
					splitter.SetBinding(TreeListViewSplitter.StyleProperty, splitterStyleBinding);
					splitter.SetBinding(TreeListViewSplitter.IsEnabledProperty, splitterIsEnabledBinding);
					this.Children.Add(splitter);
				}
			}
		}
	}
}
