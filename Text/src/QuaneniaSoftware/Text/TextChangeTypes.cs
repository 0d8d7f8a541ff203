/*
 * Holds the built-in kinds of text change as shared, read-only TextChangeType instances, each
 * pairing a key with a readable description and a merge flag.
 */
namespace QuaneniaSoftware.Text {

	/// <summary>
	/// The built-in kinds of text change.
	/// </summary>
	public static class TextChangeTypes {
		/// <summary>
		/// Each key matches its field name, and TextChangeType.ToString returns that key, so
		/// AutoComplete prints as "AutoComplete".
		/// </summary>
		public static readonly ITextChangeType AutoComplete = new TextChangeType("AutoComplete", "Auto-complete");
		public static readonly ITextChangeType AutoFormat = new TextChangeType("AutoFormat", "Auto-format");
		/// <summary>
		/// Only Backspace, Delete and Typing pass true for canMerge; every other field here uses
		/// the two-argument constructor, which passes false.
		/// </summary>
		public static readonly ITextChangeType Backspace = new TextChangeType("Backspace", "Backspace", true);
		public static readonly ITextChangeType ChangeCase = new TextChangeType("ChangeCase", "Change case");
		public static readonly ITextChangeType CommentLines = new TextChangeType("CommentLines", "Comment lines");
		public static readonly ITextChangeType ConvertSpacesToTabs = new TextChangeType("ConvertSpacesToTabs", "Convert spaces to tabs");
		/// <summary>
		/// Custom is also non-mergeable, like every field without the third argument.
		/// </summary>
		public static readonly ITextChangeType Custom = new TextChangeType("Custom", "Custom");
		public static readonly ITextChangeType Cut = new TextChangeType("Cut", "Cut");
		public static readonly ITextChangeType Delete = new TextChangeType("Delete", "Delete", true);
		public static readonly ITextChangeType DragAndDrop = new TextChangeType("DragAndDrop", "Drag and drop");
		public static readonly ITextChangeType Indent = new TextChangeType("Indent", "Indent");
		public static readonly ITextChangeType OpenLine = new TextChangeType("OpenLine", "Open line");
		public static readonly ITextChangeType Outdent = new TextChangeType("Outdent", "Outdent");
		public static readonly ITextChangeType Paste = new TextChangeType("Paste", "Paste");
		/// <summary>
		/// Redo and Undo keep the default of false, so a Redo or Undo change reports CanMerge as
		/// false.
		/// </summary>
		public static readonly ITextChangeType Redo = new TextChangeType("Redo", "Redo");
		public static readonly ITextChangeType ReplaceAll = new TextChangeType("ReplaceAll", "Replace all");
		public static readonly ITextChangeType SetText = new TextChangeType("SetText", "Set text");
		public static readonly ITextChangeType TextReplacement = new TextChangeType("TextReplacement", "Text replacement");
		public static readonly ITextChangeType Typing = new TextChangeType("Typing", "Typing", true);
		public static readonly ITextChangeType Undo = new TextChangeType("Undo", "Undo");
	}
}
