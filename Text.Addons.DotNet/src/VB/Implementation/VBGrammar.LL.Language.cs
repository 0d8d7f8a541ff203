/*
 * Provides error recovery handlers and default-modifier helpers for a VB grammar that work on a
 * shared IParserState. Each recovery handler calls SkipToBlockEnd with a closing token id, an
 * optional block keyword id and non-terminal keys, and returns Continue whether or not the skip
 * found its target. SkipToBlockEnd advances the state's token reader, keeping a stack of nested
 * blocks and stopping early where a named non-terminal can match. The ApplyDefaultModifiers
 * helpers act on the last AST node match, so they must run after a declaration's node has been
 * built. The define keeps the Conditional SuppressMessage attributes in the build.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation
{
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
  public partial class VBGrammar : DotNetGrammarBase
  {
    private NonTerminal helperNonTerminal1;
    private NonTerminal helperNonTerminal2;
    private NonTerminal helperNonTerminal3;
    private NonTerminal helperNonTerminal4;

    /// <summary>
    /// Skips tokens until the outermost expected end sequence is at the lookahead, a statement end
    /// is reached with no block and no keys, or a keyed non-terminal can match; returns true then,
    /// leaving that token unconsumed, and false at end of input.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    private static Boolean SkipToBlockEnd(IParserState state, Nullable<Int32> endTokenId, Nullable<Int32> blockTokenId, Boolean waitForStatementEnd, params String[] nonTerminalKeys)
    {
      // Stack of expected end sequences with the innermost at index 0; null means only statement
      // ends are looked for.
      List<Int32[]> blockEnds = null;
      if (endTokenId.HasValue)
      {
        blockEnds = new List<Int32[]>();
        if (blockTokenId.HasValue)
          blockEnds.Insert(0, new Int32[] { endTokenId.Value, blockTokenId.Value });
        else
          blockEnds.Insert(0, new Int32[] { endTokenId.Value });
      }

      NonTerminal[] nonTerminals = DotNetGrammarBase.GetNonTerminals(state, nonTerminalKeys);

      while (!state.TokenReader.IsAtEnd)
      {
        if (blockEnds != null)
        {
          if (state.TokenReader.LookAheadToken.Id == blockEnds[0][0])
          {
            // A one-element entry matches on its single token; a two-element entry also needs the
            // second lookahead token to equal its block keyword.
            if (blockEnds[0].Length == 1 || IdOf(state.TokenReader.GetLookAheadToken(2)) == blockEnds[0][1])
            {
              // For example, from [[11098, 11117]], a nested 11117 pushes a second entry; the
              // first 11098 11117 pops it and skips both tokens, and the next one empties the
              // stack and returns true.
              blockEnds.RemoveAt(0);
              if (blockEnds.Count == 0)
                return true;
              // The End of a nested block is skipped with its keyword, which would otherwise open the block again
              state.TokenReader.Advance();
            }
            else if (state.TokenReader.LookAheadToken.Id == 11098)
            {
              // The top end id matched but the following token is not the expected keyword; these
              // two advances plus the one at the loop's end skip three tokens.
              state.TokenReader.Advance();
              state.TokenReader.Advance();
            }
          }
          else
          {
            Int32 tokenId = state.TokenReader.LookAheadToken.Id;
            switch (tokenId)
            {
              // A statement end ends the wait, so non-terminal matching starts from here on, even
              // inside nested blocks.
              case 11001:
              case 11011:
                waitForStatementEnd = false;
                break;
              case 11098:
                // Returns only when the outermost target itself is 11098.
                if (endTokenId.HasValue && endTokenId.Value == 11098)
                  return true;
                break;
              case 11052:
              case 11073:
              case 11100:
              case 11103:
              case 11109:
              case 11110:
              case 11117:
              case 11123:
              case 11133:
              case 11138:
              case 11149:
              case 11160:
              case 11163:
              case 11167:
              case 11171:
              case 11172:
              case 11181:
              case 11182:
              case 11183:
              case 11188:
              case 11195:
              case 11199:
              case 11201:
                // A nested block opener pushes its own end sequence, which must be closed before
                // the outer one can end the skip.
                blockEnds.Insert(0, new Int32[] { 11098, tokenId });
                break;
            }
          }
        }
        else if ((state.TokenReader.LookAheadToken.Id == 11001) || (state.TokenReader.LookAheadToken.Id == 11011))
        {
          // Without a block to skip, the statement end stops the skip unless a named non-terminal is to be found
          waitForStatementEnd = false;
          if (nonTerminals.Length == 0)
            return true;
        }

        // While waiting for a statement end, no non-terminal is tried, so a match inside the
        // broken statement cannot stop the skip.
        if (!waitForStatementEnd)
        {
          foreach (NonTerminal nonTerminal in nonTerminals)
          {
            if (nonTerminal.CanMatch(state))
              return true;
          }
        }

        state.TokenReader.Advance();
      }

      // Input ran out before any stop condition was met.
      return false;
    }

    /// <summary>
    /// With no parent kind, a type declaration without access modifiers gets Assembly; member rules
    /// are the same as within a class except that fields also get Private.
    /// </summary>
    private static void ApplyDefaultModifiersAtTopLevel(IParserState state)
    {
      ApplyDefaultModifiers(state, default(Nullable<TypeDeclarationKind>), false);
    }

    /// <summary>
    /// Fills in modifiers on the last matched node; nothing changes when there is no match or node,
    /// or the node is neither a type nor a member declaration.
    /// </summary>
    private static void ApplyDefaultModifiers(IParserState state, Nullable<TypeDeclarationKind> parentKind, Boolean isModule)
    {
      IAstNodeMatch match = state.AstNodeBuilder.Matches.LastOrDefault();
      if (match == null || match.Node == null)
        return;

      TypeDeclaration typeDeclaration = match.Node as TypeDeclaration;
      if (typeDeclaration != null)
      {
        // Only declarations with no access bits set receive a default; nested types get Public.
        if ((typeDeclaration.Modifiers & Modifiers.AccessMask) == 0)
        {
          if (parentKind.HasValue)
            typeDeclaration.Modifiers |= Modifiers.Public;
          else
            typeDeclaration.Modifiers |= Modifiers.Assembly;
        }
        return;
      }

      TypeMemberDeclaration memberDeclaration = match.Node as TypeMemberDeclaration;
      if (memberDeclaration == null)
        return;

      switch (memberDeclaration.Kind)
      {
        case TypeMemberDeclarationKind.Constructor:
          // Static constructors get no access default and no further change; other constructors
          // skip the module Static step but still get an access default.
          if ((memberDeclaration.Modifiers & Modifiers.Static) == Modifiers.Static)
            return;
          break;

        // Enumeration and interface members are left without any added modifiers.
        case TypeMemberDeclarationKind.EnumerationMember:
        case TypeMemberDeclarationKind.InterfaceEvent:
        case TypeMemberDeclarationKind.InterfaceMethod:
        case TypeMemberDeclarationKind.InterfaceProperty:
          return;

        default:
          if (isModule)
            memberDeclaration.Modifiers |= Modifiers.Static;
          break;
      }

      if ((memberDeclaration.Modifiers & Modifiers.AccessMask) != 0)
        return;

      // A field in a Structure becomes Public and one elsewhere becomes Private; for example, a
      // Sub in a module with no access modifier ends with Static and Public.
      if (memberDeclaration.Kind == TypeMemberDeclarationKind.Field && !(parentKind.HasValue && parentKind.Value == TypeDeclarationKind.Structure))
        memberDeclaration.Modifiers |= Modifiers.Private;
      else
        memberDeclaration.Modifiers |= Modifiers.Public;
    }

    private static void ApplyDefaultModifiersInClass(IParserState state)
    {
      ApplyDefaultModifiers(state, TypeDeclarationKind.Class, false);
    }

    private static void ApplyDefaultModifiersInInterface(IParserState state)
    {
      ApplyDefaultModifiers(state, TypeDeclarationKind.Interface, false);
    }

    private static void ApplyDefaultModifiersInModule(IParserState state)
    {
      // Modules pass Class as the parent kind, so their fields default to Private while every
      // member except constructors and the excluded kinds gains Static.
      ApplyDefaultModifiers(state, TypeDeclarationKind.Class, true);
    }

    private static void ApplyDefaultModifiersInStructure(IParserState state)
    {
      ApplyDefaultModifiers(state, TypeDeclarationKind.Structure, false);
    }

    private IParserErrorResult RecoverToStatementEnd(IParserState state)
    {
      // Passing true waits for the statement end before trying the keyed non-terminal; with no end
      // id, the skip stops at that point when the key yields no non-terminals.
      SkipToBlockEnd(state, default(Nullable<Int32>), default(Nullable<Int32>), true, "Outlining_Property");
      return ParserErrorResults.Continue;
    }

    private IParserErrorResult RecoverToBlockEnd11052(IParserState state)
    {
      SkipToBlockEnd(state, new Nullable<Int32>(11098), new Nullable<Int32>(11052), true, "Outlining_Region");
      return ParserErrorResults.Continue;
    }

    private IParserErrorResult RecoverToToken11130(IParserState state)
    {
      SkipToBlockEnd(state, new Nullable<Int32>(11130), default(Nullable<Int32>), true, "Outlining_Statements");
      return ParserErrorResults.Continue;
    }

    private IParserErrorResult RecoverToBlockEnd11073(IParserState state)
    {
      // Passing false lets the keyed non-terminal stop the skip from the first token, before any
      // statement end is seen.
      SkipToBlockEnd(state, new Nullable<Int32>(11098), new Nullable<Int32>(11073), false, "Outlining_Delegate");
      return ParserErrorResults.Continue;
    }

    private IParserErrorResult RecoverToBlockEnd11100(IParserState state)
    {
      SkipToBlockEnd(state, new Nullable<Int32>(11098), new Nullable<Int32>(11100), false, "Outlining_SelectCase");
      return ParserErrorResults.Continue;
    }

    private IParserErrorResult RecoverToBlockEnd11103(IParserState state)
    {
      SkipToBlockEnd(state, new Nullable<Int32>(11098), new Nullable<Int32>(11103), false, "Outlining_Enum");
      return ParserErrorResults.Continue;
    }

    private IParserErrorResult RecoverToToken11141(IParserState state)
    {
      SkipToBlockEnd(state, new Nullable<Int32>(11141), default(Nullable<Int32>), true, "Outlining_Namespace");
      return ParserErrorResults.Continue;
    }

    private IParserErrorResult RecoverToBlockEnd11109(IParserState state)
    {
      SkipToBlockEnd(state, new Nullable<Int32>(11098), new Nullable<Int32>(11109), true, "Outlining_Method");
      return ParserErrorResults.Continue;
    }

    private IParserErrorResult RecoverToBlockEnd11110(IParserState state)
    {
      SkipToBlockEnd(state, new Nullable<Int32>(11098), new Nullable<Int32>(11110), true, "Outlining_Module");
      return ParserErrorResults.Continue;
    }

    private IParserErrorResult RecoverToBlockEnd11117(IParserState state)
    {
      // Either keyed non-terminal can stop the skip once a statement end has been passed.
      SkipToBlockEnd(state, new Nullable<Int32>(11098), new Nullable<Int32>(11117), true, "Outlining_If", "Outlining_Select");
      return ParserErrorResults.Continue;
    }
  }
}
