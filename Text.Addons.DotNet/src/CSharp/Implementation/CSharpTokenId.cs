namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {

	/// <summary>
	/// The token ids of the C# lexer, which <see cref="CSharpTokenReader"/> and <see cref="CSharpGrammar"/> use.
	/// </summary>
	internal static class CSharpTokenId {

		/// <summary>A whitespace token.</summary>
		public const int Whitespace = 10000;
		/// <summary>A line terminator token.</summary>
		public const int LineTerminator = 10001;
		/// <summary>The <c>{</c> token.</summary>
		public const int OpenCurlyBrace = 10002;
		/// <summary>The <c>}</c> token.</summary>
		public const int CloseCurlyBrace = 10003;
		/// <summary>The <c>[</c> token.</summary>
		public const int OpenSquareBrace = 10004;
		/// <summary>The <c>]</c> token.</summary>
		public const int CloseSquareBrace = 10005;
		/// <summary>The <c>(</c> token.</summary>
		public const int OpenParenthesis = 10006;
		/// <summary>The <c>)</c> token.</summary>
		public const int CloseParenthesis = 10007;
		/// <summary>The <c>.</c> token.</summary>
		public const int Dot = 10008;
		/// <summary>The <c>,</c> token.</summary>
		public const int Comma = 10009;
		/// <summary>The <c>:</c> token.</summary>
		public const int Colon = 10010;
		/// <summary>The <c>;</c> token.</summary>
		public const int SemiColon = 10011;
		/// <summary>The <c>?</c> token.</summary>
		public const int Question = 10012;
		/// <summary>The <c>::</c> token.</summary>
		public const int DoubleColon = 10013;
		/// <summary>The <c>=&gt;</c> token.</summary>
		public const int Lambda = 10014;
		/// <summary>A single line comment token.</summary>
		public const int SingleLineComment = 10015;
		/// <summary>A multi line comment token.</summary>
		public const int MultiLineComment = 10016;
		/// <summary>A documentation comment token.</summary>
		public const int DocumentationComment = 10017;
		/// <summary>A comment start token.</summary>
		public const int CommentStart = 10018;
		/// <summary>A comment end token.</summary>
		public const int CommentEnd = 10019;
		/// <summary>A character literal token.</summary>
		public const int CharacterLiteral = 10020;
		/// <summary>A decimal integer literal token.</summary>
		public const int DecimalIntegerLiteral = 10021;
		/// <summary>A hexadecimal integer literal token.</summary>
		public const int HexadecimalIntegerLiteral = 10022;
		/// <summary>A real literal token.</summary>
		public const int RealLiteral = 10023;
		/// <summary>A string literal token.</summary>
		public const int StringLiteral = 10024;
		/// <summary>A verbatim string literal token.</summary>
		public const int VerbatimStringLiteral = 10025;
		/// <summary>A identifier token.</summary>
		public const int Identifier = 10026;
		/// <summary>The <c>abstract</c> keyword.</summary>
		public const int Abstract = 10027;
		/// <summary>The <c>as</c> keyword.</summary>
		public const int As = 10028;
		/// <summary>The <c>base</c> keyword.</summary>
		public const int Base = 10029;
		/// <summary>The <c>bool</c> keyword.</summary>
		public const int Bool = 10030;
		/// <summary>The <c>break</c> keyword.</summary>
		public const int Break = 10031;
		/// <summary>The <c>byte</c> keyword.</summary>
		public const int Byte = 10032;
		/// <summary>The <c>case</c> keyword.</summary>
		public const int Case = 10033;
		/// <summary>The <c>catch</c> keyword.</summary>
		public const int Catch = 10034;
		/// <summary>The <c>char</c> keyword.</summary>
		public const int Char = 10035;
		/// <summary>The <c>checked</c> keyword.</summary>
		public const int Checked = 10036;
		/// <summary>The <c>class</c> keyword.</summary>
		public const int Class = 10037;
		/// <summary>The <c>const</c> keyword.</summary>
		public const int Const = 10038;
		/// <summary>The <c>continue</c> keyword.</summary>
		public const int Continue = 10039;
		/// <summary>The <c>decimal</c> keyword.</summary>
		public const int Decimal = 10040;
		/// <summary>The <c>default</c> keyword.</summary>
		public const int Default = 10041;
		/// <summary>The <c>delegate</c> keyword.</summary>
		public const int Delegate = 10042;
		/// <summary>The <c>do</c> keyword.</summary>
		public const int Do = 10043;
		/// <summary>The <c>double</c> keyword.</summary>
		public const int Double = 10044;
		/// <summary>The <c>dynamic</c> keyword.</summary>
		public const int Dynamic = 10045;
		/// <summary>The <c>else</c> keyword.</summary>
		public const int Else = 10046;
		/// <summary>The <c>enum</c> keyword.</summary>
		public const int Enum = 10047;
		/// <summary>The <c>event</c> keyword.</summary>
		public const int Event = 10048;
		/// <summary>The <c>explicit</c> keyword.</summary>
		public const int Explicit = 10049;
		/// <summary>The <c>extern</c> keyword.</summary>
		public const int Extern = 10050;
		/// <summary>The <c>false</c> keyword.</summary>
		public const int False = 10051;
		/// <summary>The <c>finally</c> keyword.</summary>
		public const int Finally = 10052;
		/// <summary>The <c>fixed</c> keyword.</summary>
		public const int Fixed = 10053;
		/// <summary>The <c>float</c> keyword.</summary>
		public const int Float = 10054;
		/// <summary>The <c>for</c> keyword.</summary>
		public const int For = 10055;
		/// <summary>The <c>foreach</c> keyword.</summary>
		public const int Foreach = 10056;
		/// <summary>The <c>goto</c> keyword.</summary>
		public const int Goto = 10057;
		/// <summary>The <c>if</c> keyword.</summary>
		public const int If = 10058;
		/// <summary>The <c>implicit</c> keyword.</summary>
		public const int Implicit = 10059;
		/// <summary>The <c>in</c> keyword.</summary>
		public const int In = 10060;
		/// <summary>The <c>int</c> keyword.</summary>
		public const int Int = 10061;
		/// <summary>The <c>interface</c> keyword.</summary>
		public const int Interface = 10062;
		/// <summary>The <c>internal</c> keyword.</summary>
		public const int Internal = 10063;
		/// <summary>The <c>is</c> keyword.</summary>
		public const int Is = 10064;
		/// <summary>The <c>lock</c> keyword.</summary>
		public const int Lock = 10065;
		/// <summary>The <c>long</c> keyword.</summary>
		public const int Long = 10066;
		/// <summary>The <c>namespace</c> keyword.</summary>
		public const int Namespace = 10067;
		/// <summary>The <c>new</c> keyword.</summary>
		public const int New = 10068;
		/// <summary>The <c>null</c> keyword.</summary>
		public const int Null = 10069;
		/// <summary>The <c>object</c> keyword.</summary>
		public const int Object = 10070;
		/// <summary>The <c>operator</c> keyword.</summary>
		public const int Operator = 10071;
		/// <summary>The <c>out</c> keyword.</summary>
		public const int Out = 10072;
		/// <summary>The <c>override</c> keyword.</summary>
		public const int Override = 10073;
		/// <summary>The <c>params</c> keyword.</summary>
		public const int Params = 10074;
		/// <summary>The <c>private</c> keyword.</summary>
		public const int Private = 10075;
		/// <summary>The <c>protected</c> keyword.</summary>
		public const int Protected = 10076;
		/// <summary>The <c>public</c> keyword.</summary>
		public const int Public = 10077;
		/// <summary>The <c>readonly</c> keyword.</summary>
		public const int Readonly = 10078;
		/// <summary>The <c>ref</c> keyword.</summary>
		public const int Ref = 10079;
		/// <summary>The <c>return</c> keyword.</summary>
		public const int Return = 10080;
		/// <summary>The <c>sbyte</c> keyword.</summary>
		public const int Sbyte = 10081;
		/// <summary>The <c>sealed</c> keyword.</summary>
		public const int Sealed = 10082;
		/// <summary>The <c>short</c> keyword.</summary>
		public const int Short = 10083;
		/// <summary>The <c>sizeof</c> keyword.</summary>
		public const int Sizeof = 10084;
		/// <summary>The <c>stackalloc</c> keyword.</summary>
		public const int Stackalloc = 10085;
		/// <summary>The <c>static</c> keyword.</summary>
		public const int Static = 10086;
		/// <summary>The <c>string</c> keyword.</summary>
		public const int String = 10087;
		/// <summary>The <c>struct</c> keyword.</summary>
		public const int Struct = 10088;
		/// <summary>The <c>switch</c> keyword.</summary>
		public const int Switch = 10089;
		/// <summary>The <c>this</c> keyword.</summary>
		public const int This = 10090;
		/// <summary>The <c>throw</c> keyword.</summary>
		public const int Throw = 10091;
		/// <summary>The <c>true</c> keyword.</summary>
		public const int True = 10092;
		/// <summary>The <c>try</c> keyword.</summary>
		public const int Try = 10093;
		/// <summary>The <c>typeof</c> keyword.</summary>
		public const int Typeof = 10094;
		/// <summary>The <c>uint</c> keyword.</summary>
		public const int Uint = 10095;
		/// <summary>The <c>ulong</c> keyword.</summary>
		public const int Ulong = 10096;
		/// <summary>The <c>unchecked</c> keyword.</summary>
		public const int Unchecked = 10097;
		/// <summary>The <c>unsafe</c> keyword.</summary>
		public const int Unsafe = 10098;
		/// <summary>The <c>ushort</c> keyword.</summary>
		public const int Ushort = 10099;
		/// <summary>The <c>using</c> keyword.</summary>
		public const int Using = 10100;
		/// <summary>The <c>virtual</c> keyword.</summary>
		public const int Virtual = 10101;
		/// <summary>The <c>void</c> keyword.</summary>
		public const int Void = 10102;
		/// <summary>The <c>volatile</c> keyword.</summary>
		public const int Volatile = 10103;
		/// <summary>The <c>while</c> keyword.</summary>
		public const int While = 10104;
		/// <summary>The <c>add</c> contextual keyword.</summary>
		public const int Add = 10105;
		/// <summary>The <c>alias</c> contextual keyword.</summary>
		public const int Alias = 10106;
		/// <summary>The <c>ascending</c> contextual keyword.</summary>
		public const int Ascending = 10107;
		/// <summary>The <c>by</c> contextual keyword.</summary>
		public const int By = 10108;
		/// <summary>The <c>descending</c> contextual keyword.</summary>
		public const int Descending = 10109;
		/// <summary>The <c>from</c> contextual keyword.</summary>
		public const int From = 10110;
		/// <summary>The <c>get</c> contextual keyword.</summary>
		public const int Get = 10111;
		/// <summary>The <c>global</c> contextual keyword.</summary>
		public const int Global = 10112;
		/// <summary>The <c>group</c> contextual keyword.</summary>
		public const int Group = 10113;
		/// <summary>The <c>into</c> contextual keyword.</summary>
		public const int Into = 10114;
		/// <summary>The <c>join</c> contextual keyword.</summary>
		public const int Join = 10115;
		/// <summary>The <c>let</c> contextual keyword.</summary>
		public const int Let = 10116;
		/// <summary>The <c>on</c> contextual keyword.</summary>
		public const int On = 10117;
		/// <summary>The <c>orderby</c> contextual keyword.</summary>
		public const int Orderby = 10118;
		/// <summary>The <c>partial</c> contextual keyword.</summary>
		public const int Partial = 10119;
		/// <summary>The <c>remove</c> contextual keyword.</summary>
		public const int Remove = 10120;
		/// <summary>The <c>select</c> contextual keyword.</summary>
		public const int Select = 10121;
		/// <summary>The <c>set</c> contextual keyword.</summary>
		public const int Set = 10122;
		/// <summary>The <c>var</c> contextual keyword.</summary>
		public const int Var = 10123;
		/// <summary>The <c>where</c> contextual keyword.</summary>
		public const int Where = 10124;
		/// <summary>The <c>+</c> operator.</summary>
		public const int Plus = 10125;
		/// <summary>The <c>-</c> operator.</summary>
		public const int Minus = 10126;
		/// <summary>The <c>*</c> operator.</summary>
		public const int Multiplication = 10127;
		/// <summary>The <c>/</c> operator.</summary>
		public const int Division = 10128;
		/// <summary>The <c>%</c> operator.</summary>
		public const int Modulus = 10129;
		/// <summary>The <c>&amp;</c> operator.</summary>
		public const int BitwiseAnd = 10130;
		/// <summary>The <c>|</c> operator.</summary>
		public const int BitwiseOr = 10131;
		/// <summary>The <c>^</c> operator.</summary>
		public const int ExclusiveOr = 10132;
		/// <summary>The <c>!</c> operator.</summary>
		public const int Negation = 10133;
		/// <summary>The <c>~</c> operator.</summary>
		public const int OnesComplement = 10134;
		/// <summary>The <c>=</c> operator.</summary>
		public const int Assignment = 10135;
		/// <summary>The <c>&lt;</c> operator.</summary>
		public const int LessThan = 10136;
		/// <summary>The <c>&gt;</c> operator.</summary>
		public const int GreaterThan = 10137;
		/// <summary>The <c>++</c> operator.</summary>
		public const int Increment = 10138;
		/// <summary>The <c>--</c> operator.</summary>
		public const int Decrement = 10139;
		/// <summary>The <c>&amp;&amp;</c> operator.</summary>
		public const int ConditionalAnd = 10140;
		/// <summary>The <c>||</c> operator.</summary>
		public const int ConditionalOr = 10141;
		/// <summary>The <c>??</c> operator.</summary>
		public const int NullCoalescing = 10142;
		/// <summary>The <c>==</c> operator.</summary>
		public const int Equality = 10143;
		/// <summary>The <c>!=</c> operator.</summary>
		public const int Inequality = 10144;
		/// <summary>The <c>&lt;=</c> operator.</summary>
		public const int LessThanOrEqual = 10145;
		/// <summary>The <c>&gt;=</c> operator.</summary>
		public const int GreaterThanOrEqual = 10146;
		/// <summary>The <c>+=</c> operator.</summary>
		public const int AdditionAssignment = 10147;
		/// <summary>The <c>-=</c> operator.</summary>
		public const int SubtractionAssignment = 10148;
		/// <summary>The <c>*=</c> operator.</summary>
		public const int MultiplicationAssignment = 10149;
		/// <summary>The <c>/=</c> operator.</summary>
		public const int DivisionAssignment = 10150;
		/// <summary>The <c>%=</c> operator.</summary>
		public const int ModulusAssignment = 10151;
		/// <summary>The <c>&amp;=</c> operator.</summary>
		public const int AndAssignment = 10152;
		/// <summary>The <c>|=</c> operator.</summary>
		public const int OrAssignment = 10153;
		/// <summary>The <c>^=</c> operator.</summary>
		public const int ExclusiveOrAssignment = 10154;
		/// <summary>The <c>&lt;&lt;=</c> operator.</summary>
		public const int LeftShiftAssignment = 10155;
		/// <summary>The <c>-&gt;</c> operator.</summary>
		public const int PointerAccess = 10156;
		/// <summary>The <c>&lt;&lt;</c> operator.</summary>
		public const int LeftShift = 10157;
		/// <summary>A preprocessor directive.</summary>
		public const int PreprocessorDirective = 10158;
	}
}
