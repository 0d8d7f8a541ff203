/*
 * Runs find, replace and replace-all on an editor view's current snapshot, starting from the
 * view's selection and selecting each match found. When searching within the selection, it
 * remembers the first range searched together with the options that shaped it. Later calls keep
 * using that range even after a match has replaced the selection. ReplaceNext replaces only when
 * the current selection is itself a match and then runs FindNext; ReplaceAll builds one text
 * change over every match.
 */
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Searching;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Finds and replaces text in an editor view's document, starting at its selection.
	/// </summary>
	internal class EditorViewSearcher : IEditorViewSearcher {

		private IEditorView view;
		/// <summary>
		/// The range used by the last search-in-selection call, tracked across edits. Deleted means
		/// there is none yet.
		/// </summary>
		private TextSnapshotRange selectionRange = TextSnapshotRange.Deleted;
		/// <summary>
		/// Tuple of the match-deciding options that belong with selectionRange. It is null after a
		/// search over the whole document.
		/// </summary>
		private object selectionRangeOptions;

		/// <summary>Initializes the searcher of a view.</summary>
		public EditorViewSearcher(IEditorView view) {
			this.view = view;
		}

		private TextRange GetSearchRange(IEditorSearchOptions options) {
			ITextSnapshot snapshot = view.CurrentSnapshot;
			if (!options.SearchInSelection) {
				selectionRangeOptions = null;
				return snapshot.SnapshotRange.TextRange;
			}
			// The selection when the search began stays the range while the options that decide the matches stay the same (the selection is a match after that)
			object rangeOptions = Tuple.Create(options.FindText, options.MatchCase, options.MatchWholeWord, options.PatternProvider);
			TextSnapshotRange range = TextSnapshotRange.Deleted;
			// The remembered range is reused only for equal options and the same document. It is
			// translated with both edges expanding, so text replaced at its edges stays inside it.
			if (rangeOptions.Equals(selectionRangeOptions) && !selectionRange.IsDeleted && (selectionRange.Snapshot.Document == snapshot.Document))
				range = selectionRange.TranslateTo(snapshot, TextRangeTrackingModes.ExpandBothEdges);
			if (range.IsDeleted) {
				// An empty selection means the whole snapshot becomes the search range.
				range = (view.Selection.IsZeroLength ? snapshot.SnapshotRange : new TextSnapshotRange(snapshot, view.Selection.FirstOffset, view.Selection.LastOffset));
				selectionRangeOptions = rangeOptions;
			}
			selectionRange = range;
			return range.TextRange;
		}

		public ISearchResultSet FindNext(IEditorSearchOptions options) {
			if (options == null)
				throw new ArgumentNullException("options");
			// Searching up starts from the selection start and searching down from its end, so the
			// search moves away from the current selection.
			int startOffset = (options.SearchUp ? view.Selection.FirstOffset : view.Selection.LastOffset);
			ISearchResultSet resultSet = view.CurrentSnapshot.FindNext(options, startOffset, true, this.GetSearchRange(options));
			if ((resultSet != null) && (resultSet.Results.Count > 0)) {
				TextRange range = resultSet.Results[0].TextRange;
				// An upward match is selected from its end to its start, which leaves the caret at
				// the match start where the next upward search begins.
				view.Selection.SelectRange(options.SearchUp ? new TextRange(range.EndOffset, range.StartOffset) : range);
			}
			return resultSet;
		}

		public ISearchResultSet ReplaceNext(IEditorSearchOptions options) {
			if (options == null)
				throw new ArgumentNullException("options");
			// Replace the selection when it is a match, then go on to the next one
			if (!view.Selection.IsZeroLength) {
				TextRange selected = new TextRange(view.Selection.FirstOffset, view.Selection.LastOffset);
				// Only the selection is searched, starting from the end it would be reached from.
				// A replacement happens only if the match covers the selection exactly.
				ISearchResultSet current = view.CurrentSnapshot.FindNext(options, (options.SearchUp ? selected.EndOffset : selected.StartOffset), false, selected);
				if ((current != null) && (current.Results.Count > 0) && (current.Results[0].TextRange == selected)) {
					EditorViewTextChangeOptions changeOptions = new EditorViewTextChangeOptions(view);
					changeOptions.CheckReadOnly = true;
					// The result's own ReplaceText is used first, then the options' ReplaceText,
					// then an empty string; a null replacement therefore deletes the match.
					view.ReplaceSelectedText(TextChangeTypes.TextReplacement, current.Results[0].ReplaceText ?? options.ReplaceText ?? String.Empty, changeOptions);
				}
			}
			// FindNext runs whether or not a replacement was made, and it moves on from the
			// selection as it stands after the edit.
			return this.FindNext(options);
		}

		public ISearchResultSet ReplaceAll(IEditorSearchOptions options) {
			if (options == null)
				throw new ArgumentNullException("options");
			ISearchResultSet resultSet = view.CurrentSnapshot.FindAll(options, this.GetSearchRange(options));
			if ((resultSet == null) || (resultSet.Results.Count == 0))
				return resultSet;
			EditorViewTextChangeOptions changeOptions = new EditorViewTextChangeOptions(view);
			changeOptions.CheckReadOnly = true;
			changeOptions.OffsetDelta = TextChangeOffsetDelta.SequentialOnly;
			ITextChange change = view.CurrentSnapshot.CreateTextChange(TextChangeTypes.ReplaceAll, changeOptions);
			// Replacements go from the last match to the first, so each earlier match's offsets
			// still point at its text when it is reached.
			for (int index = resultSet.Results.Count - 1; index >= 0; index--) {
				ISearchResult result = resultSet.Results[index];
				change.ReplaceText(result.TextRange, result.ReplaceText ?? options.ReplaceText ?? String.Empty);
			}
			// All replacements are applied together as a single change of type ReplaceAll.
			change.Apply();
			return resultSet;
		}
	}
}
