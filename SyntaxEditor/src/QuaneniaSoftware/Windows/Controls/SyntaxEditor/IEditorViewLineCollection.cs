using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The visible lines of an editor view, top first.
	/// </summary>
	public interface IEditorViewLineCollection : IEnumerable<IEditorViewLine> {

		/// <summary>Gets the number of lines.</summary>
		int Count { get; }

		/// <summary>Gets the number of lines that are fully visible.</summary>
		int FullyVisibleCount { get; }

		/// <summary>Gets a line.</summary>
		IEditorViewLine this[int index] { get; }
	}
}
