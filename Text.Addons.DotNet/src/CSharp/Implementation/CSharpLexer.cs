/*
 * Turns C# source text into tokens by adding one pattern group per token kind to the default
 * lexical state of a DynamicLexer, each group tagged with a CSharpTokenId value and a matching
 * string key. The constructor sets state-wide defaults first. It then adds, in this order, trivia,
 * literals, keywords and contextual keywords, punctuation and operators, and identifiers last, all
 * through the private AddGroup helper. Regex groups cover text whose shape varies, such as
 * comments, literals and names. Explicit groups match one fixed word or symbol.
 */
using QuaneniaSoftware.Text.Lexing.Implementation;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {

	/// <summary>
	/// The C# lexer: a <see cref="DynamicLexer"/> whose patterns give the ids of <see cref="CSharpTokenId"/>.
	/// </summary>
	/// <remarks>
	/// Where patterns overlap, the longest match wins, so <c>integer</c> is an identifier and <c>&gt;&gt;=</c> is read as
	/// <c>&gt;</c> followed by <c>&gt;=</c> (the grammar puts shifts together, for generic type arguments).
	/// </remarks>
	public class CSharpLexer : DynamicLexer {

		/// <summary>Initializes a new instance of the <see cref="CSharpLexer"/> class.</summary>
		public CSharpLexer() {
			// Matching depends on case, so Class, NULL or Int are not keywords and fall through to
			// the identifier pattern.
			this.DefaultLexicalState.DefaultCaseSensitivity = CaseSensitivity.Sensitive;
			// The state-wide fallback is the identifier id and key, the same pair the final group
			// registers.
			this.DefaultLexicalState.DefaultTokenId = CSharpTokenId.Identifier;
			this.DefaultLexicalState.DefaultTokenKey = "Identifier";

			// Trivia, which the token reader skips
			this.AddGroup(DynamicLexicalPatternType.Regex, CSharpTokenId.Whitespace, "Whitespace", @"[ \t\f\v]+");
			// CRLF is tried first in the alternation, so a Windows line break is one token. The
			// sequence \n\r gives two LineTerminator tokens, \n and then \r.
			this.AddGroup(DynamicLexicalPatternType.Regex, CSharpTokenId.LineTerminator, "LineTerminator", @"\r\n|\r|\n");
			// This pattern and the two-slash one after it match a line starting with three slashes
			// to the same length. Which of the two ids the line gets therefore depends on how that
			// tie is settled, and this group is added first.
			this.AddGroup(DynamicLexicalPatternType.Regex, CSharpTokenId.DocumentationComment, "DocumentationComment", @"///[^\r\n]*");
			this.AddGroup(DynamicLexicalPatternType.Regex, CSharpTokenId.SingleLineComment, "SingleLineComment", @"//[^\r\n]*");
			this.AddGroup(DynamicLexicalPatternType.Regex, CSharpTokenId.MultiLineComment, "MultiLineComment", @"/\*(?:[^*]|\*(?!/))*(?:\*/)?");
			// The # need not start the line, and everything after it up to the line break is one
			// token, including a trailing comment.
			this.AddGroup(DynamicLexicalPatternType.Regex, CSharpTokenId.PreprocessorDirective, "PreprocessorDirective", @"\#[^\r\n]*");

			// Literals
			this.AddGroup(DynamicLexicalPatternType.Regex, CSharpTokenId.CharacterLiteral, "CharacterLiteral", @"'(?:[^'\\\r\n]|\\.)*'?");
			// Works like the character literal with double quotes: "a\"b" is one token, and an
			// unclosed string ends at the line break instead of taking in the next line.
			this.AddGroup(DynamicLexicalPatternType.Regex, CSharpTokenId.StringLiteral, "StringLiteral", @"""(?:[^""\\\r\n]|\\.)*""?");
			// Unlike the regular string, this one may span lines, and a doubled quote belongs to
			// the text, so @"a""b" is a single token. Without a closing quote it runs to the end
			// of the text.
			this.AddGroup(DynamicLexicalPatternType.Regex, CSharpTokenId.VerbatimStringLiteral, "VerbatimStringLiteral", @"@""(?:[^""]|"""")*""?");
			// An optional suffix of u, l, ul or lu, in any case, belongs to the token, so 0xFFul
			// is one token. A bare 0x fails here and lexes as decimal 0 followed by identifier x.
			this.AddGroup(DynamicLexicalPatternType.Regex, CSharpTokenId.HexadecimalIntegerLiteral, "HexadecimalIntegerLiteral", @"0[xX][0-9a-fA-F]+(?:[uU][lL]?|[lL][uU]?)?");
			// Takes the same suffixes as hex. Digits followed by an exponent or an f, d or m
			// suffix, such as 5f or 1e3, match longer as a real, while 5u stays here.
			this.AddGroup(DynamicLexicalPatternType.Regex, CSharpTokenId.DecimalIntegerLiteral, "DecimalIntegerLiteral", @"[0-9]+(?:[uU][lL]?|[lL][uU]?)?");
			// The first branch needs digits after a dot, with digits before it optional. The
			// second takes plain digits only when an exponent or suffix follows. Traced: 1.5e3f is
			// one real; 10 matches only the decimal pattern; 1. is decimal 1 then Dot, since no
			// digit follows the dot; .5 beats the lone Dot by length; 1e with no exponent digits
			// is decimal 1 then identifier e.
			this.AddGroup(DynamicLexicalPatternType.Regex, CSharpTokenId.RealLiteral, "RealLiteral", @"(?:[0-9]+\.[0-9]+|\.[0-9]+)(?:[eE][+-]?[0-9]+)?[fFdDmM]?|[0-9]+(?:[eE][+-]?[0-9]+[fFdDmM]?|[fFdDmM])");

			// Keywords, contextual keywords, punctuation and operators; identifiers are longer or listed after them
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Abstract, "Abstract", "abstract");
			// Short keywords are prefixes of longer words. On its own, as lexes as As, but
			// ascending matches longer as its own keyword and assembly as an identifier.
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.As, "As", "as");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Base, "Base", "base");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Bool, "Bool", "bool");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Break, "Break", "break");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Byte, "Byte", "byte");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Case, "Case", "case");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Catch, "Catch", "catch");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Char, "Char", "char");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Checked, "Checked", "checked");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Class, "Class", "class");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Const, "Const", "const");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Continue, "Continue", "continue");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Decimal, "Decimal", "decimal");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Default, "Default", "default");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Delegate, "Delegate", "delegate");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Do, "Do", "do");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Double, "Double", "double");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Dynamic, "Dynamic", "dynamic");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Else, "Else", "else");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Enum, "Enum", "enum");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Event, "Event", "event");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Explicit, "Explicit", "explicit");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Extern, "Extern", "extern");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.False, "False", "false");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Finally, "Finally", "finally");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Fixed, "Fixed", "fixed");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Float, "Float", "float");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.For, "For", "for");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Foreach, "Foreach", "foreach");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Goto, "Goto", "goto");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.If, "If", "if");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Implicit, "Implicit", "implicit");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.In, "In", "in");
			// int, interface and internal share a start. interface matches nine characters and
			// beats int, while intern matches only as an identifier.
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Int, "Int", "int");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Interface, "Interface", "interface");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Internal, "Internal", "internal");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Is, "Is", "is");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Lock, "Lock", "lock");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Long, "Long", "long");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Namespace, "Namespace", "namespace");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.New, "New", "new");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Null, "Null", "null");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Object, "Object", "object");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Operator, "Operator", "operator");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Out, "Out", "out");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Override, "Override", "override");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Params, "Params", "params");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Private, "Private", "private");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Protected, "Protected", "protected");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Public, "Public", "public");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Readonly, "Readonly", "readonly");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Ref, "Ref", "ref");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Return, "Return", "return");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Sbyte, "Sbyte", "sbyte");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Sealed, "Sealed", "sealed");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Short, "Short", "short");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Sizeof, "Sizeof", "sizeof");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Stackalloc, "Stackalloc", "stackalloc");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Static, "Static", "static");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.String, "String", "string");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Struct, "Struct", "struct");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Switch, "Switch", "switch");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.This, "This", "this");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Throw, "Throw", "throw");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.True, "True", "true");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Try, "Try", "try");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Typeof, "Typeof", "typeof");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Uint, "Uint", "uint");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Ulong, "Ulong", "ulong");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Unchecked, "Unchecked", "unchecked");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Unsafe, "Unsafe", "unsafe");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Ushort, "Ushort", "ushort");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Using, "Using", "using");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Virtual, "Virtual", "virtual");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Void, "Void", "void");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Volatile, "Volatile", "volatile");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.While, "While", "while");
			// The contextual keywords from here on are registered as fixed words too. So a
			// variable named select or a local named from lexes as Select or From and never as
			// Identifier, wherever the word appears.
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Add, "Add", "add");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Alias, "Alias", "alias");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Ascending, "Ascending", "ascending");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.By, "By", "by");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Descending, "Descending", "descending");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.From, "From", "from");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Get, "Get", "get");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Global, "Global", "global");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Group, "Group", "group");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Into, "Into", "into");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Join, "Join", "join");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Let, "Let", "let");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.On, "On", "on");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Orderby, "Orderby", "orderby");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Partial, "Partial", "partial");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Remove, "Remove", "remove");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Select, "Select", "select");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Set, "Set", "set");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Var, "Var", "var");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Where, "Where", "where");
			// Symbols share prefixes, and the longest match wins: :: beats :, => beats =, and ->
			// beats a lone minus.
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.OpenCurlyBrace, "OpenCurlyBrace", "{");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.CloseCurlyBrace, "CloseCurlyBrace", "}");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.OpenSquareBrace, "OpenSquareBrace", "[");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.CloseSquareBrace, "CloseSquareBrace", "]");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.OpenParenthesis, "OpenParenthesis", "(");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.CloseParenthesis, "CloseParenthesis", ")");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Dot, "Dot", ".");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Comma, "Comma", ",");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Colon, "Colon", ":");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.SemiColon, "SemiColon", ";");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Question, "Question", "?");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.DoubleColon, "DoubleColon", "::");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Lambda, "Lambda", "=>");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Plus, "Plus", "+");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Minus, "Minus", "-");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Multiplication, "Multiplication", "*");
			// A slash followed by a slash or a star goes to the longer comment patterns, and /= to
			// division assignment, so this id covers only a lone slash.
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Division, "Division", "/");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Modulus, "Modulus", "%");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.BitwiseAnd, "BitwiseAnd", "&");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.BitwiseOr, "BitwiseOr", "|");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.ExclusiveOr, "ExclusiveOr", "^");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Negation, "Negation", "!");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.OnesComplement, "OnesComplement", "~");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Assignment, "Assignment", "=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.LessThan, "LessThan", "<");
			// No group exists for >> or >>=, so a >> 2 yields two GreaterThan tokens. The left
			// shifts << and <<= have their own ids below, so the two shift directions arrive in
			// different shapes.
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.GreaterThan, "GreaterThan", ">");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Increment, "Increment", "++");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Decrement, "Decrement", "--");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.ConditionalAnd, "ConditionalAnd", "&&");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.ConditionalOr, "ConditionalOr", "||");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.NullCoalescing, "NullCoalescing", "??");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Equality, "Equality", "==");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.Inequality, "Inequality", "!=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.LessThanOrEqual, "LessThanOrEqual", "<=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.GreaterThanOrEqual, "GreaterThanOrEqual", ">=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.AdditionAssignment, "AdditionAssignment", "+=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.SubtractionAssignment, "SubtractionAssignment", "-=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.MultiplicationAssignment, "MultiplicationAssignment", "*=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.DivisionAssignment, "DivisionAssignment", "/=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.ModulusAssignment, "ModulusAssignment", "%=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.AndAssignment, "AndAssignment", "&=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.OrAssignment, "OrAssignment", "|=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.ExclusiveOrAssignment, "ExclusiveOrAssignment", "^=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.LeftShiftAssignment, "LeftShiftAssignment", "<<=");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.PointerAccess, "PointerAccess", "->");
			this.AddGroup(DynamicLexicalPatternType.Explicit, CSharpTokenId.LeftShift, "LeftShift", "<<");
			// A leading @ makes a verbatim name such as @class one Identifier token, since no
			// keyword pattern starts with @. A name may start with a letter in any script or an
			// underscore, and decimal digits may follow, so _1 is an identifier while 1a is
			// decimal 1 then identifier a. Equal-length ties such as int follow the order noted
			// above, so this group stays after every keyword.
			this.AddGroup(DynamicLexicalPatternType.Regex, CSharpTokenId.Identifier, "Identifier", @"@?[\p{L}_][\p{L}\p{Nd}_]*");
		}

		/// <summary>
		/// Wraps one pattern in a new group and appends it to the default lexical state, so each
		/// call yields one group holding one pattern and the groups keep the order of the calls.
		/// The key names the group, and the object initializer sets TokenId after construction. The
		/// type decides whether the pattern text is read as a regex or as a fixed word.
		/// </summary>
		private void AddGroup(DynamicLexicalPatternType type, int id, string key, string pattern) {
			DynamicLexicalPatternGroup group = new DynamicLexicalPatternGroup(type, key, null) { TokenId = id };
			group.Patterns.Add(new DynamicLexicalPattern(pattern));
			this.DefaultLexicalState.LexicalPatternGroups.Add(group);
		}
	}
}
