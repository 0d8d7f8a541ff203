using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// Finds positions of an <see cref="IEditorView"/> relative to other positions.
	/// </summary>
	public interface IEditorViewPositionFinder {

		/// <summary>Returns the position a number of characters away, optionally crossing lines or going into virtual space.</summary>
		TextPosition GetPositionForCharacterDelta(TextPosition position, int delta, bool canMoveToOtherLines, bool allowVirtualSpace);

		/// <summary>Returns the position a number of view lines away, at the preferred horizontal location or the same character index.</summary>
		TextPosition GetPositionForLineDelta(TextPosition position, int delta, bool usePreferredHorizontalLocation, bool allowVirtualSpace);

		/// <summary>Returns the end of the view line of a position.</summary>
		TextPosition GetPositionForLineEnd(TextPosition position);
	}
}
