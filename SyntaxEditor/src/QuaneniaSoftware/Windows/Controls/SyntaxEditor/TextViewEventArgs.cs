using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// Data for routed events about a text view.
	/// </summary>
	public class TextViewEventArgs : RoutedEventArgs {

		private ITextView view;

		/// <summary>Initializes the data.</summary>
		public TextViewEventArgs(ITextView view) {
			this.view = view;
		}

		/// <summary>Gets the view.</summary>
		public ITextView View {
			get { return view; }
		}
	}
}
