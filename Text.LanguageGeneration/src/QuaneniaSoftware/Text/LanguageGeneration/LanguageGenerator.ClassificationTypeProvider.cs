/*
 * Builds a CodeDOM tree for a partial class named after the project's language key plus
 * "ClassificationTypeProvider", and turns such trees into source text.
 * CreateClassificationTypeProviderClassDeclaration adds a private field and a lazily filled public
 * property for each classification type, two constructors that settle a style registry, and a
 * method that returns the properties as an array. It stores its TypeReferenceBuilder in the
 * declaration's UserData, and GenerateCodeForTypeDeclarations later reads it to add that builder's
 * namespaces as imports. Capitalize and CamelCase derive the property and field names from each
 * key, so a property reaches its field only while both helpers stay in step.
 */
namespace QuaneniaSoftware.Text.LanguageGeneration {
  using System;
  using System.CodeDom;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Globalization;
  using System.IO;
  using System.Text;
  using QuaneniaSoftware.Text.LanguageSerialization;
  using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;

  /// <summary>
  /// Provides functionality to generate specialized language classes.
  /// </summary>
  public static partial class LanguageGenerator {
    
    /// <summary>
    /// Creates a class declaration (<see cref="CodeTypeDeclaration"/>) containing classification types defined in a language project.
    /// </summary>
    /// <param name="project">A <see cref="LanguageProject"/> containing language metadata.</param>
    /// <returns>A <see cref="CodeTypeDeclaration"/> that was created.</returns>
    public static CodeTypeDeclaration CreateClassificationTypeProviderClassDeclaration(LanguageProject project) {
      // The project is checked before any use, so a null project fails here with
      // ArgumentNullException rather than partway through building the tree.
      if (project == null) throw new ArgumentNullException("project");
      
      // One builder serves every type reference in this declaration, and whether it writes full
      // names follows the project's setting. Its collected namespaces travel with the declaration
      // through UserData, set at the end.
      TypeReferenceBuilder nameHelper = new TypeReferenceBuilder(project.OutputFullyQualifiedTypeNames);

      // The generated class name: for example, the language key "Css" gives
      // "CssClassificationTypeProvider". The same value is passed into both constructor comments
      // below.
      string outputKey = project.LanguageKey + "ClassificationTypeProvider";
      
      CommentedTypeDeclaration result = new CommentedTypeDeclaration(outputKey);
      Type baseType = DynamicTypeFactory.CreateType("" + outputKey);
      // Each generated property lists this reference in ImplementationTypes, so it must exist
      // before the property loop runs.
      CodeTypeReference baseTypeReference = nameHelper.CreateTypeReference(baseType);
      result.BaseTypes.Add(baseType);

      // The class comment falls back to the language key when the project has no description.
      result.AddFormattedComment("", new object[] { string.IsNullOrEmpty(project.LanguageDescription) ? project.LanguageKey : project.LanguageDescription });
      result.AddProjectHeaderComment(project);
      // Marked partial, so the emitted class can be merged with another partial declaration of the
      // same type.
      result.IsPartial = true;
      // This is the registry field that the second constructor fills. After it, the loop adds one
      // private IClassificationType field for each classification type, named with CamelCase(key +
      // "ClassificationType"); for example, "Keyword" gives "keywordClassificationType". The
      // property getters below cache into these fields.
      result.AddField(null, null, MemberAttributes.Private, nameHelper.CreateTypeReference(typeof(IHighlightingStyleRegistry)), "", null);

      //Add classification type fields
      foreach (ClassificationType classificationType in project.ClassificationTypes)
        result.AddField(null, null, MemberAttributes.Private, nameHelper.CreateTypeReference(typeof(IClassificationType)), CamelCase(classificationType.Key + "ClassificationType"), null);

      //Add constructors
      {
        // The parameterless constructor chains to the registry constructor with null. Both
        // constructors therefore end in the same registry choice.
        CodeConstructor constructor = new CodeConstructor();
        constructor.Attributes = MemberAttributes.Public;
        constructor.ChainedConstructorArgs.Add(CodeExpressionFactory.NullLiteral());
        constructor.Comments.Add(CommentFormatter.CreateCommentStatement(new string[] {
          CommentFormatter.FormatCommentLine("", new object[] { outputKey })
        }));
        result.Members.Add(constructor);

        constructor = new CodeConstructor();
        constructor.Attributes = MemberAttributes.Public;
        // The second constructor takes one parameter of type IHighlightingStyleRegistry, which the
        // condition below reads.
        constructor.Parameters.Add(CodeExpressionFactory.ParameterDeclaration(nameHelper.CreateTypeReference(typeof(IHighlightingStyleRegistry)), ""));
        constructor.Comments.Add(CommentFormatter.CreateCommentStatement(new string[] {
          CommentFormatter.FormatCommentLine("", new object[] { outputKey }),
          CommentFormatter.FormatTemplatePair("", "")
        }));
        // A non-null argument is stored as given; a null argument, including the one passed by the
        // chained constructor, makes the generated code read
        // AmbientHighlightingStyleRegistry.Instance instead.
        constructor.Statements.Add(new CodeConditionStatement(
          CodeExpressionFactory.IsNotNull(CodeExpressionFactory.VariableReference("")),
          new CodeStatement[] {
            new CodeAssignStatement(CodeExpressionFactory.ThisFieldReference(""), CodeExpressionFactory.VariableReference(""))
          },
          new CodeStatement[] {
            new CodeAssignStatement(CodeExpressionFactory.ThisFieldReference(""), CodeExpressionFactory.PropertyReference(
              new CodeTypeReferenceExpression(nameHelper.CreateTypeReference(typeof(AmbientHighlightingStyleRegistry))), "Instance"))
          }
        ));
        result.Members.Add(constructor);
      }

      //Process classification types
      foreach (ClassificationType classificationType in project.ClassificationTypes) {
        // DefaultStyle may be null. Below, a null style, or one whose HasNonDefaultValue is false,
        // leads to a HighlightingStyle created with no constructor arguments.
        HighlightingStyle defaultStyle = classificationType.DefaultStyle;

        CodeMemberProperty property = new CodeMemberProperty();
        property.Attributes = MemberAttributes.Public | MemberAttributes.Final;
        // The property name is the capitalized key, for example "keyword" becomes "Keyword". The
        // field it caches into uses the camel-cased key plus "ClassificationType".
        property.Name = Capitalize(classificationType.Key);
        property.Type = nameHelper.CreateTypeReference(typeof(IClassificationType));
        property.ImplementationTypes.Add(baseTypeReference);
        CodeFieldReferenceExpression fieldReference = CodeExpressionFactory.ThisFieldReference(CamelCase(classificationType.Key + "ClassificationType"));

        // The generated getter runs its body only while the field is null. It first asks
        // this.Language.GetClassificationType for the capitalized key. Only when that also returns
        // null does it create a ClassificationType from that key and a description, and register
        // it with Language.AddClassificationType together with the default style. The description
        // is the project's, or the capitalized key when that is empty. Later calls find the field
        // set and return it directly.
        property.GetStatements.Add(new CodeConditionStatement(
          CodeExpressionFactory.IsNull(fieldReference),
          CodeStatementFactory.VariableDeclaration(nameHelper.CreateTypeReference(typeof(string)), "classificationTypeKey", CodeExpressionFactory.Literal(Capitalize(classificationType.Key))),
          new CodeAssignStatement(fieldReference, CodeExpressionFactory.InvokeMethod(CodeExpressionFactory.ThisFieldReference("Language"), "GetClassificationType", new CodeExpression[] { CodeExpressionFactory.VariableReference("classificationTypeKey") })),
          new CodeConditionStatement(
            CodeExpressionFactory.IsNull(fieldReference),
            new CodeAssignStatement(fieldReference, new CodeObjectCreateExpression(
              nameHelper.CreateTypeReference(typeof(QuaneniaSoftware.Text.Implementation.ClassificationType)), 
              CodeExpressionFactory.VariableReference("classificationTypeKey"), 
              CodeExpressionFactory.Literal(string.IsNullOrEmpty(classificationType.Description) ? Capitalize(classificationType.Key) : classificationType.Description)
            )),
            CodeStatementFactory.MethodCallStatement(
              CodeExpressionFactory.ThisFieldReference("Language"), "AddClassificationType", 
              new CodeExpression[] {
                fieldReference,
                new CodeObjectCreateExpression(
                  nameHelper.CreateTypeReference(typeof(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle)),
                  ((defaultStyle == null) || (!defaultStyle.HasNonDefaultValue) ?
                    new CodeExpression[] {} :
                    new CodeExpression[] {
                      CodeExpressionFactory.SolidColorBrushFromNullableColor(nameHelper, defaultStyle.Foreground),
                      CodeExpressionFactory.SolidColorBrushFromNullableColor(nameHelper, defaultStyle.Background),
                      CodeExpressionFactory.Literal(defaultStyle.Bold),
                      CodeExpressionFactory.Literal(defaultStyle.Italic),
                      CodeExpressionFactory.TypeFieldReference(nameHelper.CreateTypeReference(typeof(HighlightingStyleLineStyle)), "")
                    }
                  )
                )
              }
            )
          )
        ));
        // The return sits outside the null test, so every call, first or later, returns the cached
        // field.
        property.GetStatements.Add(CodeStatementFactory.ReturnStatement(fieldReference));
        property.Comments.Add(CommentFormatter.CreateCommentStatement(new string[] {
          CommentFormatter.FormatDocumentation("Gets the {0} classification type.", new object[] { Capitalize(classificationType.Key) })
        }));
        result.Members.Add(property);
      }
      
      //Add InitializeClassificationTypes()
      {
        // The generated method returns a new IClassificationType array with one element per
        // classification type, in project order. Each element reads the member named by the
        // capitalized key. A project with no classification types yields an empty array.
        CodeMemberMethod method = new CodeMemberMethod();
        method.Attributes = MemberAttributes.Public | MemberAttributes.Final;
        method.Name = "InitializeClassificationTypes";
        method.ReturnType = nameHelper.CreateTypeReference(typeof(IEnumerable<IClassificationType>));
        method.Comments.Add(CommentFormatter.CreateCommentStatement(new string[] {
          CommentFormatter.FormatCommentLine("Returns an enumerable classification types."),
          CommentFormatter.FormatIndentedText("<returns>A collection of <see cref=\"IClassificationType\"/> objects.</returns>")
        }));
        List<CodeExpression> arguments = new List<CodeExpression>();
        foreach (ClassificationType classificationType in project.ClassificationTypes)
          arguments.Add(CodeExpressionFactory.StaticPropertyReference(Capitalize(classificationType.Key)));
        method.Statements.Add(CodeStatementFactory.ReturnStatement(new CodeArrayCreateExpression(
          nameHelper.CreateTypeReference(typeof(IClassificationType)), 
          arguments.ToArray()
        )));
        result.Members.Add(method);
      }

      // Adds the public registry property that sits alongside the field set by the constructors.
      result.AddProperty("", null, MemberAttributes.Public | MemberAttributes.Final, nameHelper.CreateTypeReference(typeof(IHighlightingStyleRegistry)), "", "", false);
      // GenerateCodeForTypeDeclarations reads this entry to emit imports. A declaration without it
      // is still emitted but adds no namespaces.
      result.UserData[typeof(TypeReferenceBuilder)] = nameHelper;
      
      return result;
      
    }

    /// <summary>
    /// Returns a value indicating whether the specified project's output language key is the language output key.
    /// </summary>
    /// <param name="project">The <see cref="LanguageProject"/> to check.</param>
    /// <returns>
    /// <c>true</c> if the project's output language key matches; otherwise, <c>false</c>.
    /// </returns>
    private static bool IsOutputLanguage(LanguageProject project) {
      // Exact, case-sensitive comparison with the literal "Language"; for example, "language"
      // gives false.
      return (project.OutputLanguageKey == "Language");
    }
    
    /// <summary>
    /// Makes a string have its first letter upper case.
    /// </summary>
    /// <param name="text">The original text.</param>
    /// <returns>A <see cref="string"/> that starts with an upper case letter.</returns>
    private static string Capitalize(string text) {
      // Null and empty input are returned unchanged. Otherwise only the first character is
      // upper-cased, with the invariant culture, so the result does not vary with machine culture:
      // "keyword" gives "Keyword" and "kEY" gives "KEY".
      if (string.IsNullOrEmpty(text))
        return text;
      else
        return char.ToUpper(text[0], CultureInfo.InvariantCulture) + text.Substring(1);
    }

    /// <summary>
    /// Returns a value indicating whether the first character of the specified text, in upper case, is one of a set of characters.
    /// </summary>
    /// <param name="text">The text to check.</param>
    /// <returns>
    /// <c>true</c> if the first character is in the set; otherwise, <c>false</c>.
    /// </returns>
    private static bool StartsWithReservedChar(string text) {
      // Only the first character is tested, after invariant upper-casing: "apple" gives true
      // because 'A' is in "AEIOU", while "yes" gives false. Null or empty input gives false.
      if (string.IsNullOrEmpty(text))
        return false;
      return ("AEIOU".IndexOf(char.ToUpper(text[0], CultureInfo.InvariantCulture)) != -1);
    }

    /// <summary>
    /// Makes a string start with a lower case letter.
    /// </summary>
    /// <param name="text">The text to modify.</param>
    /// <returns>A <see cref="string"/> that starts with a lower case letter.</returns>
    public static string CamelCase(string text) {
      // The mirror of Capitalize: "Keyword" gives "keyword" and "A" gives "a". The rest of the
      // string is untouched, and null or empty input comes back as is.
      if (string.IsNullOrEmpty(text))
        return text;
      return char.ToLower(text[0], CultureInfo.InvariantCulture) + text.Substring(1);
    }

    /// <summary>
    /// Generates the source code for the type declarations.
    /// </summary>
    /// <param name="project">The <see cref="LanguageProject"/> containing language metadata.</param>
    /// <param name="provider">The <see cref="CodeDomProvider"/> to use to generate the code.</param>
    /// <param name="types">An array of <see cref="CodeTypeDeclaration"/> objects to generate code for.</param>
    /// <returns>A <see cref="string"/> containing generated code.</returns>
    [SuppressMessage(
      "Microsoft.Security",
      "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
    public static string GenerateCodeForTypeDeclarations(LanguageProject project, CodeDomProvider provider, params CodeTypeDeclaration[] types) {
      // Both arguments are checked before the namespace is built, so a failure leaves nothing half
      // generated.
      if (provider == null) throw new ArgumentNullException("provider");
      if (project == null) throw new ArgumentNullException("project");
      // Every declaration passed in goes into this single namespace, named by the project's
      // OutputNamespaceName.
      CodeNamespace ns = new CodeNamespace(project.OutputNamespaceName);

      if (types != null) {
        for (int i = 0; i < types.Length; i++) {
          CodeTypeDeclaration type = types[i];
          // Imports come only from declarations that carry a TypeReferenceBuilder in UserData.
          // Declarations without one are skipped here, but AddRange below still emits them.
          if (!type.UserData.Contains(typeof(TypeReferenceBuilder)))
            continue;
          TypeReferenceBuilder nameHelper = type.UserData[typeof(TypeReferenceBuilder)] as TypeReferenceBuilder;
          if (nameHelper != null) {
            foreach (string @namespace in nameHelper.ImportedNamespaces)
              ns.Imports.Add(new CodeNamespaceImport(@namespace));
          }
        }
        
        // When types is null, nothing is added and the provider writes an empty namespace.
        ns.Types.AddRange(types);
      }
      StringBuilder sb = new StringBuilder();
      // The writer appends into sb with the invariant culture, so culture-sensitive formatting
      // done through it does not depend on the current thread's culture.
      StringWriter sw = new StringWriter(sb, CultureInfo.InvariantCulture);
      CodeGeneratorOptions options = new CodeGeneratorOptions();

      // The provider decides the output language; the options are left at their defaults.
      provider.GenerateCodeFromNamespace(ns, sw, options);
      sw.Flush();
      // Closing the writer does not clear sb, which is read after it.
      sw.Close();

      return sb.ToString();
    }

  }
}
