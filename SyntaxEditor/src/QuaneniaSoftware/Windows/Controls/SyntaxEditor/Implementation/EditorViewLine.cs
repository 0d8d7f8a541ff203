/*
 * Wraps one layout of a LineLayoutEntry as a view line. That layout is handed to the TextViewLine
 * base, and the entry, the layout index and a visibility are fixed at construction. Location
 * lookups go through the base layout, and the lines above and below are asked of the owning
 * TextView.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// A view line of an editor view: one layout of a formatted document line.
	/// </summary>
	internal class EditorViewLine : TextViewLine, IEditorViewLine {

		private LineLayoutEntry entry;
		/// <summary>
		/// Index into entry.Layouts of the layout passed to the base constructor.
		/// </summary>
		private int layoutIndex;
		private TextViewLineVisibility visibility;

		/// <summary>Initializes the line for a layout of an entry.</summary>
		public EditorViewLine(TextView view, LineLayoutEntry entry, int layoutIndex, TextViewLineVisibility visibility) : base(view, entry.Layouts[layoutIndex]) {
			this.entry = entry;
			this.layoutIndex = layoutIndex;
			this.visibility = visibility;
		}

		internal LineLayoutEntry Entry {
			get { return entry; }
		}

		internal int LayoutIndex {
			get { return layoutIndex; }
		}

		/// <summary>
		/// The cast assumes ViewCore is the TextView given to the constructor; NextLine and
		/// PreviousLine depend on it.
		/// </summary>
		private TextView OwnerView {
			get { return (TextView)this.ViewCore; }
		}

		/// <summary>
		/// Every line of this type maps to document text, so this is always false.
		/// </summary>
		public bool IsVirtualLine {
			get { return false; }
		}

		public TextPosition LocationToPosition(double x, LocationToPositionAlgorithm algorithm) {
			return this.LocationToPosition(x, algorithm, false);
		}

		public TextPosition LocationToPosition(double x, LocationToPositionAlgorithm algorithm, bool allowVirtualSpace) {
			TextPosition position = this.Layout.GetPositionAtLocation(this.View, x, algorithm, allowVirtualSpace);
			// When the layout finds no position at x, an x at or left of 0 falls back to the line
			// start and any other x to the line end. For example, x = -5 gives StartPosition, and
			// an x far past the text gives EndPosition.
			if (position.IsEmpty)
				position = (x <= 0 ? this.StartPosition : this.EndPosition);
			return position;
		}

		/// <summary>
		/// Both neighbours come from the owning view's GetAdjacentViewLine with a step of 1 or -1.
		/// </summary>
		public IEditorViewLine NextLine {
			get { return this.OwnerView.GetAdjacentViewLine(this, 1); }
		}

		public IEditorViewLine PreviousLine {
			get { return this.OwnerView.GetAdjacentViewLine(this, -1); }
		}

		public IEditorView View {
			get { return (IEditorView)this.ViewCore; }
		}

		public override TextViewLineVisibility Visibility {
			get { return visibility; }
		}
	}
}
