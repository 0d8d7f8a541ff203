/*
 * Builds CodeDOM statements that, in generated source, construct a lexing pattern group from a
 * serialized one and then configure it. The first statement assigns the new group to the variable
 * named by Constants._0q. Every later statement reads that variable, so the assignment has to come
 * first. Because it is an assignment rather than a declaration, that variable must already be
 * declared in the generated scope. Optional values follow only when present, and then one call per
 * pattern string.
 */
using QuaneniaSoftware.Text.LanguageSerialization;
using System;
using System.CodeDom;

namespace QuaneniaSoftware.Text.LanguageGeneration
{

  /// <summary>
  /// Provides methods for generating language source code from a serialized language.
  /// </summary>
  public static partial class LanguageGenerator
  {

    private sealed partial class TokenCollectionState
    {

      /// <summary>
      /// Builds the statements that create the given pattern group.
      /// </summary>
      /// <returns>
      /// A <see cref="CodeStatementCollection"/>.
      /// </returns>
      public CodeStatementCollection BuildStatements(DynamicLexicalPatternGroup patternGroup)
      {
        var result = new CodeStatementCollection();

        // Add pattern group
        string variableName = Constants._0q;
        // The pattern type is emitted as an enum field named by its ToString text. A null or empty
        // classification key becomes a null literal; otherwise it becomes a property reference
        // named by that key.
        result.Add(new CodeAssignStatement(
          CodeExpressionFactory.VariableReference(variableName),
          new CodeObjectCreateExpression(
            Generator.CreateTypeReference(typeof(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup)),
            new CodeExpression[]
            {
              CodeExpressionFactory.TypeFieldReference(Generator.CreateTypeReference(typeof(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType)), patternGroup.PatternType.ToString()),
              CodeExpressionFactory.Literal(patternGroup.TokenKey),
              (String.IsNullOrEmpty(patternGroup.ClassificationTypeKey) ? (CodeExpression)CodeExpressionFactory.NullLiteral() : CodeExpressionFactory.PropertyReference(CodeExpressionFactory.VariableReference(Module.Decrypt("", 12)), patternGroup.ClassificationTypeKey))
            }
          )
        ));
        // An explicit TokenId takes precedence, and the Tokens lookup runs only when no TokenId is
        // set and Tokens is not null.
        if (patternGroup.TokenId != null)
          result.Add(
            new CodeAssignStatement(
              new CodePropertyReferenceExpression(CodeExpressionFactory.VariableReference(variableName), Constants._vb),
              CodeExpressionFactory.Literal(patternGroup.TokenId.Value)
            )
          );
        else if (Tokens != null)
        {
          // Use the ID of the token declaration with the same key
          TokenDeclarationBase tokenDeclaration = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Where(Tokens, (subject) => subject.Key == patternGroup.TokenKey));
          // Only the first declaration whose Key matches is used, so with duplicate keys the first
          // one wins. Nothing is emitted if there is no match or the match has no Id.
          if (tokenDeclaration != null)
            if (tokenDeclaration.Id != null)
              result.Add(
                new CodeAssignStatement(
                  new CodePropertyReferenceExpression(CodeExpressionFactory.VariableReference(variableName), Constants._vs),
                  CodeExpressionFactory.Literal(tokenDeclaration.Id.Value)
                )
              );
        }
        // A null case sensitivity emits nothing, leaving the property at whatever the constructor
        // set. Otherwise the value is emitted as an enum field by name.
        if (patternGroup.CaseSensitivity != null)
          result.Add(
            new CodeAssignStatement(
              new CodePropertyReferenceExpression(
                CodeExpressionFactory.VariableReference(variableName),
                Constants._vg
              ),
              CodeExpressionFactory.TypeFieldReference(
                Generator.CreateTypeReference(typeof(CaseSensitivity)),
                patternGroup.CaseSensitivity.Value.ToString()
              )
            )
          );
        // A null or empty look-behind pattern is skipped, and the same rule applies to the
        // look-ahead pattern below.
        if (!String.IsNullOrEmpty(patternGroup.LookBehindPattern))
          result.AddRange(
            new CodeStatement[]
            {
              new CodeAssignStatement(
                new CodePropertyReferenceExpression(
                  CodeExpressionFactory.VariableReference(variableName),
                  Constants._vm
                ),
                CodeExpressionFactory.Literal(patternGroup.LookBehindPattern)
              ),
            }
          );
        if (!String.IsNullOrEmpty(patternGroup.LookAheadPattern))
          result.AddRange(
            new CodeStatement[]
            {
              new CodeAssignStatement(
                new CodePropertyReferenceExpression(
                  CodeExpressionFactory.VariableReference(variableName),
                  Constants._vp
                ),
                CodeExpressionFactory.Literal(patternGroup.LookAheadPattern)
              ),
            }
          );
        // Each string is wrapped in a DynamicLexicalPattern constructor and added in collection
        // order. For example, three patterns produce three call statements, and an empty
        // collection produces none.
        foreach (string item in patternGroup.Patterns)
          result.Add(
            CodeStatementFactory.MethodCallStatement(
              CodeExpressionFactory.PropertyReference(CodeExpressionFactory.VariableReference(variableName), Module.Decrypt("", 12)),
              Module.Decrypt("", 12),
              new CodeObjectCreateExpression(
                Generator.CreateTypeReference(typeof(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern)),
                CodeExpressionFactory.Literal(item)
              )
            )
          );

        // The statements keep their insertion order, which the generated code depends on.
        return result;
      }

    }

  }

}
