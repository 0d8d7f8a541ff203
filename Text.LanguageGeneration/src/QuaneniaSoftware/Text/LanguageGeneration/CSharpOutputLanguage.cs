using System.CodeDom.Compiler;
using System.Windows.Media;
using Microsoft.CSharp;

namespace QuaneniaSoftware.Text.LanguageGeneration {

	/// <summary>
	/// The C# output language: generated code is written as C# files.
	/// </summary>
	public class CSharpOutputLanguage : IOutputLanguage {

		private CodeDomProvider codeDomProvider = new CSharpCodeProvider();
		private ISyntaxLanguage syntaxLanguage;

		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpOutputLanguage"/> class.
		/// </summary>
		public CSharpOutputLanguage() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpOutputLanguage"/> class.
		/// </summary>
		/// <param name="syntaxLanguage">The syntax language that shows generated C# code.</param>
		public CSharpOutputLanguage(ISyntaxLanguage syntaxLanguage) {
			this.syntaxLanguage = syntaxLanguage;
		}

		/// <summary>
		/// Gets the <b>CodeDomProvider</b> for C#.
		/// </summary>
		public CodeDomProvider CodeDomProvider {
			get { return this.codeDomProvider; }
		}

		/// <summary>
		/// Gets the language description.
		/// </summary>
		public string Description {
			get { return "C#"; }
		}

		/// <summary>
		/// Gets the file extension of C# files.
		/// </summary>
		public string FileExtension {
			get { return ".cs"; }
		}

		/// <summary>
		/// Gets or sets the small image of the language.
		/// </summary>
		public ImageSource ImageSourceSmall { get; set; }

		/// <summary>
		/// Gets the unique language key.
		/// </summary>
		public string Key {
			get { return "CSharp"; }
		}

		/// <summary>
		/// Gets the syntax language that shows generated C# code, if one was given.
		/// </summary>
		public ISyntaxLanguage SyntaxLanguage {
			get { return this.syntaxLanguage; }
		}

	}

}
