using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {

	/// <summary>
	/// The C# syntax language: the C# lexer and parser, and an outliner that folds namespaces, types, members, accessors
	/// and using/extern sections.
	/// </summary>
	public class CSharpSyntaxLanguage : DotNetSyntaxLanguageBase {

		/// <summary>Initializes the language and registers its services.</summary>
		public CSharpSyntaxLanguage() : base("CSharp") {
			this.RegisterService<ILexer>(new CSharpLexer());
			this.RegisterService<IParser>(new CSharpParser());
			this.RegisterService<IOutliner>(new CSharpOutliner());
			this.RegisterService<ILineCommenter>(new QuaneniaSoftware.Text.Implementation.LineBasedLineCommenter("//"));
		}
	}
}
