using System.CodeDom.Compiler;
using System.Windows.Media;
using Microsoft.VisualBasic;

namespace QuaneniaSoftware.Text.LanguageGeneration {

	/// <summary>
	/// The C# output language: generated code is written as Visual Basic files.
	/// </summary>
	public class VBOutputLanguage : IOutputLanguage {

		private CodeDomProvider codeDomProvider = new VBCodeProvider();
		private ISyntaxLanguage syntaxLanguage;

		/// <summary>
		/// Initializes a new instance of the <see cref="VBOutputLanguage"/> class.
		/// </summary>
		public VBOutputLanguage() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="VBOutputLanguage"/> class.
		/// </summary>
		/// <param name="syntaxLanguage">The syntax language that shows generated Visual Basic code.</param>
		public VBOutputLanguage(ISyntaxLanguage syntaxLanguage) {
			this.syntaxLanguage = syntaxLanguage;
		}

		/// <summary>
		/// Gets the <b>CodeDomProvider</b> for Visual Basic.
		/// </summary>
		public CodeDomProvider CodeDomProvider {
			get { return this.codeDomProvider; }
		}

		/// <summary>
		/// Gets the language description.
		/// </summary>
		public string Description {
			get { return "Visual Basic"; }
		}

		/// <summary>
		/// Gets the file extension of Visual Basic files.
		/// </summary>
		public string FileExtension {
			get { return ".vb"; }
		}

		/// <summary>
		/// Gets or sets the small image of the language.
		/// </summary>
		public ImageSource ImageSourceSmall { get; set; }

		/// <summary>
		/// Gets the unique language key.
		/// </summary>
		public string Key {
			get { return "VB"; }
		}

		/// <summary>
		/// Gets the syntax language that shows generated Visual Basic code, if one was given.
		/// </summary>
		public ISyntaxLanguage SyntaxLanguage {
			get { return this.syntaxLanguage; }
		}

	}

}
