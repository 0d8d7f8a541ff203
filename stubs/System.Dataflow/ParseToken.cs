// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

namespace System.Dataflow {

	/// <summary>
	/// Represents a token read from a text stream.
	/// </summary>
	public class ParseToken : ISourceLocation {

		private int tag;
		private string text;
		private bool isPartialPrefixError;
		private SourceSpan span;

		internal ParseToken(int tag, string text, bool isPartialPrefixError, SourceSpan span) {
			this.tag = tag;
			this.text = text;
			this.isPartialPrefixError = isPartialPrefixError;
			this.span = span;
		}

		/// <summary>
		/// Gets whether the token marks the end of the text where more text was expected.
		/// </summary>
		public bool IsPartialPrefixError {
			get { return this.isPartialPrefixError; }
		}

		/// <summary>
		/// Gets the span of the token.
		/// </summary>
		public SourceSpan Span {
			get { return this.span; }
		}

		/// <summary>
		/// Gets the index of the token in the parser's token table, or <c>-1</c> for text no token matches and for the end of the text.
		/// </summary>
		public int Tag {
			get { return this.tag; }
		}

		/// <summary>
		/// Gets the text of the token.
		/// </summary>
		public string Text {
			get { return this.text; }
		}

	}

}
