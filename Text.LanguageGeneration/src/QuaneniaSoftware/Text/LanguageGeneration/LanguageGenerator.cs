using System;
using System.Linq;
using System.Windows;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Xml.XPath;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.LanguageSerialization;

namespace QuaneniaSoftware.Text.LanguageGeneration
{
	/// <summary>
	/// Used to generate language classes from a language project.
	/// </summary>
	public static partial class LanguageGenerator
	{
		/// <summary>
		/// Creates the AST node keys class.
		/// </summary>
		/// <param name="project">The <see cref="LanguageProject"/> that is being generated.</param>
		/// <returns>The <see cref="CodeTypeDeclaration"/>.</returns>
		public static CodeTypeDeclaration CreateAstNodeKeysDeclaration(LanguageProject project)
		{
			if (project == null)
				throw new ArgumentNullException("project");

			var generatorInfo = new TypeReferenceBuilder(project.OutputFullyQualifiedTypeNames);
			var typeReferenceString = generatorInfo.CreateTypeReference(typeof(String));

			// Create the type declaration
			var typeDeclaration = new CommentedTypeDeclaration(project.LanguageKey + "AstNodeKeys");
			typeDeclaration.AddFormattedComment("Contains keys for all AST nodes defined by the language.", new object[] { string.IsNullOrEmpty(project.LanguageDescription) ? project.LanguageKey : project.LanguageDescription });
			typeDeclaration.AddProjectHeaderComment(project);
			typeDeclaration.Attributes |= MemberAttributes.Static;
			
			// Create each declaration
			if (project.AstNodes != null)
			{
				foreach (var declaredAstNode in project.AstNodes)
				{
					// Create the node key declaration
					typeDeclaration.AddField("The AST node key.", null, MemberAttributes.Const | MemberAttributes.Public, typeReferenceString, Capitalize(declaredAstNode.Key), CodeExpressionFactory.Literal(declaredAstNode.Key));
				} // Create each AST node
			}

			// Store the generator info
			typeDeclaration.UserData[typeof(TypeReferenceBuilder)] = generatorInfo;

			return typeDeclaration;
		}
	}
}
