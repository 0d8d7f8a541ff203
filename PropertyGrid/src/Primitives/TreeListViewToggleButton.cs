using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Represents a <see cref="TreeListView"/> toggle button control.
	/// </summary>
	[DesignTimeVisible(false)]
	public class TreeListViewToggleButton : ToggleButton {

		/// <summary>Identifies the <see cref="IndentationIncrement"/> dependency property.</summary>
		public static readonly DependencyProperty IndentationIncrementProperty = TreeListView.IndentationIncrementProperty.AddOwner(typeof(TreeListViewToggleButton));

		/// <summary>Identifies the <see cref="IsAutoIndentationEnabled"/> dependency property.</summary>
		public static readonly DependencyProperty IsAutoIndentationEnabledProperty = DependencyProperty.Register(null, typeof(bool), typeof(TreeListViewToggleButton), new FrameworkPropertyMetadata(true));
		#region Static Constructor

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static TreeListViewToggleButton() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListViewToggleButton), new FrameworkPropertyMetadata(typeof(TreeListViewToggleButton)));
			FocusableProperty.OverrideMetadata(typeof(TreeListViewToggleButton), new FrameworkPropertyMetadata(false));
			IsTabStopProperty.OverrideMetadata(typeof(TreeListViewToggleButton), new FrameworkPropertyMetadata(false));
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the indentation increment to use when in hierarchy mode.
		/// </summary>
		public double IndentationIncrement {
			get { return (double)GetValue(IndentationIncrementProperty); }
			set { SetValue(IndentationIncrementProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the indentation of tree list view items will be automatically adjusted for nesting level.
		/// </summary>
		/// <value>
		/// True to automatically adjust the indentation of tree list view items for nesting level; otherwise, false.
		/// The default is True.
		/// </value>
		public bool IsAutoIndentationEnabled {
			get { return (bool)GetValue(IsAutoIndentationEnabledProperty); }
			set { SetValue(IsAutoIndentationEnabledProperty, value); }
		}
		#endregion
	}
}
