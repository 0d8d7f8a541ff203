using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Splits an editor's document into printed pages, each laid out by a <see cref="PrinterView"/> with its printer margins.
	/// </summary>
	internal class EditorDocumentPaginator : DocumentPaginator {

		private SyntaxEditor syntaxEditor;
		private IPrinterViewMarginFactory marginFactory;
		private Size pageSize;
		private List<int> pageStartOffsets;

		/// <summary>Initializes a paginator for an editor, a page size and the factory of the page margins.</summary>
		public EditorDocumentPaginator(SyntaxEditor syntaxEditor, Size pageSize, IPrinterViewMarginFactory marginFactory) {
			if (syntaxEditor == null)
				throw new ArgumentNullException("syntaxEditor");
			this.syntaxEditor = syntaxEditor;
			this.pageSize = pageSize;
			this.marginFactory = marginFactory;
		}

		/// <summary>Lays out every page once to find where each starts.</summary>
		private void ComputePages() {
			if (pageStartOffsets != null)
				return;
			pageStartOffsets = new List<int>();
			int length = syntaxEditor.Document.CurrentSnapshot.Length;
			int offset = 0;
			do {
				pageStartOffsets.Add(offset);
				PrinterView view = new PrinterView(syntaxEditor, pageStartOffsets.Count, marginFactory);
				view.LayoutPage(pageSize, offset);
				int next = view.GetNextPageOffset();
				view.Detaching();
				// Always move on, so that a line taller than the page cannot stop the loop
				offset = Math.Max(next, offset + 1);
			} while (offset < length);
		}

		public override DocumentPage GetPage(int pageNumber) {
			this.ComputePages();
			if ((pageNumber < 0) || (pageNumber >= pageStartOffsets.Count))
				return DocumentPage.Missing;
			PrinterView view = new PrinterView(syntaxEditor, pageNumber + 1, marginFactory);
			view.LayoutPage(pageSize, pageStartOffsets[pageNumber]);
			return new DocumentPage(view, pageSize, new Rect(pageSize), new Rect(pageSize));
		}

		public override bool IsPageCountValid {
			get { return (pageStartOffsets != null); }
		}

		public override int PageCount {
			get {
				this.ComputePages();
				return pageStartOffsets.Count;
			}
		}

		public override Size PageSize {
			get { return pageSize; }
			set {
				pageSize = value;
				pageStartOffsets = null;
			}
		}

		public override IDocumentPaginatorSource Source {
			get { return null; }
		}
	}
}
