using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{

	/// <summary>Represents a cell in a <see cref="TreeListView"/> control.</summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class TreeListViewCell : ContentControl
	{

		/// <summary>Identifies the <see cref="IndentationIncrement"/> dependency property.</summary>
		/// <value>The identifier for the <see cref="IndentationIncrement"/> dependency property.</value>
		public static readonly DependencyProperty IndentationIncrementProperty = TreeListView.IndentationIncrementProperty.AddOwner(typeof(TreeListViewCell));
		/// <summary>Identifies the <see cref="IsExpanderVisible"/> dependency property.</summary>
		/// <value>The identifier for the <see cref="IsExpanderVisible"/> dependency property.</value>
		public static readonly DependencyProperty IsExpanderVisibleProperty = DependencyProperty.Register("IsExpanderVisible", typeof(bool), typeof(TreeListViewCell), new FrameworkPropertyMetadata(false));

		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static TreeListViewCell() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListViewCell), new FrameworkPropertyMetadata(typeof(TreeListViewCell)));
			FocusableProperty.OverrideMetadata(typeof(TreeListViewCell), new FrameworkPropertyMetadata(false));
			IsTabStopProperty.OverrideMetadata(typeof(TreeListViewCell), new FrameworkPropertyMetadata(false));
			HorizontalContentAlignmentProperty.OverrideMetadata(typeof(TreeListViewCell), new FrameworkPropertyMetadata(HorizontalAlignment.Stretch));
			VerticalContentAlignmentProperty.OverrideMetadata(typeof(TreeListViewCell), new FrameworkPropertyMetadata(VerticalAlignment.Stretch));
		}

		internal Size? PreviousDesiredSize {
			get;
			set;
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
		/// Gets or sets whether the expander is visible.
		/// </summary>
		/// <value>
		///   <c>true</c> if the expander is visible; otherwise, <c>false</c>.
		/// </value>
		public bool IsExpanderVisible {
			get {
				return (bool)this.GetValue(IsExpanderVisibleProperty); 
			} set { 
				this.SetValue(IsExpanderVisibleProperty, value); 
			} 
		}

	}
}
