using System;

namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// An <see cref="ILineCommenter"/> for languages whose comments run from a delimiter to the end of the line.
	/// </summary>
	public class LineBasedLineCommenter : ILineCommenter {

		private string startDelimiter;

		/// <summary>Initializes a commenter that puts a delimiter at the start of each line.</summary>
		public LineBasedLineCommenter(string startDelimiter) {
			if (string.IsNullOrEmpty(startDelimiter))
				throw new ArgumentNullException("startDelimiter");
			this.startDelimiter = startDelimiter;
		}

		/// <summary>
		/// Comments the lines the range touches, in one text change: the delimiter goes at the smallest indentation
		/// of the non-blank lines; a range that ends at a line's start leaves that line alone.
		/// </summary>
		public bool Comment(TextSnapshotRange snapshotRange, ITextChangeOptions options) {
			ITextSnapshot snapshot = snapshotRange.Snapshot;
			if (snapshot == null)
				throw new ArgumentNullException("snapshotRange");

			int firstLine = snapshot.Lines.IndexOf(snapshotRange.FirstOffset);
			int lastLine = snapshot.Lines.IndexOf(snapshotRange.LastOffset);
			if ((lastLine > firstLine) && (snapshot.Lines[lastLine].StartOffset == snapshotRange.LastOffset))
				lastLine--;

			int column = int.MaxValue;
			for (int index = firstLine; index <= lastLine; index++) {
				ITextSnapshotLine line = snapshot.Lines[index];
				if (line.FirstNonWhitespaceOffset < line.EndOffset)
					column = Math.Min(column, line.FirstNonWhitespaceOffset - line.StartOffset);
			}
			if (column == int.MaxValue)
				return false;

			ITextChange change = snapshot.CreateTextChange(TextChangeTypes.CommentLines, options);
			for (int index = firstLine; index <= lastLine; index++) {
				ITextSnapshotLine line = snapshot.Lines[index];
				if (line.FirstNonWhitespaceOffset < line.EndOffset)
					change.InsertText(line.StartOffset + column, startDelimiter);
			}
			return change.Apply();
		}

	}

}
