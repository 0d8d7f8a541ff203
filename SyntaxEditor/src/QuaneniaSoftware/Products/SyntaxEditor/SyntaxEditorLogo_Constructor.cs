using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

#nullable disable

namespace QuaneniaSoftware.Products.SyntaxEditor
{
	/// <summary>
	/// Represents the logo for QuaneniaSoftware.SyntaxEditor.
	/// </summary>
	[DesignTimeVisible(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public partial class SyntaxEditorLogo : Canvas
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SyntaxEditorLogo"/> class.
		/// </summary>
		public SyntaxEditorLogo()
		{
			InitializeComponent();
		}
	}
}
