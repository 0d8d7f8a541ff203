using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{
	/// <summary>
	/// Represents the header of a <see cref="TreeListViewColumn"/>.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class TreeListViewColumnHeader : ContentControl
	{
		/// <summary>
		/// Identifies the <see cref="IsMouseOverSplitter"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsMouseOverSplitterProperty = DependencyProperty.Register("IsMouseOverSplitter", typeof(bool), typeof(TreeListViewColumnHeader), new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Initializes the <see cref="TreeListViewColumnHeader"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static TreeListViewColumnHeader() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListViewColumnHeader), new FrameworkPropertyMetadata(typeof(TreeListViewColumnHeader)));
			FocusableProperty.OverrideMetadata(typeof(TreeListViewColumnHeader), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Gets or sets a value indicating whether the mouse is over the splitter of the column.
		/// </summary>
		/// <value><c>true</c> if the mouse is over the splitter of the column; otherwise, <c>false</c>.</value>
		public bool IsMouseOverSplitter {
			get {
				return (bool)this.GetValue(IsMouseOverSplitterProperty); 
			} set { 
				this.SetValue(IsMouseOverSplitterProperty, value); 
			} 
		}
	}
}
