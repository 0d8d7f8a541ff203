// Stand-in for the maker's ribbon control (QuaneniaSoftware.Windows.Controls.Ribbon), which is not in the first
// commit: only the members this solution calls, done plainly with standard WPF controls.

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	using System.Collections.ObjectModel;
	using System.Windows;
	using System.Windows.Markup;

	/// <summary>
	/// A named group of ribbon tabs that belong to one context.
	/// </summary>
	[ContentProperty("Items")]
	public class ContextualTabGroup : DependencyObject {

		/// <summary>Identifies the <see cref="Label"/> dependency property.</summary>
		public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(ContextualTabGroup), new FrameworkPropertyMetadata(null));

		private readonly ObservableCollection<Tab> items = new ObservableCollection<Tab>();

		/// <summary>Gets or sets the name of the group.</summary>
		public string Label {
			get { return (string)this.GetValue(LabelProperty); }
			set { this.SetValue(LabelProperty, value); }
		}

		/// <summary>Gets the tabs of the group.</summary>
		public ObservableCollection<Tab> Items {
			get { return this.items; }
		}
	}
}
