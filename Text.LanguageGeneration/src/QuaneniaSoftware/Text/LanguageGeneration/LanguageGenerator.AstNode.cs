/*
 * Turns one AstNode description from a LanguageProject into a CodeDom partial class declaration
 * for generated source. The class derives from AstNodeBase or from the type named by Inherits. It
 * gets a summary comment, an OnGetChildren override when any property refers to AST nodes, and a
 * private field plus a public property for each property. A single TypeReferenceBuilder makes
 * every type reference and is attached to the declaration's UserData at the end. Field names
 * follow one rule, CamelCase of the key plus an underscore, which both the child enumeration and
 * the property code rely on.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text.LanguageSerialization;

namespace QuaneniaSoftware.Text.LanguageGeneration
{
    public static partial class LanguageGenerator
    {
        /// <summary>
        /// Creates an AstNode declaration.
        /// </summary>
        /// <param name="project">The <see cref="LanguageProject"/>.</param>
        /// <param name="astNode">The <see cref="AstNode"/>.</param>
        /// <returns>
        /// The <see cref="CodeTypeDeclaration"/>.
        /// </returns>
        public static CodeTypeDeclaration CreateAstNodeDeclaration(LanguageProject project, AstNode astNode)
        {
            if (project == null)
                throw new ArgumentNullException("project");

            // The builder is told whether to write fully qualified names. The two calls below are
            // made only for their effect on it, since the references they return are discarded.
            var typeBuilder = new TypeReferenceBuilder(project.OutputFullyQualifiedTypeNames);

            typeBuilder.CreateTypeReference(typeof(string));
            typeBuilder.CreateTypeReference(typeof(QuaneniaSoftware.Text.Parsing.IAstNode));

            var @class = new CommentedTypeDeclaration(astNode.Key);
            if (string.IsNullOrEmpty(astNode.Inherits))
            {
                @class.AddBaseType(typeBuilder.CreateTypeReference(typeof(QuaneniaSoftware.Text.Parsing.Implementation.AstNodeBase)));
            }
            else
            {
                // Inherits is used as a type name with no type arguments.
                @class.AddBaseType(typeBuilder.CreateNamedTypeReference(astNode.Inherits, new string[0]));
            }

            // An empty description gives "Represents an AST node." Otherwise the article is "an "
            // when StartsWithReservedChar is true, else "a ", followed by the camel-cased
            // description.
            @class.AddFormattedComment("Represents {0}.", new object[] { string.IsNullOrEmpty(astNode.Description) ? "an AST node" : string.Concat(StartsWithReservedChar(astNode.Description) ? "an " : "a ", CamelCase(astNode.Description)) });
            @class.AddProjectHeaderComment(project);
            // Marked partial so the generated class can be extended in another file.
            @class.IsPartial = true;

            // OnGetChildren is emitted only when some property satisfies IsAstNodeReference.
            // Otherwise the class keeps the inherited implementation.
            if (astNode.Properties.Any(IsAstNodeReference))
            {
                CodeMemberMethod method = new CodeMemberMethod();
                method.Attributes = MemberAttributes.Family | MemberAttributes.Override;
                method.Name = "OnGetChildren";
                method.ReturnType = typeBuilder.CreateTypeReference(typeof(IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode>));
                method.Comments.Add(CommentFormatter.CreateCommentStatement(new string[] { CommentFormatter.FormatCommentLine("<inheritdoc/>"), CommentFormatter.FormatIndentedText("Language Element Generator Code Snippet") }));

                // Two bodies are produced. When IsOutputLanguage is true, CodeDom statements fill
                // a List and return its enumerator; otherwise raw snippets use yield return.
                if (IsOutputLanguage(project))
                {
                    method.Statements.Add(CodeStatementFactory.VariableDeclaration(typeBuilder.CreateTypeReference(typeof(List<QuaneniaSoftware.Text.Parsing.IAstNode>)), "result", new CodeObjectCreateExpression(typeof(List<QuaneniaSoftware.Text.Parsing.IAstNode>), new CodeExpression[0])));
                    var resultVariable = CodeExpressionFactory.VariableReference("result");
                    // The base result is stored, but the if block on it holds only comment
                    // snippets, so the generated code does not add base children to result.
                    method.Statements.Add(CodeStatementFactory.VariableDeclaration(method.ReturnType, "baseChildren", CodeExpressionFactory.InvokeMethod(CodeExpressionFactory.BaseReference(), "OnGetChildren", new CodeExpression[0])));

                    method.Statements.Add(
                        new CodeConditionStatement(CodeExpressionFactory.IsNotNull(CodeExpressionFactory.VariableReference("baseChildren")),
                            new CodeSnippetStatement("// 7827640bd8984f6984b986732f273006:"),
                            new CodeSnippetStatement("    // TODO: Try to call <c>base.OnGetChildren()</c> here if child nodes defined in the parent type need to be preserved"),
                            new CodeSnippetStatement("// 7827640bd8984f6984b986732f273006."))
                        );

                    foreach (var property in astNode.Properties)
                    {
                        // Uses the same CamelCase(key) + "_" rule as the field declaration in the
                        // property loop below, so the emitted reference names that field.
                        string propertyVarName = CamelCase(property.Key) + "_";

                        // Only AstNode and AstNodeList properties contribute children, and simple
                        // kinds fall through the switch. Each field is added only when non-null:
                        // single nodes with Add, lists with AddRange.
                        switch (property.PropertyType)
                        {
                            case AstNodePropertyType.AstNode:
                                method.Statements.Add(new CodeConditionStatement(CodeExpressionFactory.IsNotNull(CodeExpressionFactory.ThisFieldReference(propertyVarName)),
                                    CodeStatementFactory.MethodCallStatement(resultVariable, "Add", new CodeExpression[] { CodeExpressionFactory.ThisFieldReference(propertyVarName) })
                                    )
                                );
                                break;
                            case AstNodePropertyType.AstNodeList:
                                method.Statements.Add(new CodeConditionStatement(CodeExpressionFactory.IsNotNull(CodeExpressionFactory.ThisFieldReference(propertyVarName)),
                                    CodeStatementFactory.MethodCallStatement(resultVariable, "AddRange", new CodeExpression[] { CodeExpressionFactory.ThisFieldReference(propertyVarName) })
                                    )
                                );
                                break;
                        }
                    }

                    method.Statements.Add(CodeStatementFactory.ReturnStatement(CodeExpressionFactory.InvokeMethod(resultVariable, "GetEnumerator", new CodeExpression[0])));
                }
                else
                {
                    method.Statements.Add(CodeStatementFactory.VariableDeclaration(method.ReturnType, "baseChildren", CodeExpressionFactory.InvokeMethod(CodeExpressionFactory.BaseReference(), "OnGetChildren", new CodeExpression[0])));

                    method.Statements.Add(
                        new CodeConditionStatement(CodeExpressionFactory.IsNotNull(CodeExpressionFactory.VariableReference("baseChildren")),
                            new CodeSnippetStatement("// 7827640bd8984f6984b986732f273006:"),
                            new CodeSnippetStatement("// 7827640bd8984f6984b986732f273006.")
                        )
                    );

                    // The same selection as in the list body, but each child is yielded directly,
                    // and a list field emits a foreach that yields every item.
                    foreach (var property in astNode.Properties)
                    {
                        string propertyVarName = CamelCase(property.Key) + "_";

                        switch (property.PropertyType)
                        {
                            case AstNodePropertyType.AstNode:
                                method.Statements.Add(new CodeConditionStatement(CodeExpressionFactory.IsNotNull(CodeExpressionFactory.ThisFieldReference(propertyVarName)),
                                    new CodeSnippetStatement(string.Format("yield return this.{0};", propertyVarName))
                                    )
                                );
                                break;

                            case AstNodePropertyType.AstNodeList:
                                method.Statements.Add(new CodeConditionStatement(CodeExpressionFactory.IsNotNull(CodeExpressionFactory.ThisFieldReference(propertyVarName)),
                                    new CodeSnippetStatement(string.Format("foreach (var item in this.{0})", propertyVarName)),
                                    new CodeSnippetStatement(string.Format("  yield return item;", propertyVarName))
                                    )
                                );
                                break;
                        }
                    }
                }

                // Fallback so the method still returns something when no statement was added.
                if (method.Statements.Count == 0)
                {
                    method.Statements.Add(CodeStatementFactory.ReturnNull());
                }

                @class.Members.Add(method);
            }

            // Members are emitted in GetAstNodePropertyKey order, while the child enumeration
            // above follows the declared order of Properties.
            var orderedProperties = astNode.Properties.OrderBy(GetAstNodePropertyKey);
            foreach (AstNodeProperty property in orderedProperties)
            {
                string propertyVarName = CamelCase(property.Key) + "_";

                // An explicit Type wins. Otherwise simple kinds default to String and node kinds
                // to IAstNode, so an AstNodeList with no Type becomes List<IAstNode>.
                string dataType;
                if (!string.IsNullOrEmpty(property.Type))
                    dataType = property.Type;
                else if (property.PropertyType == AstNodePropertyType.Simple || property.PropertyType == AstNodePropertyType.SimpleList)
                    dataType = "String";
                else
                    dataType = "IAstNode";

                CodeTypeReference dataTypeReference;
                switch (property.PropertyType)
                {
                    case AstNodePropertyType.SimpleList:
                    case AstNodePropertyType.AstNodeList:
                        dataTypeReference = typeBuilder.CreateNamedTypeReference("List", new string[] { dataType });
                        break;
                    default:
                        dataTypeReference = typeBuilder.CreateNamedTypeReference(dataType, new string[0]);
                        break;
                }

                // The field comment is the camel-cased description, or "Gets the value" when there
                // is none, with a period appended.
                @class.AddField(string.Concat(CamelCase((string.IsNullOrEmpty(property.Description) ? "Gets the value" : property.Description)), "."), null, MemberAttributes.Private, dataTypeReference, propertyVarName, null);

                MemberAttributes memberAttributes = MemberAttributes.Public | MemberAttributes.Final;

                string accessName = Capitalize(property.Key);
                // When the capitalized key is one of these names, the property gets the new
                // modifier on top of public and final.
                switch (accessName)
                {
                    case "Int":
                    case "UInt":
                    case "Long":
                    case "ULong":
                    case "Short":
                    case "UShort":
                    case "Byte":
                    case "SByte":
                    case "String":
                        memberAttributes = memberAttributes | MemberAttributes.New;
                        break;
                }

                switch (property.PropertyType)
                {
                    case AstNodePropertyType.SimpleList:
                    case AstNodePropertyType.AstNodeList:
                        CodeMemberProperty codeMemberProperty = @class.AddProperty(string.Concat(CamelCase(string.IsNullOrEmpty(property.Description) ? "Gets the value" : property.Description), "."), null, memberAttributes, dataTypeReference, Capitalize(property.Key), propertyVarName, false);
                        // Inserted at index 0 so that, ahead of the statements AddProperty made,
                        // the getter assigns a new empty List whenever the field is null.
                        codeMemberProperty.GetStatements.Insert(0, new CodeConditionStatement(CodeExpressionFactory.IsNull(CodeExpressionFactory.ThisFieldReference(propertyVarName)),
                            new CodeAssignStatement(CodeExpressionFactory.ThisFieldReference(propertyVarName), new CodeObjectCreateExpression(typeBuilder.CreateNamedTypeReference("List", new string[] { dataType }), new CodeExpression[0]))
                            )
                        );
                        // Has{Key} reads the field rather than the property, so asking it never
                        // creates the list. It is true only for a non-null list with Count above
                        // zero.
                        CodeMemberProperty hasItemsProperty = new CodeMemberProperty();
                        hasItemsProperty.Attributes = MemberAttributes.Public | MemberAttributes.Final;
                        hasItemsProperty.Name = "Has" + Capitalize(property.Key);
                        hasItemsProperty.Type = typeBuilder.CreateTypeReference(typeof(bool));
                        hasItemsProperty.Comments.Add(CommentFormatter.CreateCommentStatement(new string[]
                        {
                            CommentFormatter.FormatCommentLine("Gets a value indicating whether the {0} collection contains any elements.", new object[] { Capitalize(property.Key) }),
                            CommentFormatter.FormatLabel("<returns>")
                        }));
                        hasItemsProperty.GetStatements.Add(new CodeConditionStatement(
                            CodeExpressionFactory.BinaryOperation(CodeExpressionFactory.IsNotNull(CodeExpressionFactory.ThisFieldReference(propertyVarName)), CodeBinaryOperatorType.BooleanAnd, CodeExpressionFactory.BinaryOperation(CodeExpressionFactory.PropertyReference(CodeExpressionFactory.ThisFieldReference(propertyVarName), "Count"), CodeBinaryOperatorType.GreaterThan, CodeExpressionFactory.ZeroLiteral())),
                            new CodeStatement[] { CodeStatementFactory.ReturnStatement(CodeExpressionFactory.TrueLiteral()) },
                            new CodeStatement[] { CodeStatementFactory.ReturnStatement(CodeExpressionFactory.FalseLiteral()) }
                            )
                        );

                        @class.Members.Add(hasItemsProperty);
                        break;
                    default:
                        // Non-list properties get the plain AddProperty form, with true as the
                        // last argument, and no Has property.
                        @class.AddProperty(string.Concat(CamelCase(string.IsNullOrEmpty(property.Description) ? "Gets the value" : property.Description), "."), null, memberAttributes, dataTypeReference, Capitalize(property.Key), propertyVarName, true);
                        break;
                }
            }

            // The builder is stored under its own type as key, so code that later reads this
            // declaration can reach the same builder.
            @class.UserData[typeof(TypeReferenceBuilder)] = typeBuilder;

            return @class;
        }
    }
}
