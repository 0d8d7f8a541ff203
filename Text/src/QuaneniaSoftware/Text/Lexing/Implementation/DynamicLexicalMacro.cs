using System;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Lexing.Implementation {

	/// <summary>
	/// A named regular expression that regex patterns can use as <c>{Key}</c>.
	/// </summary>
	public class DynamicLexicalMacro : IKeyedObject {

		private string key;
		private string pattern;

		/// <summary>Initializes a macro.</summary>
		public DynamicLexicalMacro(string key, string pattern) {
			if (key == null)
				throw new ArgumentNullException("key");
			if (pattern == null)
				throw new ArgumentNullException("pattern");
			this.key = key;
			this.pattern = pattern;
		}

		/// <summary>Gets the name.</summary>
		public string Key {
			get { return key; }
		}

		/// <summary>Gets the regular expression.</summary>
		public string Pattern {
			get { return pattern; }
		}

		public override string ToString() {
			return key + " = " + pattern;
		}
	}
}
