using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Lays out one printed page of an editor's document, with the printer margins around the text.
	/// </summary>
	internal class PrinterView : TextView, IPrinterView, ITextView {

		private int pageNumber;
		private PrinterViewLineCollection printerLines = new PrinterViewLineCollection(new List<ITextViewLine>(), 0);
		private IPrinterViewMargin[] margins = new IPrinterViewMargin[0];

		/// <summary>Initializes the view of a page, with the margins a factory makes.</summary>
		public PrinterView(SyntaxEditor syntaxEditor, int pageNumber, IPrinterViewMarginFactory marginFactory) : base(syntaxEditor) {
			this.pageNumber = pageNumber;
			if (marginFactory != null)
				this.CreateMargins(marginFactory);
		}

		/// <summary>Creates the page's margins through a factory and places them around the text in their order.</summary>
		private void CreateMargins(IPrinterViewMarginFactory marginFactory) {
			IPrinterViewMarginCollection created = marginFactory.CreateMargins(this);
			if (created == null)
				return;
			IPrinterViewMargin[] sorted = new IPrinterViewMargin[created.Count];
			created.CopyTo(sorted, 0);
			margins = OrderableHelper.Sort(sorted);
			PrintSettings settings = this.SyntaxEditor.PrintSettings;
			List<FrameworkElement>[] placed = new List<FrameworkElement>[] { new List<FrameworkElement>(), new List<FrameworkElement>(), new List<FrameworkElement>(), new List<FrameworkElement>() };
			foreach (IPrinterViewMargin margin in margins) {
				if ((margin is QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.PrinterLineNumberMargin) && (settings != null) && !settings.AreLineNumbersVisible)
					continue;
				if ((margin is QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.PrinterPageNumberMargin) && (settings != null) && !settings.ArePageNumbersVisible)
					continue;
				switch (margin.Placement) {
					case PrinterViewMarginPlacement.Left:
						placed[0].Add(margin.VisualElement);
						break;
					case PrinterViewMarginPlacement.Top:
						placed[1].Add(margin.VisualElement);
						break;
					case PrinterViewMarginPlacement.Right:
						placed[2].Insert(0, margin.VisualElement);
						break;
					default:
						placed[3].Insert(0, margin.VisualElement);
						break;
				}
			}
			this.SetMargins(placed);
		}

		/// <summary>Gets the page's margins, in their order.</summary>
		public IEnumerable<IPrinterViewMargin> Margins {
			get { return margins; }
		}

		public int PageNumber {
			get { return pageNumber; }
		}

		ITextViewLineCollection ITextView.VisibleViewLines {
			get { return printerLines; }
		}

		/// <summary>Gets the offset after the last line that fits the page wholly, or the snapshot length when the text ends on the page.</summary>
		public int GetNextPageOffset() {
			int fullyVisible = this.VisibleLines.FullyVisibleCount;
			if (fullyVisible <= 0)
				return (this.VisibleLines.Count > 0 ? this.VisibleLines[0].EndOffsetIncludingLineTerminator : this.CurrentSnapshot.Length);
			IEditorViewLine last = this.VisibleLines[fullyVisible - 1];
			return (last.IsLastLine ? this.CurrentSnapshot.Length : last.EndOffsetIncludingLineTerminator);
		}

		/// <summary>Lays the page out for a size, starting at an offset.</summary>
		public void LayoutPage(Size pageSize, int startOffset) {
			this.FirstVisiblePosition = this.CurrentSnapshot.OffsetToPosition(startOffset);
			// Twice: the margins size themselves to the lines of the first layout
			for (int pass = 0; pass < 2; pass++) {
				this.InvalidateMeasure();
				this.Measure(pageSize);
				this.Arrange(new Rect(pageSize));
				this.InvalidateRendering();
			}
			this.UpdateLayout();
		}

		protected override void OnLayoutCompleted() {
			List<ITextViewLine> lines = new List<ITextViewLine>();
			foreach (IEditorViewLine line in this.VisibleLines) {
				EditorViewLine editorLine = line as EditorViewLine;
				if (editorLine != null)
					lines.Add(new PrinterViewLine(this, editorLine.Entry.Layouts[editorLine.LayoutIndex]));
			}
			printerLines = new PrinterViewLineCollection(lines, this.VisibleLines.FullyVisibleCount);
		}

		/// <summary>
		/// The lines of a printed page.
		/// </summary>
		private class PrinterViewLineCollection : ITextViewLineCollection {

			private List<ITextViewLine> lines;
			private int fullyVisibleCount;

			public PrinterViewLineCollection(List<ITextViewLine> lines, int fullyVisibleCount) {
				this.lines = lines;
				this.fullyVisibleCount = fullyVisibleCount;
			}

			public int Count {
				get { return lines.Count; }
			}

			public int FullyVisibleCount {
				get { return fullyVisibleCount; }
			}

			public ITextViewLine this[int index] {
				get { return lines[index]; }
			}

			public IEnumerator<ITextViewLine> GetEnumerator() {
				return lines.GetEnumerator();
			}

			IEnumerator IEnumerable.GetEnumerator() {
				return lines.GetEnumerator();
			}
		}
	}
}
