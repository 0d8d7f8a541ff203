using System.CodeDom;

namespace QuaneniaSoftware.Text.LanguageGeneration {
	
	/// <summary>
	/// Provides methods to assist with language code generation.
	/// </summary>
	public static partial class LanguageGenerator {

		/// <summary>
		/// Creates a <see cref="CodeTypeDeclaration"/> to support the example text of a specified <see cref="LanguageSerialization.LanguageProject"/>.
		/// </summary>
		/// <param name="project">The <see cref="LanguageSerialization.LanguageProject"/> to create the type declaration for.</param>
		/// <returns>A <see cref="CodeTypeDeclaration"/> that can be used as is or further customized as needed.</returns>
		public static CodeTypeDeclaration CreateExampleTextProviderClassDeclaration(LanguageSerialization.LanguageProject project) {
			if (project == null) throw new System.ArgumentNullException("project");

			var typeReferenceBuilder = new TypeReferenceBuilder(project.OutputFullyQualifiedTypeNames);
			var typeName = project.LanguageKey + "ExampleTextProvider";
			var classDeclaration = new CommentedTypeDeclaration(typeName);

			classDeclaration.AddBaseType(typeReferenceBuilder.CreateTypeReference(typeof(object)));
			classDeclaration.AddBaseType(typeReferenceBuilder.CreateTypeReference(typeof(IExampleTextProvider)));

			classDeclaration.AddFormattedComment("Provides the \"{0}\" example text.", string.IsNullOrEmpty(project.LanguageDescription) ? project.LanguageKey : project.LanguageDescription);
			classDeclaration.AddProjectHeaderComment(project);

			classDeclaration.IsPartial = true;

			var property = classDeclaration.AddConstantProperty(
				"Gets the example text.",
				MemberAttributes.Public | MemberAttributes.Final,
				typeReferenceBuilder.CreateTypeReference(typeof(string)),
				"ExampleText",
				project.ExampleText
			);
			property.ImplementationTypes.Add(typeReferenceBuilder.CreateTypeReference(typeof(IExampleTextProvider)));

			classDeclaration.UserData[typeof(TypeReferenceBuilder)] = typeReferenceBuilder;

			return classDeclaration;
		}

	}

}
