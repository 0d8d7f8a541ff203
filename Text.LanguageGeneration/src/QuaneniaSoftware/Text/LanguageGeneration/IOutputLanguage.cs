using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.LanguageSerialization;
using System.CodeDom.Compiler;
using System.Windows.Media;

namespace QuaneniaSoftware.Text.LanguageGeneration {
	/// <summary>
	/// Represents a programming language supported for output.
	/// </summary>
	public interface IOutputLanguage {

		/// <summary>
		/// Gets the <b>CodeDomProvider</b> for the language.
		/// </summary>
		/// <value>The <b>CodeDomProvider</b> for the language.</value>
		CodeDomProvider CodeDomProvider { get; }

		/// <summary>
		/// Gets the language description.
		/// </summary>
		/// <value>The language description.</value>
		string Description { get; }

		/// <summary>
		/// Gets the file extension for the language.
		/// </summary>
		/// <value>The file extension for the language.</value>
		string FileExtension { get; }

		/// <summary>
		/// Gets or sets the small bitmap image.
		/// </summary>
		/// <value>A small <see cref="ImageSource"/> object to be used in a user interface metaphor (normally 16x16).</value>
		ImageSource ImageSourceSmall { get; set; }

		/// <summary>
		/// Gets the unique language key.
		/// </summary>
		/// <value>The unique language key.</value>
		string Key { get; }

		/// <summary>
		/// Gets the associated synax language.
		/// </summary>
		/// <value>An <see cref="ISyntaxLanguage"/>.</value>
		ISyntaxLanguage SyntaxLanguage { get; }

	}

}
