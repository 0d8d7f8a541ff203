using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Docking;

namespace QuaneniaSoftware.Windows.Prism.Regions
{
	/// <summary>
	/// An <see cref="QuaneniaSoftware.Windows.Controls.Docking.DocumentWindow"/> initializer.
	/// </summary>
	public class DocumentWindowInitializer : DockingWindowInitializer
	{
		// Fields
		/// <summary>
		/// Identifies the <c>CanEditTitle</c> dependency property.
		/// </summary>
		public static readonly DependencyProperty CanEditTitleProperty			= DependencyProperty.Register("CanEditTitle", typeof(bool?), typeof(DocumentWindowInitializer), new FrameworkPropertyMetadata(null));
		/// <summary>
		/// Identifies the <c>FileName</c> dependency property.
		/// </summary>
		public static readonly DependencyProperty FileNameProperty				= DependencyProperty.Register("FileName", typeof(string), typeof(DocumentWindowInitializer), new FrameworkPropertyMetadata(null));
		/// <summary>
		/// Identifies the <c>IsReadOnly</c> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsReadOnlyProperty			= DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(DocumentWindowInitializer), new FrameworkPropertyMetadata(false));
		/// <summary>
		/// Identifies the <c>ReadOnlyContextImageSource</c> dependency property.
		/// </summary>
		public static readonly DependencyProperty ReadOnlyContextImageSourceProperty	= DependencyProperty.Register("ReadOnlyContextImageSource", typeof(ImageSource), typeof(DocumentWindowInitializer), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Gets or sets a value indicating whether the document can be renamed in the UI.
		/// </summary>
		/// <value><c>true</c> to enable renaming; </value>
		public bool? CanEditTitle
		{
			get { return (bool?)this.GetValue(DocumentWindowInitializer.CanEditTitleProperty); }
			set { this.SetValue(DocumentWindowInitializer.CanEditTitleProperty, value); }
		}

		/// <summary>
		/// Creates a new instance of this <see cref="DocumentWindowInitializer"/>.
		/// </summary>
		/// <returns>The newly created instance.</returns>
		protected override Freezable CreateInstanceCore()
		{
			return new DocumentWindowInitializer();
		}

		/// <summary>
		/// Gets or sets the full path to the document file.
		/// </summary>
		/// <value>The full path to the document file.</value>
		[Localizability(LocalizationCategory.NeverLocalize)]
		public string FileName
		{
			get { return (string)this.GetValue(DocumentWindowInitializer.FileNameProperty); }
			set { this.SetValue(DocumentWindowInitializer.FileNameProperty, value); }
		}

		/// <summary>
		/// Returns the type of item some object is.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns>The type of item.</returns>
		public override DockingWindowItemType GetDockingWindowItemType(object item)
		{
			return DockingWindowItemType.Document;
		}

		/// <summary>
		/// Initializes the <paramref name="dockingWindow"/> using the content items <paramref name="item"/>.
		/// </summary>
		/// <param name="dockingWindow">The docking window to initialize.</param>
		/// <param name="item">The associated item.</param>
		public override void Initialize(DockingWindow dockingWindow, object item)
		{
			// Import base properties
			base.Initialize(dockingWindow, item);

			// Import properties
			DocumentWindow documentWindow = dockingWindow as DocumentWindow;
			if (documentWindow == null) return;
			BindProperty(DocumentWindowInitializer.CanEditTitleProperty, documentWindow, DocumentWindow.CanEditTitleProperty);
			BindProperty(DocumentWindowInitializer.FileNameProperty, documentWindow, DocumentWindow.FileNameProperty);
			BindProperty(DocumentWindowInitializer.IsReadOnlyProperty, documentWindow, DocumentWindow.IsReadOnlyProperty);
			BindProperty(DocumentWindowInitializer.ReadOnlyContextImageSourceProperty, documentWindow, DocumentWindow.ReadOnlyContextImageSourceProperty);
		}

		/// <summary>
		/// Gets or sets a value indicating whether the <see cref="DocumentWindow"/> is read only.
		/// </summary>
		/// <value>
		/// <c>true</c> to indicate the <see cref="DocumentWindow"/> is read only; <c>false</c> to indicate it is read and write.
		/// </value>
		public bool IsReadOnly
		{
			get { return (bool)this.GetValue(DocumentWindowInitializer.IsReadOnlyProperty); }
			set { this.SetValue(DocumentWindowInitializer.IsReadOnlyProperty, value); }
		}

		/// <summary>
		/// Gets or sets the image source to be displayed in the context tab of the document tab well for a read-only <see cref="DocumentWindow"/>.
		/// </summary>
		/// <value>
		/// The image source to be displayed in the context tab of the document tab well for a read-only <see cref="DocumentWindow"/>.
		/// </value>
		public ImageSource ReadOnlyContextImageSource
		{
			get { return (ImageSource)this.GetValue(DocumentWindowInitializer.ReadOnlyContextImageSourceProperty); }
			set { this.SetValue(DocumentWindowInitializer.ReadOnlyContextImageSourceProperty, value); }
		}
	}
}
