/*
 * Builds the header row of a tree list view. For each column it creates a header element from the
 * column's header content, template, selector and style. For each resizable column it also adds a
 * splitter in the same column slot. UpdateChildren rebuilds the whole child list from scratch, and
 * the base class places each child by its Column attached value. Splitter style and enabled state
 * are bound to the presenter's SplitterStyle and CanResize, so they follow later changes without a
 * rebuild.
 */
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
	/// Represents the <see cref="TreeListView"/> row presenter for a <see cref="TreeListView"/> header.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class TreeListViewHeaderRowPresenter : TreeListViewRowPresenterBase {

		/// <summary>
		/// Creates the header for the specified column.
		/// </summary>
		protected virtual UIElement CreateHeader(TreeListViewColumn column) {
			if (column != null) {
				TreeListViewColumnHeader result = new TreeListViewColumnHeader();
				result.Content = column.Header;
				result.ContentTemplate = column.HeaderTemplate;
				result.ContentTemplateSelector = column.HeaderTemplateSelector;
				// The column's style is applied only when one is set, so the header's default
				// style stays in effect otherwise.
				if (column.HeaderContainerStyle != null)
					result.Style = column.HeaderContainerStyle;
				return result;
			}
			// A null column yields no header, and UpdateChildren adds nothing for a null result.
			return null;
		}

		/// <summary>
		/// Updates the presenter's children.
		/// </summary>
		protected override void UpdateChildren() {
			// Children are discarded and rebuilt on every call, so any state held by the old
			// headers is lost.
			if (this.Children.Count > 0)
				this.Children.Clear();

			// These two bindings are created once and shared by every splitter in the row.
			Binding splitterStyleBinding = new Binding();
			splitterStyleBinding.Path = new PropertyPath(TreeListViewHeaderRowPresenter.SplitterStyleProperty);
			splitterStyleBinding.Source = this;
			Binding splitterIsEnabledBinding = new Binding();
			splitterIsEnabledBinding.Path = new PropertyPath(TreeListViewHeaderRowPresenter.CanResizeProperty);
			splitterIsEnabledBinding.Source = this;

			TreeListViewSplitter splitter;
			TreeListViewColumnHeader header;
			UIElement source;
			if (this.Columns == null)
				return;

			foreach (TreeListViewColumn column in this.Columns) {
				if (column == null)
					continue;

				source = this.CreateHeader(column);

				// Visuals
				if (source != null) {
					// ArrangeOverride uses this Column value to give the element that column's
					// offset and width.
					TreeListViewRowPresenterBase.SetColumn(source, column.Index);
					this.Children.Add(source);
				}

				// Splitter
				if (column.IsResizable) {
					splitter = new TreeListViewSplitter();
					splitter.IsInHeader = true;
					TreeListViewRowPresenterBase.SetColumn(splitter, column.Index);
					splitter.SetBinding(TreeListViewSplitter.StyleProperty, splitterStyleBinding);
					splitter.SetBinding(TreeListViewSplitter.IsEnabledProperty, splitterIsEnabledBinding);
					this.Children.Add(splitter);

					// An override of CreateHeader that returns some other element type gets no
					// link to the splitter's mouse-over state.
					header = source as TreeListViewColumnHeader;
					if (header != null) {
						// Lets the header react while the pointer is over its splitter, through
						// IsMouseOverSplitter.
						Binding isMouseOverSplitterBinding = new Binding("IsMouseOver");
						isMouseOverSplitterBinding.Source = splitter;
						header.SetBinding(TreeListViewColumnHeader.IsMouseOverSplitterProperty, isMouseOverSplitterBinding);
					}
				}
			}
		}
	}
}
