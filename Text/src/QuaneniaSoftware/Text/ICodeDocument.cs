using System;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// A text document that has a syntax language, properties and parse data.
	/// </summary>
	public interface ICodeDocument : ITextDocument {

		/// <summary>Gets or sets the syntax language.</summary>
		ISyntaxLanguage Language { get; set; }

		/// <summary>Gets the properties attached to the document.</summary>
		PropertyDictionary Properties { get; }

		/// <summary>Gets or sets the newest parse data.</summary>
		IParseData ParseData { get; set; }

		/// <summary>Occurs after <see cref="Language"/> changes.</summary>
		event EventHandler LanguageChanged;

		/// <summary>Occurs after <see cref="ParseData"/> changes.</summary>
		event EventHandler ParseDataChanged;
	}
}
