using System;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	/// <summary>
	/// Converts spaces into tabs.
	/// </summary>
	public class ConvertSpacesToTabsAction : EditActionBase {

		private static void ConvertSpacesToTabs(ITextBufferReader reader, TextRange range, ITextChange change, int tabSize, bool isConsideringTabStop) {
			// Adjust end offset
			range.Normalize();
			int rangeEndOffset = range.EndOffset;

			// Position the reader at the start of the range
			reader.Offset = range.StartOffset;

			// Go through char by char and compress spaces to tabs
			char currentChar;
			bool canConvertSpacesToTabs = false;
			int spaceCount = 0;
			int visualColumn = 0;
			while (reader.Offset < rangeEndOffset) {
				currentChar = reader.Read();
				if (currentChar == '\n') {				// New line
					canConvertSpacesToTabs = false;
					spaceCount = 0;
					visualColumn = 0;
					continue;
				}

				if ((currentChar == ' ') && ((!canConvertSpacesToTabs) || (!isConsideringTabStop))) {		// Space
					spaceCount++;
				}
				else {
					if (spaceCount > 0) {
						if (currentChar == '\t')
							change.DeleteText(reader.Offset - spaceCount - 1, spaceCount);	// Remove the spaces before the tab
						spaceCount = 0;
					}

					if (currentChar == '\t') {			// Tab
						visualColumn = tabSize - 1;
					}
					else {								// Not a space or tab
						canConvertSpacesToTabs = true;
					}
				}

				// Check for a tab stop
				if (++visualColumn == tabSize) {
					if ((spaceCount > 0) && (spaceCount == visualColumn))
						change.ReplaceText(reader.Offset - spaceCount, spaceCount, "\t");	// Change the spaces to a tab

					spaceCount = 0;
					visualColumn = 0;
				}
			}
		}
		
		internal static bool ConvertRangesToTabs(ITextSnapshot snapshot, TextRange[] ranges, ITextChangeOptions options, int tabSize, bool isConsideringTabStop) {
			options.OffsetDelta = TextChangeOffsetDelta.SequentialOnly;
			
			ITextChange textChange = snapshot.CreateTextChange(TextChangeTypes.ConvertSpacesToTabs, options);
			ITextBufferReader reader = snapshot.GetReader(0).BufferReader;
			foreach (TextRange r in ranges) {
				ConvertSpacesToTabs(reader, r, textChange, tabSize, isConsideringTabStop);
			}

			return textChange.Apply();
		}
		
		/// <summary>
		/// Executes the action on the specified object.
		/// </summary>
		/// <param name="view">The view.</param>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			const bool isConsideringTabStop = false;
			
			// Is there a selection?
			if (view.Selection.Length > 0) {		// Active selection
				try {
					view.SyntaxEditor.BeginUpdate();

					IEditorViewSelectionState originalSelectionState = view.Selection.CaptureState();

					if (ConvertRangesToTabs(view.CurrentSnapshot, view.Selection.GetTextRanges(), new EditorViewTextChangeOptions(view) { CheckReadOnly = true }, view.SyntaxEditor.Document.TabSize, isConsideringTabStop))
						originalSelectionState.Restore();
				}
				finally {
					view.SyntaxEditor.EndUpdate();
				}

			} else {								// No active selection
				int lineIndex = view.CurrentSnapshot.Lines.IndexOf(view.Selection.EndOffset);
				ITextSnapshotLine line = view.CurrentSnapshot.Lines[lineIndex];

				if (line.Length > 0) {
					ConvertRangesToTabs(view.CurrentSnapshot, new TextRange[] { line.TextRange }, new EditorViewTextChangeOptions(view) { CheckReadOnly = true, RetainSelection = true }, view.SyntaxEditor.Document.TabSize, isConsideringTabStop);
				}
			}
		}
	}
}
