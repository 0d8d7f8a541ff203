using System.Collections.Generic;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// A set of operations on a snapshot that, once applied, makes the document's next snapshot.
	/// </summary>
	public interface ITextChange {

		/// <summary>Gets the kind of change.</summary>
		ITextChangeType Type { get; }

		/// <summary>Gets the options.</summary>
		ITextChangeOptions Options { get; }

		/// <summary>Gets the document.</summary>
		ITextDocument Document { get; }

		/// <summary>Gets the snapshot the change is based on.</summary>
		ITextSnapshot Snapshot { get; }

		/// <summary>Gets the snapshot the change made, once applied.</summary>
		ITextSnapshot NewSnapshot { get; }

		/// <summary>Gets the operations, in the order they run.</summary>
		IList<ITextChangeOperation> Operations { get; }

		/// <summary>Adds a deletion.</summary>
		bool DeleteText(TextRange textRange);

		/// <summary>Adds a deletion.</summary>
		bool DeleteText(int offset, int length);

		/// <summary>Adds an insertion.</summary>
		bool InsertText(int offset, string text);

		/// <summary>Adds a replacement.</summary>
		bool ReplaceText(TextRange textRange, string text);

		/// <summary>Adds a replacement.</summary>
		bool ReplaceText(int offset, int length, string text);

		/// <summary>Applies the change to the document; returns false if it was refused or made no difference.</summary>
		bool Apply();
	}
}
