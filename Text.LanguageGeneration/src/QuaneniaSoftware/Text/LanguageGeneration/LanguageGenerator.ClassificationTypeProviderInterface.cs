using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using QuaneniaSoftware.Text.LanguageSerialization;

namespace QuaneniaSoftware.Text.LanguageGeneration
{
	/// <summary>
	/// Generates code for language projects
	/// </summary>
	public static partial class LanguageGenerator
	{
		/// <summary>
		/// Creates a <see cref="CodeTypeDeclaration"/> defining the language's classification type provider definition.
		/// </summary>
		/// <param name="project">The <see cref="LanguageProject"/> to use when generating the declaration.</param>
		/// <returns>The <see cref="CodeTypeDeclaration"/> representing the language's classification type provider definition.</returns>
		public static CodeTypeDeclaration CreateClassificationTypeProviderInterfaceDeclaration(LanguageProject project)
		{
			if (project == null)
				throw new ArgumentNullException("project");

			TypeReferenceBuilder codeDomHelper = new TypeReferenceBuilder(project.OutputFullyQualifiedTypeNames);
			
			// Create the interface declaration
			string languageClassificationTypeProviderName = "I" + project.LanguageKey + "ClassificationTypeProvider";
			CommentedTypeDeclaration resultType = new CommentedTypeDeclaration(languageClassificationTypeProviderName);

			resultType.AddFormattedComment("Language classification type provider interface, used to provide strongly typed access to the language's classification types.", new object[] { (!string.IsNullOrEmpty(project.LanguageDescription) ? project.LanguageDescription : project.LanguageKey) });
			resultType.AddProjectHeaderComment(project);

			resultType.IsInterface = true;

			foreach (ClassificationType classificationType in project.ClassificationTypes)
			{
				var style = classificationType.DefaultStyle;

				CodeMemberProperty property = new CodeMemberProperty
				{
					Attributes = MemberAttributes.Final | MemberAttributes.Public,
					Name = Capitalize(classificationType.Key),
					Type = codeDomHelper.CreateTypeReference(typeof(IClassificationType)),
				};

				property.GetStatements.Add(CodeExpressionFactory.NullLiteral());

				// Add docs
				property.Comments.Add(CommentFormatter.CreateCommentStatement(new string[] {
					CommentFormatter.FormatDocumentation("Gets the '{0}' classification type.", new object[] { Capitalize(classificationType.Key) })
				}));

				resultType.Members.Add(property);
			}

			// Set user data
			resultType.UserData[typeof(TypeReferenceBuilder)] = codeDomHelper;

			return resultType;
		}
	}
}
