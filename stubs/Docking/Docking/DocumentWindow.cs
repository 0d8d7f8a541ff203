// Stand-in for the maker's docking control (QuaneniaSoftware.Windows.Controls.Docking), which is not in the first
// commit: only the members this solution calls, done plainly with standard WPF controls.

namespace QuaneniaSoftware.Windows.Controls.Docking {
	using System.Windows;
	using System.Windows.Media;

	/// <summary>
	/// A docking window shown among the documents of its dock site.
	/// </summary>
	public class DocumentWindow : DockingWindow {

		/// <summary>Identifies the <see cref="CanEditTitle"/> dependency property.</summary>
		public static readonly DependencyProperty CanEditTitleProperty = DependencyProperty.Register("CanEditTitle", typeof(bool?), typeof(DocumentWindow), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="FileName"/> dependency property.</summary>
		public static readonly DependencyProperty FileNameProperty = DependencyProperty.Register("FileName", typeof(string), typeof(DocumentWindow), new FrameworkPropertyMetadata(null, OnFileNameChanged));

		/// <summary>Identifies the <see cref="IsReadOnly"/> dependency property.</summary>
		public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(DocumentWindow), new FrameworkPropertyMetadata(false));

		/// <summary>Identifies the <see cref="ReadOnlyContextImageSource"/> dependency property.</summary>
		public static readonly DependencyProperty ReadOnlyContextImageSourceProperty = DependencyProperty.Register("ReadOnlyContextImageSource", typeof(ImageSource), typeof(DocumentWindow), new FrameworkPropertyMetadata(null));

		/// <summary>Gets or sets whether the title can be edited.</summary>
		public bool? CanEditTitle {
			get { return (bool?)this.GetValue(CanEditTitleProperty); }
			set { this.SetValue(CanEditTitleProperty, value); }
		}

		/// <summary>Gets or sets the path of the document's file; it is the tab's tool tip.</summary>
		public string FileName {
			get { return (string)this.GetValue(FileNameProperty); }
			set { this.SetValue(FileNameProperty, value); }
		}

		/// <summary>Gets or sets whether the document is read-only.</summary>
		public bool IsReadOnly {
			get { return (bool)this.GetValue(IsReadOnlyProperty); }
			set { this.SetValue(IsReadOnlyProperty, value); }
		}

		/// <summary>Gets or sets the context tab image of a read-only document.</summary>
		public ImageSource ReadOnlyContextImageSource {
			get { return (ImageSource)this.GetValue(ReadOnlyContextImageSourceProperty); }
			set { this.SetValue(ReadOnlyContextImageSourceProperty, value); }
		}

		/// <summary>Opens the window among the documents.</summary>
		public override void Open() {
			this.GetDockSiteOrThrow().OpenDocument(this);
		}

		private static void OnFileNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((DocumentWindow)d).ToolTip = e.NewValue;
		}
	}
}
