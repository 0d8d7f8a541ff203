using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// A view line of an <see cref="IEditorView"/>.
	/// </summary>
	public interface IEditorViewLine : ITextViewLine {

		/// <summary>Gets whether the line lies past the last line of the document.</summary>
		bool IsVirtualLine { get; }

		/// <summary>Returns the position at a horizontal location of the line.</summary>
		TextPosition LocationToPosition(double x, LocationToPositionAlgorithm algorithm);

		/// <summary>Returns the position at a horizontal location of the line, optionally in virtual space.</summary>
		TextPosition LocationToPosition(double x, LocationToPositionAlgorithm algorithm, bool allowVirtualSpace);

		/// <summary>Gets the view line that follows, or <see langword="null"/>.</summary>
		IEditorViewLine NextLine { get; }

		/// <summary>Gets the view line that precedes, or <see langword="null"/>.</summary>
		IEditorViewLine PreviousLine { get; }

		/// <summary>Gets the view the line belongs to.</summary>
		IEditorView View { get; }
	}
}
