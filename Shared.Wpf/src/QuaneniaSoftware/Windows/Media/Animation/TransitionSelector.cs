using System.Windows;
using System.Windows.Media.Animation;

namespace QuaneniaSoftware.Windows.Media.Animation {

	/// <summary>
	/// Provides a way to choose the animation that runs when the content of an element changes.
	/// </summary>
	/// <remarks>
	/// The base class chooses no animation, so the content changes at once; derived classes override <see cref="SelectTransition"/>.
	/// </remarks>
	public class TransitionSelector {

		/// <summary>
		/// Initializes a new instance of the <see cref="TransitionSelector"/> class.
		/// </summary>
		public TransitionSelector() {}

		/// <summary>
		/// Returns the animation to run when the content of an element changes.
		/// </summary>
		/// <param name="container">The element whose content changes.</param>
		/// <param name="oldContent">The old content.</param>
		/// <param name="newContent">The new content.</param>
		/// <returns>The <see cref="Storyboard"/> to run, or <c>null</c> for no animation.</returns>
		public virtual Storyboard SelectTransition(DependencyObject container, object oldContent, object newContent) {
			return null;
		}

	}

}
