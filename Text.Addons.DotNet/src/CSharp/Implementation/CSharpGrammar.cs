/*
 * These checks run against the AST node matches collected in state.AstNodeBuilder.Matches and
 * report C# errors that the grammar rules alone let through. Each check takes a match by position
 * or by a predicate, casts its node to the expected type, and returns without reporting when any
 * lookup or cast fails. Errors are reported in one of two ways: through state.ReportError with an
 * explicit position range, or through DotNetGrammarBase.ReportError with a node that gives the
 * location. No method keeps data between calls; each one reads only the state it is given.
 */
namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation;

using QuaneniaSoftware.Products.Text.LLParser;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using System;
using System.Linq;
using Enumerable = System.Linq.Enumerable;
using SR = QuaneniaSoftware.Products.Text.Addons.DotNet.SR;
using SRName = QuaneniaSoftware.Products.Text.Addons.DotNet.SRName;

/// <summary>
/// Represents the C# grammar.
/// </summary>
public partial class CSharpGrammar : DotNetGrammarBase
{
    /// <summary>
    /// Takes the SimpleName from the first match that satisfies the predicate and the ClassBody
    /// from the last match. It then reports an error at the name of each ConstructorDeclaration
    /// member whose name does not equal that SimpleName. Constructors with no name are skipped.
    /// </summary>
    void CheckClassConstructorName(IParserState state)
    {
        var matchCollection = state.AstNodeBuilder.Matches;
        // The ??= operator stores the predicate in its field on the first call only, and later
        // calls reuse the stored value.
        var astNodeMatch = Enumerable.FirstOrDefault(matchCollection, ji ??= m);
        if (astNodeMatch == null) return;
        var simpleName = astNodeMatch.Node as SimpleName;
        if (simpleName == null) return;
        var lastMatch = Enumerable.LastOrDefault(state.AstNodeBuilder.Matches);
        if (lastMatch == null) return;
        var classBody = lastMatch.Node as ClassBody;
        if (classBody == null) return;
        // Checking HasMembers first means an empty body returns before Members is enumerated.
        if (classBody.HasMembers == false) return;
        foreach (var astNode in classBody.Members)
        {
            var constructorDeclaration = astNode as ConstructorDeclaration;
            if (constructorDeclaration == null) continue;
            if (constructorDeclaration.Name == null) continue;
            if (simpleName.Equals(constructorDeclaration.Name)) continue;
            DotNetGrammarBase.ReportError(state, ParseErrorLevel.Error, SR.
                GetString(SRName.CSharpParseErrorConstructorNameInvalid), constructorDeclaration.Name);
        }
    }

    /// <summary>
    /// Walks the children of the last match's node in source order. Three flags, once set, never go
    /// back to false. Each recognised child sets the flags for the sections before it and reports
    /// an error if a later section has already been seen. For example, with children in the order B
    /// then A, where B is the second value compared: B sets hasExitedExternAliasSection, so A then
    /// reports ExternAliasDirectiveOrder at its own start.
    /// </summary>
    void CheckCompilationUnitOrder(IParserState state)
    {
        var matches = state.AstNodeBuilder.Matches;
        if (matches.Count <= 0) return;
        var node = matches[matches.Count - 1].Node;
        if (node.HasChildren == false) return;
        var hasExitedExternAliasSection = false;
        var hasExitedUsingDirectiveSection = false;
        var hasExitedGlobalAttributeSection = false;
        for (var index = 0; index < node.Children.Count; index++)
        {
            var child = node.Children[index];
            // A child with no start offset cannot be positioned, and a child with no value cannot
            // be classified, so both kinds are skipped.
            int? startOffset = child.StartOffset;
            if (startOffset == null) continue;
            var value = child.Value;
            if (value == null) continue;

            if (value == Module1.DecodeString("", 24925))
            {
                if (hasExitedExternAliasSection == false) continue;

                // The error range stays on the child's start line and is as wide as the Length of
                // the string that DecodeString("", 7) returns. The two branches below build their
                // ranges the same way.
                var textPosition = state.
                    TokenReader.OffsetToPosition(startOffset.Value);
                state.ReportError(new ParseError(ParseErrorLevel.Error,
                    SR.GetString(SRName.CSharpParseErrorExternAliasDirectiveOrder),
                    new TextPositionRange(textPosition.Line, textPosition.Character,
                        textPosition.Line, textPosition.Character +
                        Module1.DecodeString("", 7).Length)));
            }
            else if (value == Module1.DecodeString("", 28101))
            {
                hasExitedExternAliasSection = true;
                if (hasExitedUsingDirectiveSection == false) continue;

                var textPosition = state.
                    TokenReader.OffsetToPosition(startOffset.Value);
                state.ReportError(new ParseError(ParseErrorLevel.Error,
                    SR.GetString(SRName.CSharpParseErrorUsingDirectiveOrder),
                    new TextPositionRange(textPosition.Line, textPosition.Character,
                        textPosition.Line, textPosition.Character +
                        Module1.DecodeString("", 7).Length)));
            }
            else if (value == Module1.DecodeString("", 25396))
            {
                hasExitedExternAliasSection = true;
                hasExitedUsingDirectiveSection = true;
                if (hasExitedGlobalAttributeSection == false) continue;

                var textPosition = state.
                    TokenReader.OffsetToPosition(startOffset.Value);
                state.ReportError(new ParseError(ParseErrorLevel.Error,
                    SR.GetString(SRName.CSharpParseErrorGlobalAttributeOrder),
                    new TextPositionRange(textPosition.Line, textPosition.Character,
                        textPosition.Line, textPosition.Character +
                        Module1.DecodeString("", 7).Length)));
            }
            else if (value == Module1.DecodeString("", 29825) || value == Module1.DecodeString("", 30776) ||
                     value == Module1.DecodeString("", 22428) || value == Module1.DecodeString("", 25972) ||
                     value == Module1.DecodeString("", 24398) || value == Module1.DecodeString("", 32264))
            {
                hasExitedExternAliasSection = true;
                hasExitedUsingDirectiveSection = true;
                hasExitedGlobalAttributeSection = true;
            }
        }
    }

    /// <summary>
    /// Reports ParseErrorExpectedToken at the current token's range when the token's text differs
    /// from the decoded string. The message and its name come from the LLParser SR, not from this
    /// assembly's SR.
    /// </summary>
    void CheckAliasKeyword(IParserState state)
    {
        if (state.TokenReader.GetTokenText(state.TokenReader.Token) != Module1.DecodeString("", 14495))
        {
            state.ReportError(new ParseError(ParseErrorLevel.Error,
                QuaneniaSoftware.Products.Text.LLParser.SR.GetString(
                    QuaneniaSoftware.Products.Text.LLParser.SRName.ParseErrorExpectedToken,
                    Module1.DecodeString("", 14495)), state.TokenReader.Token.PositionRange));
        }
    }

    /// <summary>
    /// Before the loop, the params-array tracker is seeded from the first match that satisfies the
    /// predicate, but only when that parameter carries the ParameterArray flag. The loop then goes
    /// through the children of the last match that satisfies the other predicate.
    /// </summary>
    void CheckParameterOrder(IParserState state)
    {
        ParameterDeclaration parameterArrayDeclaration = null;
        var astNodeMatch = Enumerable.FirstOrDefault(state.AstNodeBuilder.Matches, jj ??= l);
        if (astNodeMatch != null && astNodeMatch.Node != null)
        {
            var firstParameterDeclaration = astNodeMatch.Node as ParameterDeclaration;
            if (firstParameterDeclaration != null &&
                (firstParameterDeclaration.Modifiers & ParameterModifiers.ParameterArray) ==
                ParameterModifiers.ParameterArray)
                parameterArrayDeclaration = firstParameterDeclaration;
        }

        var parametersMatch = Enumerable.LastOrDefault(state.AstNodeBuilder.Matches, jk ??= k);
        if (parametersMatch == null) return;
        var node = parametersMatch.Node;
        if (node == null) return;
        if (node.HasChildren == false) return;
        foreach (var childNode in node.Children)
        {
            var parameterDeclaration = childNode as ParameterDeclaration;
            if (parameterDeclaration == null) continue;

            // Because of the else-if, an extension parameter only ever gets the extension-order
            // error, even when it comes after a params array.
            if ((parameterDeclaration.Modifiers & ParameterModifiers.Extension) ==
                ParameterModifiers.Extension)
            {
                if (parameterDeclaration.Type != null)
                    DotNetGrammarBase.ReportError(state, ParseErrorLevel.Error,
                        SR.GetString(SRName.CSharpParseErrorExtensionParameterModifierOrder),
                        parameterDeclaration.Type);
            }
            else if (parameterArrayDeclaration != null && parameterArrayDeclaration.Type != null)
            {
                DotNetGrammarBase.ReportError(state, ParseErrorLevel.Error,
                    SR.GetString(SRName.CSharpParseErrorParameterArrayOrder),
                    parameterArrayDeclaration.Type);
            }

            // The tracker is updated after the checks, so each parameter is compared only with the
            // ones before it. For example, in (params int[] a, int b) with no seeded tracker: a
            // reports nothing and becomes the tracker, then b reports ParameterArrayOrder at a's
            // type.
            if ((parameterDeclaration.Modifiers & ParameterModifiers.ParameterArray) ==
                ParameterModifiers.ParameterArray)
                parameterArrayDeclaration = parameterDeclaration;
        }
    }

    /// <summary>
    /// Accepts the last match when its node value equals either of the two decoded strings.
    /// Otherwise, and also when the value is null, it reports CaseLabelExpected with that value at
    /// the current token's range.
    /// </summary>
    void CheckCaseLabel(IParserState state)
    {
        var astNodeMatch = Enumerable.LastOrDefault(state.AstNodeBuilder.Matches);
        if (astNodeMatch == null) return;
        if (astNodeMatch.Node == null) return;
        var value = astNodeMatch.Node.Value;
        if (value != null)
        {
            if (value == Module1.DecodeString("", 24013)) return;
            if (value == Module1.DecodeString("", 23737)) return;
        }

        state.ReportError(new ParseError(ParseErrorLevel.Error,
            SR.GetString(SRName.CSharpParseErrorCaseLabelExpected, astNodeMatch.Node.Value),
            state.TokenReader.Token.PositionRange));
    }

    /// <summary>
    /// Both matches must exist with non-null nodes, but only the first one's children are inspected
    /// after that. Every child that does not equal the decoded string and has both a start and an
    /// end offset gets an IncompleteGenericArgument error.
    /// </summary>
    void CheckTypeArguments(IParserState state)
    {
        var astNodeMatch = Enumerable.FirstOrDefault(state.AstNodeBuilder.Matches, jl ??= j);
        if (astNodeMatch == null) return;
        if (astNodeMatch.Node == null) return;
        if (astNodeMatch.Node.HasChildren == false) return;
        var astNodeMatch2 = Enumerable.LastOrDefault(state.AstNodeBuilder.Matches, jm ??= i);
        if (astNodeMatch2 == null) return;
        if (astNodeMatch2.Node == null) return;
        // The enumerator is used explicitly, and the finally block disposes it even if reporting
        // throws.
        var astNodeEnumerator = astNodeMatch.Node.Children.GetEnumerator();
        try
        {
            while (astNodeEnumerator.MoveNext())
            {
                var node = astNodeEnumerator.Current;
                string value;
                if ((value = node.Value) != null && value == Module1.DecodeString("", 11))
                    continue;
                int? startOffset = node.StartOffset;
                if (startOffset == null) continue;
                var endOffset = node.EndOffset;
                if (endOffset == null) continue;
                // The value can be null here, and Normalize then returns null. As a worked case,
                // Normalize turns "@System . @int" into "System.int": each '@' at the start of a
                // part is dropped and all whitespace is removed.
                DotNetGrammarBase.ReportError(state, ParseErrorLevel.Error,
                    SR.GetString(SRName.CSharpParseErrorIncompleteGenericArgument,
                        IdentifierTextHelper.Normalize(node.Value)), node);
            }
        }
        finally
        {
            if (astNodeEnumerator != null)
                astNodeEnumerator.Dispose();
        }
    }
}
