using System;
using QuaneniaSoftware.Text.Undo;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// A text document that changes over time through <see cref="ITextChange"/> objects.
	/// </summary>
	public interface ITextDocument {

		/// <summary>Gets the newest snapshot.</summary>
		ITextSnapshot CurrentSnapshot { get; }

		/// <summary>Gets or sets the file name.</summary>
		string FileName { get; set; }

		/// <summary>Gets or sets whether the document refuses changes that check for read-only.</summary>
		bool IsReadOnly { get; set; }

		/// <summary>Gets or sets whether the document changed since the last save point.</summary>
		bool IsModified { get; set; }

		/// <summary>Gets or sets the number of columns of a tab.</summary>
		int TabSize { get; set; }

		/// <summary>Gets or sets whether tabs typed become spaces.</summary>
		bool AutoConvertTabsToSpaces { get; set; }

		/// <summary>Gets the undo history.</summary>
		IUndoHistory UndoHistory { get; }

		/// <summary>Creates a text change based on the current snapshot.</summary>
		ITextChange CreateTextChange(ITextChangeType type, ITextChangeOptions options);

		/// <summary>Deletes a range.</summary>
		bool DeleteText(ITextChangeType type, TextRange textRange);

		/// <summary>Deletes a range.</summary>
		bool DeleteText(ITextChangeType type, TextRange textRange, ITextChangeOptions options);

		/// <summary>Deletes a span.</summary>
		bool DeleteText(ITextChangeType type, int offset, int length, ITextChangeOptions options);

		/// <summary>Inserts text at an offset.</summary>
		bool InsertText(ITextChangeType type, int offset, string text);

		/// <summary>Inserts text at an offset.</summary>
		bool InsertText(ITextChangeType type, int offset, string text, ITextChangeOptions options);

		/// <summary>Replaces a range with text.</summary>
		bool ReplaceText(ITextChangeType type, TextRange textRange, string text);

		/// <summary>Replaces a range with text.</summary>
		bool ReplaceText(ITextChangeType type, TextRange textRange, string text, ITextChangeOptions options);

		/// <summary>Replaces a span with text.</summary>
		bool ReplaceText(ITextChangeType type, int offset, int length, string text, ITextChangeOptions options);

		/// <summary>Replaces all text.</summary>
		bool SetText(ITextChangeType type, string text);

		/// <summary>Replaces all text and clears the undo history.</summary>
		void SetText(string text);

		/// <summary>Occurs before a change is applied; it may be cancelled.</summary>
		event EventHandler<TextSnapshotChangingEventArgs> TextChanging;

		/// <summary>Occurs after a change is applied.</summary>
		event EventHandler<TextSnapshotChangedEventArgs> TextChanged;
	}
}
