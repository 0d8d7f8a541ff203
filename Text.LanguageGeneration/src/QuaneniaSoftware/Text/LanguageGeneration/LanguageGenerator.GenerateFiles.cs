using System;
using System.CodeDom;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using QuaneniaSoftware.Text.LanguageSerialization;

namespace QuaneniaSoftware.Text.LanguageGeneration {

	public static partial class LanguageGenerator {

		/// <summary>
		/// Runs every generator that applies to a project and writes the generated source files, and the language definition if the project asks for one, to the project's output path.
		/// </summary>
		/// <param name="project">The <see cref="LanguageProject"/> to generate.</param>
		/// <param name="outputLanguage">The <see cref="IOutputLanguage"/> in which the files are written.</param>
		/// <returns>The paths of the files that were written, one per generated type name, and the language definition's if the project asks for one.</returns>
		public static IList<string> GenerateFiles(LanguageProject project, IOutputLanguage outputLanguage) {
			if (project == null)
				throw new ArgumentNullException("project");
			if (outputLanguage == null)
				throw new ArgumentNullException("outputLanguage");
			if (string.IsNullOrEmpty(project.OutputPath))
				throw new ArgumentException("The project has no output path.", "project");

			List<CodeTypeDeclaration> types = new List<CodeTypeDeclaration>();
			if (project.AstNodes.Count > 0) {
				types.Add(CreateAstNodeKeysDeclaration(project));
				foreach (AstNode astNode in project.AstNodes)
					types.Add(CreateAstNodeDeclaration(project, astNode));
			}
			types.Add(CreateClassificationTypeProviderInterfaceDeclaration(project));
			types.Add(CreateClassificationTypeProviderClassDeclaration(project));
			if (project.Lexer != null) {
				types.Add(CreateTokenIdClassDeclaration(project));
				types.Add(CreateLexicalStateIdClassDeclaration(project));
			}
			if (project.Lexer is DynamicLexer)
				types.Add(CreateDynamicLexerClassDeclaration(project));
			if (!string.IsNullOrEmpty(project.ExampleText))
				types.Add(CreateExampleTextProviderClassDeclaration(project));
			types.Add(CreateSyntaxLanguageClassDeclaration(project));
			types.Add(CreateTokenTaggerClassDeclaration(project));
			types.Add(CreateTokenTaggerProviderClassDeclaration(project));

			// Types that share a name share a file; characters a file name cannot hold become underscores
			List<string> paths = new List<string>();
			char[] invalidChars = Path.GetInvalidFileNameChars();
			foreach (IGrouping<string, CodeTypeDeclaration> group in types.GroupBy(type => type.Name)) {
				string fileName = new string(group.Key.Select(c => ((Array.IndexOf(invalidChars, c) != -1) || char.IsControl(c) || char.IsSurrogate(c) ? '_' : c)).ToArray());
				string path = Path.Combine(project.OutputPath, fileName + outputLanguage.FileExtension);
				File.WriteAllText(path, GenerateCodeForTypeDeclarations(project, outputLanguage.CodeDomProvider, group.ToArray()), Encoding.UTF8);
				paths.Add(path);
			}

			// A project that asks for one also gets its full language definition
			if (project.OutputLanguageDefinition) {
				string path = Path.Combine(project.OutputPath, project.LanguageKey + ".xml");
				new LanguageProjectSerializer().SaveToFile(project, path, true);
				paths.Add(path);
			}
			return paths;
		}

	}

}
