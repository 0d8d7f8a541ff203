using System;
using System.Windows;
using System.Windows.Input;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// A view of a <see cref="SyntaxEditor"/>: a text view with a selection that edit actions work on.
	/// </summary>
	public interface IEditorView : ITextView {

		/// <summary>Makes the view the editor's active view.</summary>
		void Activate();

		/// <summary>Gets the view line that holds the caret.</summary>
		IEditorViewLine CurrentViewLine { get; }

		/// <summary>Deletes the selected text.</summary>
		bool DeleteSelectedText(ITextChangeType type, ITextChangeOptions options);

		/// <summary>Runs an edit action on the view, recording it when a macro is being recorded.</summary>
		void ExecuteEditAction(IEditAction action);

		/// <summary>Returns the offset of the start of the next word after the caret.</summary>
		int FindNextWordStart();

		/// <summary>Returns the offset of the start of the word before the caret.</summary>
		int FindPreviousWordStart();

		/// <summary>Gets or sets the position shown at the top left of the view.</summary>
		TextPosition FirstVisiblePosition { get; set; }

		/// <summary>Gets or sets the horizontal scroll amount, in pixels.</summary>
		double FirstVisibleX { get; set; }

		/// <summary>Moves the keyboard focus to the view.</summary>
		bool Focus();

		/// <summary>Returns the adornment layer of a definition.</summary>
		IAdornmentLayer GetAdornmentLayer(AdornmentLayerDefinition definition);

		/// <summary>Returns the zero-based display column of a position.</summary>
		int GetCharacterColumn(TextPosition position);

		/// <summary>Returns the zero-based display column of an offset.</summary>
		int GetCharacterColumn(int offset);

		/// <summary>Returns the range of the word at the caret.</summary>
		TextRange GetCurrentWordTextRange();

		/// <summary>Returns the view line that holds a position.</summary>
		IEditorViewLine GetViewLine(TextPosition position);

		/// <summary>Returns the view line that holds an offset.</summary>
		IEditorViewLine GetViewLine(int offset);

		/// <summary>Returns the view line a number of view lines away from another one.</summary>
		IEditorViewLine GetViewLine(IEditorViewLine viewLine, int delta);

		/// <summary>Returns the whitespace that fills the virtual space up to a position.</summary>
		string GetVirtualCharacterFillString(TextPosition position, bool useTabs);

		/// <summary>Returns whether a position lies in virtual space past its line end.</summary>
		bool IsVirtualCharacter(TextPosition position, bool includeLineEnd);

		/// <summary>Returns whether a line index lies past the last line of the document.</summary>
		bool IsVirtualLine(int line);

		/// <summary>Gets the object that finds positions relative to other positions.</summary>
		IEditorViewPositionFinder PositionFinder { get; }

		/// <summary>Replaces the selected text.</summary>
		bool ReplaceSelectedText(ITextChangeType type, string text, ITextChangeOptions options);

		/// <summary>Gets the object that scrolls the view.</summary>
		IEditorViewScroller Scroller { get; }

		/// <summary>Sets whether a selection change scrolls the caret into view.</summary>
		bool ScrollToCaretOnSelectionChange { get; set; }

		/// <summary>Gets the object that searches the view's document.</summary>
		IEditorViewSearcher Searcher { get; }

		/// <summary>Gets the selected text.</summary>
		string SelectedText { get; }

		/// <summary>Gets the selection.</summary>
		IEditorViewSelection Selection { get; }

		/// <summary>Returns a reader of the current snapshot placed at the caret.</summary>
		ITextSnapshotReader GetReader();

		/// <summary>Gets the view's IntelliPrompt requests.</summary>
		QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IEditorViewIntelliPrompt IntelliPrompt { get; }

		/// <summary>Starts a mouse selection from a button press.</summary>
		void StartMouseSelection(MouseButtonEventArgs e);

		/// <summary>Gets the view lines that are visible.</summary>
		new IEditorViewLineCollection VisibleViewLines { get; }
	}
}
