/*
 * Turns Visual Basic source text into tokens by filling the base lexer's single default lexical
 * state with one pattern group per token kind, each tagged with a VBTokenId value and a string
 * key. The constructor does all the work: it sets case-insensitive matching and an Invalid
 * fallback, then calls AddGroup once per token kind in a fixed sequence of trivia, literals,
 * keywords, operators and finally identifiers. Equal-length matches go to the group added first,
 * so that sequence is part of the behavior and not just layout. Nothing is configured after
 * construction, and the class keeps no state of its own beyond what the base class holds.
 */
using QuaneniaSoftware.Text.Lexing.Implementation;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {

	/// <summary>
	/// The VB lexer: a <see cref="DynamicLexer"/>, ignoring letter case, whose patterns give the ids of <see cref="VBTokenId"/>.
	/// </summary>
	/// <remarks>
	/// Where patterns overlap, the longest match wins and keywords are listed before identifiers. <c>ReDim</c> is read as an
	/// identifier (the grammar tells it by its text) and <c>Rem</c> starts a comment.
	/// </remarks>
	public class VBLexer : DynamicLexer {

		/// <summary>Initializes a new instance of the <see cref="VBLexer"/> class.</summary>
		public VBLexer() {
			// Explicit keyword patterns then match in any letter case, so dim, DIM and Dim all
			// give the Dim token; the regex patterns below write their letters (hex digits, the E
			// exponent marker, the type suffixes) in upper case only.
			this.DefaultLexicalState.DefaultCaseSensitivity = CaseSensitivity.Insensitive;
			// Text that no group below can match at a position comes out with this id, for example
			// a % or $ standing alone, a [ with no closing bracket on its line, or a # that starts
			// neither a directive nor a closed date literal.
			this.DefaultLexicalState.DefaultTokenId = VBTokenId.Invalid;
			// Key paired with the fallback id; every other group passes a key that spells its id's
			// name, except EqualsKeyword, whose key is "Equals".
			this.DefaultLexicalState.DefaultTokenKey = "Invalid";

			// Trivia, which the token reader skips
			this.AddGroup(DynamicLexicalPatternType.Regex, VBTokenId.Whitespace, "Whitespace", @"[ \t\f\v]+");
			// CRLF is listed first in the alternation so a Windows line break becomes one
			// LineTerminator of two characters rather than two tokens, while a lone CR or lone LF
			// still forms its own terminator. The whitespace class above leaves out both line
			// break characters, so terminators always stay separate from space runs.
			this.AddGroup(DynamicLexicalPatternType.Regex, VBTokenId.LineTerminator, "LineTerminator", @"\r\n|\r|\n");
			// A lone underscore also matches the identifier pattern at the same length, so it
			// becomes LineContinuation only because this group is added earlier; an underscore
			// followed by letters or digits, as in _name, is longer as an identifier and lexes as
			// one.
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.LineContinuation, "LineContinuation", "_");
			// For text starting with three quotes, this pattern and the single-quote pattern below
			// both run to the end of the line and so tie in length; the documentation id wins only
			// by being added first, and moving it after the single-quote group would turn every
			// ''' line into a SingleLineComment. With just two quotes, only the single-quote
			// pattern matches.
			this.AddGroup(DynamicLexicalPatternType.Regex, VBTokenId.DocumentationComment, "DocumentationComment", @"'''[^\r\n]*");
			// Runs from the apostrophe up to but not including the line break, so the
			// LineTerminator after it is still its own token; an empty comment is just the
			// apostrophe.
			this.AddGroup(DynamicLexicalPatternType.Regex, VBTokenId.SingleLineComment, "SingleLineComment", @"'[^\r\n]*");
			// Rem either takes a space or tab plus the rest of the line, or stands alone, and the
			// lookahead rejects a letter, digit or underscore right after the match. Traces: Rem
			// note becomes one comment to the line end; Remark fails both branches, so the
			// identifier pattern takes the whole word; Rem: gives a three-character RemComment
			// followed by a Colon. A bare Rem ties in length with the identifier match and wins by
			// coming first.
			this.AddGroup(DynamicLexicalPatternType.Regex, VBTokenId.RemComment, "RemComment", @"Rem(?:[ \t][^\r\n]*)?(?![\p{L}\p{Nd}_])");
			// The directive word must follow # and optional spaces or tabs, and the lookahead
			// stops prefixes such as #Ifx or #Endpoint from matching; once accepted, the whole
			// rest of the line is one token. A directive line that could also read as a date
			// literal starts at the same #, but this match runs to the line end while the date
			// stops at its closing #, so it is at least as long and wins ties by coming earlier.
			this.AddGroup(DynamicLexicalPatternType.Regex, VBTokenId.PreprocessorDirective, "PreprocessorDirective", @"\#[ \t]*(?:If|ElseIf|Else|End|Const|Region|ExternalSource|ExternalChecksum)(?![\p{L}\p{Nd}_])[^\r\n]*");

			// Literals
			this.AddGroup(DynamicLexicalPatternType.Regex, VBTokenId.HexadecimalIntegerLiteral, "HexadecimalIntegerLiteral", @"&H[0-9A-F]+(?:US|UI|UL|S|I|L|%|&)?");
			this.AddGroup(DynamicLexicalPatternType.Regex, VBTokenId.OctalIntegerLiteral, "OctalIntegerLiteral", @"&O[0-7]+(?:US|UI|UL|S|I|L|%|&)?");
			// Digits with an optional integer suffix; this also matches the leading digits of
			// every floating literal, so the floating group has to win on length. Traces: 42L is
			// one decimal token; 1.5 is only 1 here but three characters as a float; 1. ends up as
			// decimal 1 and a Dot, because the float pattern needs a digit after the point.
			this.AddGroup(DynamicLexicalPatternType.Regex, VBTokenId.DecimalIntegerLiteral, "DecimalIntegerLiteral", @"[0-9]+(?:US|UI|UL|S|I|L|%|&)?");
			// The first branch needs a decimal point with digits after it, the second covers a
			// plain digit run carrying an exponent or a type character. Traces: .5 beats the
			// one-character Dot; 1E5 and 10D come from the second branch; 5! outruns the
			// ExclamationPoint group; 2E with no exponent digits fails both branches and lexes as
			// decimal 2 plus the identifier E.
			this.AddGroup(DynamicLexicalPatternType.Regex, VBTokenId.FloatingPointLiteral, "FloatingPointLiteral", @"(?:[0-9]+\.[0-9]+|\.[0-9]+)(?:E[+-]?[0-9]+)?[FRD@!#]?|[0-9]+(?:E[+-]?[0-9]+[FRD@!#]?|[FRD@!#])");
			// Exactly one character, or a doubled quote meaning one quote, between quotes and then
			// C. For "a"C this match is four characters against three for the string pattern, so
			// it wins on length; for "ab"C it fails and the text splits into the string "ab" and
			// the identifier C. """"C gives a character literal holding a quote.
			this.AddGroup(DynamicLexicalPatternType.Regex, VBTokenId.CharacterLiteral, "CharacterLiteral", @"""(?:[^""\r\n]|"""")""C");
			// Inside the quotes any character but a quote or line break is taken, and a doubled
			// quote is consumed as a unit, so "a""b" is one six-character token. The closing quote
			// is optional: an unterminated "abc runs to the end of its line and is still a
			// StringLiteral, and neither branch crosses a line break, so it never swallows
			// following lines.
			this.AddGroup(DynamicLexicalPatternType.Regex, VBTokenId.StringLiteral, "StringLiteral", @"""(?:[^""\r\n]|"""")*""?");
			// Needs at least one character between the two # signs and no line break, so ## and an
			// unclosed # do not match here and fall to the Invalid fallback unless a directive
			// matches first.
			this.AddGroup(DynamicLexicalPatternType.Regex, VBTokenId.DateLiteral, "DateLiteral", @"\#[^#\r\n]+\#");

			// Keywords, contextual keywords, punctuation and operators; identifiers are longer or listed after them
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.AddHandler, "AddHandler", "AddHandler");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.AddressOf, "AddressOf", "AddressOf");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Alias, "Alias", "Alias");
			// Longest match settles prefixes: And in Android loses to the seven-character
			// identifier, and AndAlso is one token instead of And followed by Also.
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.And, "And", "And");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.AndAlso, "AndAlso", "AndAlso");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.As, "As", "As");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Boolean, "Boolean", "Boolean");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.ByRef, "ByRef", "ByRef");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Byte, "Byte", "Byte");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.ByVal, "ByVal", "ByVal");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Call, "Call", "Call");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Case, "Case", "Case");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Catch, "Catch", "Catch");
			// The conversion operators from CBool through CUShort arrive as their own keyword ids,
			// not as identifiers naming a function.
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.CBool, "CBool", "CBool");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.CByte, "CByte", "CByte");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.CChar, "CChar", "CChar");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.CDate, "CDate", "CDate");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.CDbl, "CDbl", "CDbl");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.CDec, "CDec", "CDec");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Char, "Char", "Char");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.CInt, "CInt", "CInt");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Class, "Class", "Class");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.CLng, "CLng", "CLng");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.CObj, "CObj", "CObj");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Const, "Const", "Const");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Continue, "Continue", "Continue");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.CSByte, "CSByte", "CSByte");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.CShort, "CShort", "CShort");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.CSng, "CSng", "CSng");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.CStr, "CStr", "CStr");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.CType, "CType", "CType");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.CUInt, "CUInt", "CUInt");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.CULng, "CULng", "CULng");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.CUShort, "CUShort", "CUShort");
			// The Date type keyword never competes with date literals, which begin with # rather
			// than a letter.
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Date, "Date", "Date");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Decimal, "Decimal", "Decimal");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Declare, "Declare", "Declare");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Default, "Default", "Default");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Delegate, "Delegate", "Delegate");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Dim, "Dim", "Dim");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.DirectCast, "DirectCast", "DirectCast");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Do, "Do", "Do");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Double, "Double", "Double");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Each, "Each", "Each");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Else, "Else", "Else");
			// ElseIf is one token because it is longer than Else; Else If with a space gives two
			// tokens.
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.ElseIf, "ElseIf", "ElseIf");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.End, "End", "End");
			// EndIf written as one word yields this single id, while End If with a space yields
			// End and If.
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.EndIf, "EndIf", "EndIf");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Enum, "Enum", "Enum");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Erase, "Erase", "Erase");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Error, "Error", "Error");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Event, "Event", "Event");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Exit, "Exit", "Exit");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.False, "False", "False");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Finally, "Finally", "Finally");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.For, "For", "For");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Friend, "Friend", "Friend");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Function, "Function", "Function");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Get, "Get", "Get");
			// GetType and GetXmlNamespace outrun Get on length, so only a bare Get yields the Get
			// id.
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.GetType, "GetType", "GetType");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.GetXmlNamespace, "GetXmlNamespace", "GetXmlNamespace");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Global, "Global", "Global");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.GoSub, "GoSub", "GoSub");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.GoTo, "GoTo", "GoTo");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Handles, "Handles", "Handles");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.If, "If", "If");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Implements, "Implements", "Implements");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Imports, "Imports", "Imports");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.In, "In", "In");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Inherits, "Inherits", "Inherits");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Integer, "Integer", "Integer");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Interface, "Interface", "Interface");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Is, "Is", "Is");
			// IsNot, IsTrue and IsFalse each beat Is on length; Is Not with a space gives Is and
			// Not.
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.IsNot, "IsNot", "IsNot");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Let, "Let", "Let");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Lib, "Lib", "Lib");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Like, "Like", "Like");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Long, "Long", "Long");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Loop, "Loop", "Loop");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Me, "Me", "Me");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Mod, "Mod", "Mod");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Module, "Module", "Module");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.MustInherit, "MustInherit", "MustInherit");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.MustOverride, "MustOverride", "MustOverride");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.MyBase, "MyBase", "MyBase");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.MyClass, "MyClass", "MyClass");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Namespace, "Namespace", "Namespace");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Narrowing, "Narrowing", "Narrowing");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.New, "New", "New");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Next, "Next", "Next");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Not, "Not", "Not");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Nothing, "Nothing", "Nothing");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.NotInheritable, "NotInheritable", "NotInheritable");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.NotOverridable, "NotOverridable", "NotOverridable");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Object, "Object", "Object");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Of, "Of", "Of");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.On, "On", "On");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Operator, "Operator", "Operator");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Option, "Option", "Option");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Optional, "Optional", "Optional");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Or, "Or", "Or");
			// OrElse is matched whole by length rather than as Or followed by Else.
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.OrElse, "OrElse", "OrElse");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Overloads, "Overloads", "Overloads");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Overridable, "Overridable", "Overridable");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Overrides, "Overrides", "Overrides");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.ParamArray, "ParamArray", "ParamArray");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Partial, "Partial", "Partial");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Private, "Private", "Private");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Property, "Property", "Property");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Protected, "Protected", "Protected");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Public, "Public", "Public");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.RaiseEvent, "RaiseEvent", "RaiseEvent");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.ReadOnly, "ReadOnly", "ReadOnly");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.RemoveHandler, "RemoveHandler", "RemoveHandler");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Resume, "Resume", "Resume");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Return, "Return", "Return");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.SByte, "SByte", "SByte");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Select, "Select", "Select");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Set, "Set", "Set");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Shadows, "Shadows", "Shadows");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Shared, "Shared", "Shared");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Short, "Short", "Short");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Single, "Single", "Single");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Static, "Static", "Static");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Step, "Step", "Step");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Stop, "Stop", "Stop");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.String, "String", "String");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Structure, "Structure", "Structure");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Sub, "Sub", "Sub");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.SyncLock, "SyncLock", "SyncLock");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Then, "Then", "Then");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Throw, "Throw", "Throw");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.To, "To", "To");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.True, "True", "True");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Try, "Try", "Try");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.TryCast, "TryCast", "TryCast");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.TypeOf, "TypeOf", "TypeOf");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.UInteger, "UInteger", "UInteger");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.ULong, "ULong", "ULong");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.UShort, "UShort", "UShort");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Using, "Using", "Using");
			// Old words such as Variant, Wend, GoSub and Let still get keyword ids here, so a name
			// spelled that way lexes as the keyword unless written in brackets.
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Variant, "Variant", "Variant");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Wend, "Wend", "Wend");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.When, "When", "When");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.While, "While", "While");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Widening, "Widening", "Widening");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.With, "With", "With");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.WithEvents, "WithEvents", "WithEvents");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.WriteOnly, "WriteOnly", "WriteOnly");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Xor, "Xor", "Xor");
			// The query and other contextual words from here on also get keyword ids, so a name
			// such as Order, Group or Skip in ordinary code becomes that keyword token rather than
			// an Identifier; only the bracketed form, as in [Order], yields an Identifier.
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.From, "From", "From");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Aggregate, "Aggregate", "Aggregate");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Ascending, "Ascending", "Ascending");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.By, "By", "By");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Custom, "Custom", "Custom");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Descending, "Descending", "Descending");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Distinct, "Distinct", "Distinct");
			// The word Equals gets its own id here, distinct from the Equality id used for the =
			// sign.
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.EqualsKeyword, "Equals", "Equals");
			// Preserve gets a keyword id even though ReDim, the word it follows, is lexed as an
			// identifier.
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Preserve, "Preserve", "Preserve");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Group, "Group", "Group");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Into, "Into", "Into");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.IsFalse, "IsFalse", "IsFalse");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.IsTrue, "IsTrue", "IsTrue");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Order, "Order", "Order");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Join, "Join", "Join");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Mid, "Mid", "Mid");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Skip, "Skip", "Skip");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Take, "Take", "Take");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Until, "Until", "Until");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Where, "Where", "Where");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.OpenParenthesis, "OpenParenthesis", "(");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.CloseParenthesis, "CloseParenthesis", ")");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.OpenCurlyBrace, "OpenCurlyBrace", "{");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.CloseCurlyBrace, "CloseCurlyBrace", "}");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Question, "Question", "?");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.ExclamationPoint, "ExclamationPoint", "!");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Comma, "Comma", ",");
			// Explicit text, not a regex, so this matches only a period and never any character.
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Dot, "Dot", ".");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Colon, "Colon", ":");
			// Longest match makes := one ColonEquals rather than a Colon followed by an Equality.
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.ColonEquals, "ColonEquals", ":=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Ampersand, "Ampersand", "&");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Multiplication, "Multiplication", "*");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Addition, "Addition", "+");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Subtraction, "Subtraction", "-");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Division, "Division", "/");
			// A regular C# string, so "\\" is a single backslash and the token is one character
			// long; the integer-division assignment below is likewise backslash then equals.
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.IntegerDivision, "IntegerDivision", "\\");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Exponentiation, "Exponentiation", "^");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.LessThan, "LessThan", "<");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Equality, "Equality", "=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.GreaterThan, "GreaterThan", ">");
			// <>, <=, << and <<= all start with <; the longest wins, so a<<=b gives one
			// LeftShiftAssignment and a<>b one Inequality.
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.Inequality, "Inequality", "<>");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.LessThanOrEqual, "LessThanOrEqual", "<=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.GreaterThanOrEqual, "GreaterThanOrEqual", ">=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.LeftShift, "LeftShift", "<<");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.RightShift, "RightShift", ">>");
			// &=, the plain Ampersand and the hex and octal literals all start with &; the next
			// character decides which of them can match at all.
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.AmpersandAssignment, "AmpersandAssignment", "&=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.MultiplicationAssignment, "MultiplicationAssignment", "*=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.AdditionAssignment, "AdditionAssignment", "+=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.SubtractionAssignment, "SubtractionAssignment", "-=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.DivisionAssignment, "DivisionAssignment", "/=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.IntegerDivisionAssignment, "IntegerDivisionAssignment", "\\=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.ExponentiationAssignment, "ExponentiationAssignment", "^=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.LeftShiftAssignment, "LeftShiftAssignment", "<<=");
			// >>= beats >> and >= on length, so the right-shift assignment is one token.
			this.AddGroup(DynamicLexicalPatternType.Explicit, VBTokenId.RightShiftAssignment, "RightShiftAssignment", ">>=");
			// Either a bracketed name of any characters except ] and line breaks, which lets
			// keywords serve as names as in [Dim], or a letter or underscore followed by letters,
			// digits and underscores, using Unicode categories so non-ASCII letters and digits
			// count. This group is added last, so a group added after it would lose every
			// equal-length tie with an identifier.
			this.AddGroup(DynamicLexicalPatternType.Regex, VBTokenId.Identifier, "Identifier", @"\[[^\]\r\n]+\]|[\p{L}_][\p{L}\p{Nd}_]*");
		}

		/// <summary>
		/// Wraps one pattern in its own group, stamps it with the token id and key, and appends it
		/// to the default state's group list; groups are appended in call order, so the
		/// constructor's call sequence is the order in which ties are settled.
		/// </summary>
		private void AddGroup(DynamicLexicalPatternType type, int id, string key, string pattern) {
			// The id is set on the group, so every token this group's pattern produces carries it.
			DynamicLexicalPatternGroup group = new DynamicLexicalPatternGroup(type, key, null) { TokenId = id };
			// Each group holds exactly one pattern, so a token kind has no alternatives beyond the
			// alternations written inside its own regex.
			group.Patterns.Add(new DynamicLexicalPattern(pattern));
			// All groups go into the one default state and no other state is created, so no token
			// except a LineTerminator contains a line break: comments, strings, dates, directives
			// and bracketed names all stop before CR or LF.
			this.DefaultLexicalState.LexicalPatternGroups.Add(group);
		}
	}
}
