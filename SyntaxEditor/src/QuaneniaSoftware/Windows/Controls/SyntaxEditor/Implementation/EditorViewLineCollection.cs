/*
 * Wraps a caller-supplied list of view lines, top first, together with a count of fully visible
 * lines. It exposes them both as the editor collection and as the general text view line
 * collection. The list reference is stored as given, so later changes the caller makes to that
 * list show through.
 */
using System.Collections;
using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// The visible lines of an editor view, top first.
	/// </summary>
	internal class EditorViewLineCollection : IEditorViewLineCollection, ITextViewLineCollection {

		private List<IEditorViewLine> lines;
		/// <summary>
		/// How many lines are fully visible. ScrollToCaret checks only the first this many entries
		/// when deciding whether the caret line needs scrolling.
		/// </summary>
		private int fullyVisibleCount;

		/// <summary>Initializes the collection.</summary>
		public EditorViewLineCollection(List<IEditorViewLine> lines, int fullyVisibleCount) {
			this.lines = lines;
			this.fullyVisibleCount = fullyVisibleCount;
		}

		public int Count {
			get { return lines.Count; }
		}

		public int FullyVisibleCount {
			get { return fullyVisibleCount; }
		}

		public IEditorViewLine this[int index] {
			get { return lines[index]; }
		}

		ITextViewLine ITextViewLineCollection.this[int index] {
			get { return lines[index]; }
		}

		public IEnumerator<IEditorViewLine> GetEnumerator() {
			return lines.GetEnumerator();
		}

		/// <summary>
		/// Lazily yields each line as an ITextViewLine for the general interface.
		/// </summary>
		IEnumerator<ITextViewLine> IEnumerable<ITextViewLine>.GetEnumerator() {
			foreach (IEditorViewLine line in lines)
				yield return line;
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return lines.GetEnumerator();
		}
	}
}
