using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// What lies under a point of an editor.
	/// </summary>
	public interface IHitTestResult {

		/// <summary>Gets the view under the point, or <see langword="null"/>.</summary>
		IEditorView View { get; }

		/// <summary>Gets the view line under the point, or <see langword="null"/>.</summary>
		IEditorViewLine ViewLine { get; }

		/// <summary>Gets the text position under the point, or <see cref="TextPosition.Empty"/>.</summary>
		TextPosition Position { get; }

		/// <summary>Gets the offset under the point, or -1.</summary>
		int Offset { get; }
	}
}
