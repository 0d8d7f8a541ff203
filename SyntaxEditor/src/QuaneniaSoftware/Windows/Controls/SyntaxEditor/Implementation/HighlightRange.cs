using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// A run of text drawn with a highlighting style.
	/// </summary>
	internal class HighlightRange : SpacerAdornmentBase {

		/// <summary>Initializes the run.</summary>
		public HighlightRange(TextRange textRange, IHighlightingStyle style) {
			this.TextRange = textRange;
			this.ApplyHighlight(style, false);
		}

		/// <summary>Returns whether a following run continues this one with the same style.</summary>
		public override bool CanCombineWith(SpacerAdornmentBase other) {
			return (other is HighlightRange) && (other.TextRange.StartOffset == this.TextRange.EndOffset) && object.Equals(other.GetHighlightingStyle(), this.GetHighlightingStyle());
		}

		public override string ToString() {
			return this.TextRange.ToString();
		}
	}
}
