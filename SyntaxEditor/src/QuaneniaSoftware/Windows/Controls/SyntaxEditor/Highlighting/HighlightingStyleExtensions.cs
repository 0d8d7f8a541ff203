using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting {

	/// <summary>
	/// Looks up highlighting styles.
	/// </summary>
	public static class HighlightingStyleExtensions {

		/// <summary>Returns the style a registry gives a classification tag's type, or <see langword="null"/>.</summary>
		public static IHighlightingStyle GetHighlightingStyle(this IHighlightingStyleRegistry registry, IClassificationTag tag, IClassificationType classificationType) {
			if (registry == null)
				return null;
			if ((classificationType == null) && (tag != null))
				classificationType = tag.ClassificationType;
			return (classificationType != null ? registry[classificationType] : null);
		}
	}
}
