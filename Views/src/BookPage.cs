namespace QuaneniaSoftware.Windows.Controls.Views
{
	using System.Windows.Controls;
	using System.Windows.Media;

	/// <summary>
	/// Represents a page of a <see cref="Book"/>.
	/// </summary>
	public class BookPage : ContentControl {

		private bool isFlippedHorizontally;

		/// <summary>
		/// Initializes a new instance of the <see cref="BookPage"/> class.
		/// </summary>
		public BookPage() {
		}

		/// <summary>
		/// Mirrors the page horizontally, or back if it is mirrored.
		/// </summary>
		public void FlipHoriz() {
			this.isFlippedHorizontally = !this.isFlippedHorizontally;
			this.LayoutTransform = (this.isFlippedHorizontally ? new ScaleTransform(-1, 1) : Transform.Identity);
		}
	}
}
