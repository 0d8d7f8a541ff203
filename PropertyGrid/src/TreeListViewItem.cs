using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Automation.Peers;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid
{

	/// <summary>Represents a selectable item in a <see cref="TreeListView"/> control.</summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class TreeListViewItem : TreeViewItem
	{

		private static readonly DependencyPropertyKey DepthPropertyKey = DependencyProperty.RegisterReadOnly(nameof(Depth), typeof(int), typeof(TreeListViewItem), new FrameworkPropertyMetadata(0));
		/// <summary>Identifies the <see cref="Columns"/> dependency property.</summary>
		/// <value>The identifier for the <see cref="Columns"/> dependency property.</value>
		[SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
		public static readonly DependencyProperty ColumnsProperty = TreeListView.ColumnsProperty.AddOwner(typeof(TreeListViewItem), new FrameworkPropertyMetadata(default(PropertyChangedCallback)));
		/// <summary>Identifies the <see cref="Depth"/> dependency property.</summary>
		/// <value>The identifier for the <see cref="Depth"/> dependency property.</value>
		public static readonly DependencyProperty DepthProperty = DepthPropertyKey.DependencyProperty;
		/// <summary>Identifies the <see cref="IndentationIncrement"/> dependency property.</summary>
		/// <value>The identifier for the <see cref="IndentationIncrement"/> dependency property.</value>
		public static readonly DependencyProperty IndentationIncrementProperty = TreeListView.IndentationIncrementProperty.AddOwner(typeof(TreeListViewItem));
		/// <summary>Identifies the <see cref="IndentationWidth"/> dependency property.</summary>
		/// <value>The identifier for the <see cref="IndentationWidth"/> dependency property.</value>
		public static readonly DependencyProperty IndentationWidthProperty = DependencyProperty.Register("IndentationWidth", typeof(double), typeof(TreeListViewItem), new FrameworkPropertyMetadata(0.0));
		/// <summary>Identifies the <see cref="SplitterStyle"/> dependency property.</summary>
		/// <value>The identifier for the <see cref="SplitterStyle"/> dependency property.</value>
		public static readonly DependencyProperty SplitterStyleProperty = TreeListView.SplitterStyleProperty.AddOwner(typeof(TreeListViewItem));

		private Binding columnsBinding;
		private Binding indentationIncrementBinding;
		private Binding splitterStyleBinding;

		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static TreeListViewItem() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListViewItem), new FrameworkPropertyMetadata(typeof(TreeListViewItem)));
		}
		
		/// <summary>Undoes the effects of the <see cref="M:System.Windows.Controls.ItemsControl.PrepareContainerForItemOverride(System.Windows.DependencyObject,System.Object)" /> method.</summary>
		/// <param name="element">The container element.</param>
		/// <param name="item">The item.</param>
		protected override void ClearContainerForItemOverride(DependencyObject element, object item)
		{
			TreeListViewItem tvi = element as TreeListViewItem;
			if (tvi != null)
			{
				tvi.ClearValue(ColumnsProperty);
				tvi.ClearValue(IndentationIncrementProperty);
				tvi.ClearValue(SplitterStyleProperty);
				tvi.ClearValue(DepthPropertyKey);
			}

			base.ClearContainerForItemOverride(element, item);
		}

		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		/// <summary>
		/// Gets or sets the columns.
		/// </summary>
		/// <value>
		/// The columns.
		/// </value>
		public TreeListViewColumnCollection Columns {
			get {
				return (TreeListViewColumnCollection)this.GetValue(ColumnsProperty); 
			} 
			set { 
				this.SetValue(ColumnsProperty, value); 
			}
		}

		/// <summary>
		/// Gets or sets the depth.
		/// </summary>
		/// <value>
		/// The depth.
		/// </value>
		public int Depth {
			get {
				return (int)this.GetValue(DepthProperty); 
			} protected set {
				this.SetValue(DepthPropertyKey, value); 
			} 
		}

		/// <summary>
		/// Gets or sets the indentation increment.
		/// </summary>
		/// <value>
		/// The indentation increment.
		/// </value>
		public double IndentationIncrement {
			get {
				return (double)this.GetValue(IndentationIncrementProperty); 
			} set { 
				this.SetValue(IndentationIncrementProperty, value); 
			} 
		}

		/// <summary>
		/// Gets or sets the indentation width.
		/// </summary>
		/// <value>
		/// The indentation width.
		/// </value>
		public double IndentationWidth {
			get {
				return (double)this.GetValue(IndentationWidthProperty); 
			} set { 
				this.SetValue(IndentationWidthProperty, value); 
			} 
		}

		/// <summary>Creates or identifies the element used to display a specified item.</summary>
		/// <returns>The element that is used to display the given item.</returns>
		protected override DependencyObject GetContainerForItemOverride() {
			return new TreeListViewItem();
		}

		/// <summary>Determines if the specified item is (or is eligible to be) its own container.</summary>
		/// <returns>true if the item is (or is eligible to be) its own container; otherwise, false.</returns>
		/// <param name="item">The item to check.</param>
		protected override bool IsItemItsOwnContainerOverride(object item) {
			return (item is TreeListViewItem);
		}

		/// <summary>Returns a <see cref="TreeListViewItemAutomationPeer"/> for the automation infrastructure.</summary>
		/// <returns>The class-specific subclass that is returned by <see cref="M:System.Windows.UIElement.OnCreateAutomationPeer" />.</returns>
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new TreeListViewItemAutomationPeer(this);
		}

		/// <summary>Prepares the specified element to display the specified item.</summary>
		/// <param name="element">The container element used to display the specified item.</param>
		/// <param name="item">The item to display.</param>
		[SuppressMessage("Microsoft.Portability", "CA1903:UseOnlyApiFromTargetedFramework", MessageId = "System.Windows.Controls.TreeViewItem.#PrepareContainerForItemOverride(System.Windows.DependencyObject,System.Object)")]
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
			TreeListViewItem tvi = element as TreeListViewItem;

			if (tvi != null) {
				if (columnsBinding == null) {
					columnsBinding = new Binding("Columns") { Source = this };
				}
				tvi.SetBinding(ColumnsProperty, columnsBinding);

				if (indentationIncrementBinding == null) {
					indentationIncrementBinding = new Binding("IndentationIncrement") { Source = this };
				}
				tvi.SetBinding(IndentationIncrementProperty, indentationIncrementBinding);

				if (splitterStyleBinding == null) {
					splitterStyleBinding = new Binding("SplitterStyle") { Source = this };
				}
				tvi.SetBinding(SplitterStyleProperty, splitterStyleBinding);

				tvi.Depth = Depth + 1;
			}

			base.PrepareContainerForItemOverride(element, item);
		}

		/// <summary>
		/// Gets or sets the splitter style.
		/// </summary>
		/// <value>
		/// The splitter style.
		/// </value>
		public Style SplitterStyle {
			get {
				return (Style)this.GetValue(SplitterStyleProperty); 
			} set { 
				this.SetValue(SplitterStyleProperty, value); 
			} 
		}

	}

}
