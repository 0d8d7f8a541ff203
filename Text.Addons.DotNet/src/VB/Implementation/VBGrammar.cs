using QuaneniaSoftware.Products.Text.Addons.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.VB;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using System;
using System.Linq;
namespace QuaneniaSoftware.Text.Languages.VB.Implementation
{
    /// <summary>
    /// Represents the parser definitions for VB.
    /// </summary>
    public partial class VBGrammar : DotNetGrammarBase
    {
        /// <summary>
        /// Processes the logic following a parse failure related to a VB no-match.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        /// <returns>An <see cref="IParserErrorResult"/> representing the result.</returns>
        private IParserErrorResult ProcessNoMatchReported10(IParserState state)
        {
            SkipToBlockEnd(state, 11098, 11123, false, 19.ToString());
            return ParserErrorResults.Continue;
        }

        /// <summary>
        /// Processes the logic following a parse failure related to a VB no-match.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        /// <returns>An <see cref="IParserErrorResult"/> representing the result.</returns>
        private IParserErrorResult ProcessNoMatchReported20(IParserState state)
        {
            SkipToBlockEnd(state, 11098, 11133, false, 9.ToString());
            return ParserErrorResults.Continue;
        }

        /// <summary>
        /// Processes the logic following a parse failure related to a VB no-match.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        /// <returns>An <see cref="IParserErrorResult"/> representing the result.</returns>
        private IParserErrorResult ProcessNoMatchReported30(IParserState state)
        {
            SkipToBlockEnd(state, 11098, 11138, false, 15.ToString(), 15.ToString());
            return ParserErrorResults.Continue;
        }

        /// <summary>
        /// Processes the logic following a parse failure related to a VB no-match.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        /// <returns>An <see cref="IParserErrorResult"/> representing the result.</returns>
        private IParserErrorResult ProcessNoMatchReported40(IParserState state)
        {
            SkipToBlockEnd(state, 11098, 11149, true, 12.ToString());
            return ParserErrorResults.Continue;
        }

        /// <summary>
        /// Processes the logic following a parse failure related to a VB no-match.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        /// <returns>An <see cref="IParserErrorResult"/> representing the result.</returns>
        private IParserErrorResult ProcessNoMatchReported50(IParserState state)
        {
            SkipToBlockEnd(state, 11098, 11160, false, 18.ToString());
            return ParserErrorResults.Continue;
        }

        /// <summary>
        /// Processes the logic following a parse failure related to a VB no-match.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        /// <returns>An <see cref="IParserErrorResult"/> representing the result.</returns>
        private IParserErrorResult ProcessNoMatchReported60(IParserState state)
        {
            SkipToBlockEnd(state, 11098, 11163, true, 5.ToString());
            return ParserErrorResults.Continue;
        }

        /// <summary>
        /// Processes the logic following a parse failure related to a VB no-match.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        /// <returns>An <see cref="IParserErrorResult"/> representing the result.</returns>
        private IParserErrorResult ProcessNoMatchReported70(IParserState state)
        {
            SkipToBlockEnd(state, 11098, 11167, true, 5.ToString());
            return ParserErrorResults.Continue;
        }

        /// <summary>
        /// Processes the logic following a parse failure related to a VB no-match.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        /// <returns>An <see cref="IParserErrorResult"/> representing the result.</returns>
        private IParserErrorResult ProcessNoMatchReported80(IParserState state)
        {
            SkipToBlockEnd(state, 11098, 11171, true, 1.ToString(), 1.ToString());
            return ParserErrorResults.Continue;
        }

        /// <summary>
        /// Processes the logic following a parse failure related to a VB no-match.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        /// <returns>An <see cref="IParserErrorResult"/> representing the result.</returns>
        private IParserErrorResult ProcessNoMatchReported90(IParserState state)
        {
            SkipToBlockEnd(state, 11098, 11172, true, 9.ToString());
            return ParserErrorResults.Continue;
        }

        /// <summary>
        /// Processes the logic following a parse failure related to a VB no-match.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        /// <returns>An <see cref="IParserErrorResult"/> representing the result.</returns>
        private IParserErrorResult ProcessNoMatchReported100(IParserState state)
        {
            SkipToBlockEnd(state, 11098, 11181, false, 14.ToString());
            return ParserErrorResults.Continue;
        }

        /// <summary>
        /// Processes the logic following a parse failure related to a VB no-match.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        /// <returns>An <see cref="IParserErrorResult"/> representing the result.</returns>
        private IParserErrorResult ProcessNoMatchReported110(IParserState state)
        {
            SkipToBlockEnd(state, 11098, 11182, true, 9.ToString());
            return ParserErrorResults.Continue;
        }

        /// <summary>
        /// Processes the logic following a parse failure related to a VB no-match.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        /// <returns>An <see cref="IParserErrorResult"/> representing the result.</returns>
        private IParserErrorResult ProcessNoMatchReported120(IParserState state)
        {
            SkipToBlockEnd(state, 11098, 11183, true, 14.ToString());
            return ParserErrorResults.Continue;
        }

        /// <summary>
        /// Processes the logic following a parse failure related to a VB no-match.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        /// <returns>An <see cref="IParserErrorResult"/> representing the result.</returns>
        private IParserErrorResult ProcessNoMatchReported130(IParserState state)
        {
            SkipToBlockEnd(state, 11098, 11188, true, 9.ToString(), 9.ToString(), 9.ToString());
            return ParserErrorResults.Continue;
        }

        /// <summary>
        /// Processes the logic following a parse failure related to a VB no-match.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        /// <returns>An <see cref="IParserErrorResult"/> representing the result.</returns>
        private IParserErrorResult ProcessNoMatchReported140(IParserState state)
        {
            SkipToBlockEnd(state, 11098, 11195, true, 3.ToString());
            return ParserErrorResults.Continue;
        }

        /// <summary>
        /// Processes the logic following a parse failure related to a VB no-match.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        /// <returns>An <see cref="IParserErrorResult"/> representing the result.</returns>
        private IParserErrorResult ProcessNoMatchReported150(IParserState state)
        {
            SkipToBlockEnd(state, 11098, 11199, true, 7.ToString());
            return ParserErrorResults.Continue;
        }

        /// <summary>
        /// Processes the logic following a parse failure related to a VB no-match.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        /// <returns>An <see cref="IParserErrorResult"/> representing the result.</returns>
        private IParserErrorResult ProcessNoMatchReported160(IParserState state)
        {
            SkipToBlockEnd(state, 11098, 11201, true, 5.ToString());
            return ParserErrorResults.Continue;
        }

        /// <summary>
        /// Processes the logic following a parse failure related to a VB no-match.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        /// <returns>An <see cref="IParserErrorResult"/> representing the result.</returns>
        private IParserErrorResult ProcessNoMatchReported170(IParserState state)
        {
            SkipToBlockEnd(state, null, null, false, 3.ToString(), 3.ToString(), 3.ToString(), 3.ToString(), 3.ToString());
            return ParserErrorResults.Continue;
        }

        /// <summary>
        /// Processes the logic appropriate when the VB/argument-list rule has matched.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        private void ProcessRuleMatchedArgumentList(IParserState state)
        {
            // Check for argument order
            var argMatch = state.AstNodeBuilder.Matches.LastOrDefault();
            if ((argMatch != null)
              && (argMatch.Node != null)
              && (argMatch.Node.HasChildren)
              && (argMatch.Node.Value == 8.ToString()))
            {
                bool usingNamedArgument = false;

                // Check named arguments are listed after positioned arguments
                foreach (var node in argMatch.Node.Children)
                {
                    var argument = node as Argument;
                    if (argument != null)
                    {
                        if (!string.IsNullOrEmpty(argument.Name))
                        {
                            usingNamedArgument = true;
                        }
                        else if ((usingNamedArgument) && (node.HasChildren))
                        {
                            var startToken = state.TokenReader.OffsetToPosition(node.StartOffset.Value);
                            var range = new TextPositionRange(startToken.Line, startToken.Character, startToken.Line, startToken.Character + 1);
                            if (node.Children.Count == 2)
                            {
                                var valueNode = node.Children[1];
                                if (valueNode.Value != null)
                                {
                                    var valueToken = state.TokenReader.OffsetToPosition(valueNode.StartOffset.Value);
                                    range = new TextPositionRange(valueToken.Line, valueToken.Character, valueToken.Line, valueToken.Character + valueNode.Value.Length);
                                }
                            }
                            state.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorArgumentOrder), range));
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Processes the logic appropriate when the VB/attribute-argument-list rule has matched.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        private void ProcessRuleMatchedAttributeArgumentList(IParserState state)
        {
            // Check for argument order
            var argMatch = state.AstNodeBuilder.Matches.LastOrDefault();
            if ((argMatch != null)
              && (argMatch.Node != null)
              && (argMatch.Node.HasChildren)
              && (argMatch.Node.Value == 19.ToString()))
            {
                bool usingNamedArgument = false;

                // Check named arguments are listed after positioned arguments
                foreach (var node in argMatch.Node.Children)
                {
                    var argument = node as AttributeArgument;
                    if (argument != null)
                    {
                        if (!string.IsNullOrEmpty(argument.Name))
                        {
                            usingNamedArgument = true;
                        }
                        else if ((usingNamedArgument) && (node.HasChildren))
                        {
                            var startToken = state.TokenReader.OffsetToPosition(node.StartOffset.Value);
                            var range = new TextPositionRange(startToken.Line, startToken.Character, startToken.Line, startToken.Character + 1);
                            if (node.Children.Count == 2)
                            {
                                var valueNode = node.Children[1];
                                if (valueNode.Value != null)
                                {
                                    var valueToken = state.TokenReader.OffsetToPosition(valueNode.StartOffset.Value);
                                    range = new TextPositionRange(valueToken.Line, valueToken.Character, valueToken.Line, valueToken.Character + valueNode.Value.Length);
                                }
                            }
                            state.ReportError(new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorAttributeArgumentOrder), range));
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Processes the logic appropriate when the VB/character-set rule has matched.
        /// </summary>
        /// <param name="state">The reference to the parsing state.</param>
        private void ProcessRuleMatchedCharacterSet(IParserState state)
        {
            // Check the value
            var match = state.AstNodeBuilder.Matches.LastOrDefault();
            if ((match != null)
              && (match.Node != null)
              && (match.Node.Value != null))
            {
                string value = match.Node.Value.ToUpperInvariant();
                if ((value != 19.ToString())
                  && (value != 19.ToString())
                  && (value != 19.ToString()))
                {
                    state.ReportError(ParseErrorLevel.Error, SR.GetString(SRName.VBParseErrorCharSetInvalid), state.TokenReader.Token);
                }
            }
        }
    }
}
