// Stand-in for the maker's ribbon control (QuaneniaSoftware.Windows.Controls.Ribbon), which is not in the first
// commit: only the members this solution calls, done plainly with standard WPF controls.

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>
	/// A tab of a ribbon; <see cref="Label"/> is its header.
	/// </summary>
	public class Tab : TabItem {

		/// <summary>Identifies the <see cref="Label"/> dependency property.</summary>
		public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(Tab), new FrameworkPropertyMetadata(null, OnLabelChanged));

		/// <summary>Gets or sets the text of the tab's header.</summary>
		public string Label {
			get { return (string)this.GetValue(LabelProperty); }
			set { this.SetValue(LabelProperty, value); }
		}

		private static void OnLabelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((Tab)d).Header = e.NewValue;
		}
	}
}
