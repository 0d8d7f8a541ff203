using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// Gives the image shown next to an IntelliPrompt item.
	/// </summary>
	public interface IImageSourceProvider {

		/// <summary>Returns the image.</summary>
		ImageSource GetImageSource();
	}
}
