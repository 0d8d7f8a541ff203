using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// Data for the event a text view raises after laying out its text area.
	/// </summary>
	public class TextViewTextAreaLayoutEventArgs : EventArgs {

		private ITextView view;
		private IList<ITextViewLine> addedOrReformattedLines;
		private IList<ITextViewLine> translatedLines;

		/// <summary>Initializes the data.</summary>
		public TextViewTextAreaLayoutEventArgs(ITextView view, IList<ITextViewLine> addedOrReformattedLines, IList<ITextViewLine> translatedLines) {
			this.view = view;
			this.addedOrReformattedLines = addedOrReformattedLines;
			this.translatedLines = translatedLines;
		}

		/// <summary>Gets the view.</summary>
		public ITextView View {
			get { return view; }
		}

		/// <summary>Gets the lines that are new or were formatted again.</summary>
		public IList<ITextViewLine> AddedOrReformattedLines {
			get { return addedOrReformattedLines; }
		}

		/// <summary>Gets the lines that only moved.</summary>
		public IList<ITextViewLine> TranslatedLines {
			get { return translatedLines; }
		}
	}
}
