using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The visible lines of a text view, top first.
	/// </summary>
	public interface ITextViewLineCollection : IEnumerable<ITextViewLine> {

		/// <summary>Gets the number of lines.</summary>
		int Count { get; }

		/// <summary>Gets the number of lines that are fully visible.</summary>
		int FullyVisibleCount { get; }

		/// <summary>Gets a line.</summary>
		ITextViewLine this[int index] { get; }
	}
}
