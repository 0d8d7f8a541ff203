using System;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// The default <see cref="ICodeDocument"/>: a text document with a syntax language, properties and parse data.
	/// </summary>
	public class CodeDocument : TextDocument, ICodeDocument {

		private ISyntaxLanguage language;
		private PropertyDictionary properties = new PropertyDictionary();
		private IParseData parseData;

		/// <summary>Initializes an empty document with no language.</summary>
		public CodeDocument() {}

		public ISyntaxLanguage Language {
			get { return language; }
			set {
				if (language == value)
					return;
				language = value;
				// Taggers and parse data belong to the old language
				properties.Clear();
				this.ParseData = null;
				this.OnLanguageChanged(EventArgs.Empty);
			}
		}

		public PropertyDictionary Properties {
			get { return properties; }
		}

		public IParseData ParseData {
			get { return parseData; }
			set {
				if (parseData == value)
					return;
				parseData = value;
				this.OnParseDataChanged(EventArgs.Empty);
			}
		}

		public event EventHandler LanguageChanged;

		public event EventHandler ParseDataChanged;

		/// <summary>
		/// Runs the language's parser over the current snapshot, stores the result in <see cref="ParseData"/> and returns it;
		/// returns <see langword="null"/> when the language has no parser.
		/// </summary>
		public IParseData Parse() {
			IParser parser = language.GetParser();
			if (parser == null)
				return null;
			IParseData result = parser.Parse(new QuaneniaSoftware.Text.Parsing.Implementation.ParseRequest(this.FileName, this.CurrentSnapshot, parser));
			this.ParseData = result;
			return result;
		}

		/// <summary>Raises <see cref="LanguageChanged"/>.</summary>
		protected virtual void OnLanguageChanged(EventArgs e) {
			EventHandler handler = this.LanguageChanged;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="ParseDataChanged"/>.</summary>
		protected virtual void OnParseDataChanged(EventArgs e) {
			EventHandler handler = this.ParseDataChanged;
			if (handler != null)
				handler(this, e);
		}
	}
}
