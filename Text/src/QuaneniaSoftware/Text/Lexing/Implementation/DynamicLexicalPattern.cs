using System;

namespace QuaneniaSoftware.Text.Lexing.Implementation {

	/// <summary>
	/// One pattern of a <see cref="DynamicLexicalPatternGroup"/>.
	/// </summary>
	public class DynamicLexicalPattern {

		private string pattern;

		/// <summary>Initializes a pattern.</summary>
		public DynamicLexicalPattern(string pattern) {
			if (pattern == null)
				throw new ArgumentNullException("pattern");
			this.pattern = pattern;
		}

		/// <summary>Gets the pattern text.</summary>
		public string Pattern {
			get { return pattern; }
		}

		public override string ToString() {
			return pattern;
		}
	}
}
