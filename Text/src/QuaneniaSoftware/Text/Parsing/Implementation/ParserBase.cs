using System;

namespace QuaneniaSoftware.Text.Parsing.Implementation {

	/// <summary>
	/// A base class for parsers.
	/// </summary>
	public abstract class ParserBase : IParser {

		private string key;

		/// <summary>Initializes a parser keyed by its type name.</summary>
		protected ParserBase() {
			this.key = this.GetType().Name;
		}

		/// <summary>Initializes a parser with a key.</summary>
		protected ParserBase(string key) {
			if (key == null)
				throw new ArgumentNullException("key");
			this.key = key;
		}

		/// <summary>Gets the key.</summary>
		public string Key {
			get { return key; }
		}

		/// <summary>Parses the request's text.</summary>
		public abstract IParseData Parse(IParseRequest request);
	}
}
