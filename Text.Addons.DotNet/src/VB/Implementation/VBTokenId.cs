namespace QuaneniaSoftware.Text.Languages.VB.Implementation {

	/// <summary>
	/// The token ids of the VB lexer, which <see cref="VBTokenReader"/> and <see cref="VBGrammar"/> use.
	/// </summary>
	/// <remarks>The keywords follow each other in alphabetical order, from <see cref="AddHandler"/> to <see cref="Xor"/>.</remarks>
	internal static class VBTokenId {

		/// <summary>A whitespace token.</summary>
		public const int Whitespace = 11000;
		/// <summary>A line terminator token.</summary>
		public const int LineTerminator = 11001;
		/// <summary>A line continuation (<c>_</c>) token.</summary>
		public const int LineContinuation = 11002;
		/// <summary>The <c>(</c> token.</summary>
		public const int OpenParenthesis = 11003;
		/// <summary>The <c>)</c> token.</summary>
		public const int CloseParenthesis = 11004;
		/// <summary>The <c>{</c> token.</summary>
		public const int OpenCurlyBrace = 11005;
		/// <summary>The <c>}</c> token.</summary>
		public const int CloseCurlyBrace = 11006;
		/// <summary>The <c>?</c> token.</summary>
		public const int Question = 11007;
		/// <summary>The <c>!</c> token.</summary>
		public const int ExclamationPoint = 11008;
		/// <summary>The <c>,</c> token.</summary>
		public const int Comma = 11009;
		/// <summary>The <c>.</c> token.</summary>
		public const int Dot = 11010;
		/// <summary>The <c>:</c> token.</summary>
		public const int Colon = 11011;
		/// <summary>The <c>:=</c> token.</summary>
		public const int ColonEquals = 11012;
		/// <summary>A character that starts no token.</summary>
		public const int Invalid = 11013;
		/// <summary>A documentation comment (<c>'''</c>) token.</summary>
		public const int DocumentationComment = 11017;
		/// <summary>A comment (<c>'</c>) token.</summary>
		public const int SingleLineComment = 11018;
		/// <summary>A <c>Rem</c> comment token.</summary>
		public const int RemComment = 11019;
		/// <summary>A decimal integer literal token.</summary>
		public const int DecimalIntegerLiteral = 11022;
		/// <summary>A hexadecimal integer literal token.</summary>
		public const int HexadecimalIntegerLiteral = 11023;
		/// <summary>An octal integer literal token.</summary>
		public const int OctalIntegerLiteral = 11024;
		/// <summary>A floating point literal token.</summary>
		public const int FloatingPointLiteral = 11025;
		/// <summary>A character literal token.</summary>
		public const int CharacterLiteral = 11026;
		/// <summary>A string literal token.</summary>
		public const int StringLiteral = 11027;
		/// <summary>A date literal token.</summary>
		public const int DateLiteral = 11028;
		/// <summary>The <c>From</c> contextual keyword.</summary>
		public const int From = 11029;
		/// <summary>An XML literal token.</summary>
		public const int XmlLiteral = 11030;
		/// <summary>An identifier token.</summary>
		public const int Identifier = 11031;
		/// <summary>The <c>Aggregate</c> contextual keyword.</summary>
		public const int Aggregate = 11032;
		/// <summary>The <c>Ascending</c> contextual keyword.</summary>
		public const int Ascending = 11033;
		/// <summary>The <c>By</c> contextual keyword.</summary>
		public const int By = 11034;
		/// <summary>The <c>Custom</c> contextual keyword.</summary>
		public const int Custom = 11035;
		/// <summary>The <c>Descending</c> contextual keyword.</summary>
		public const int Descending = 11036;
		/// <summary>The <c>Distinct</c> contextual keyword.</summary>
		public const int Distinct = 11037;
		/// <summary>The <c>Equals</c> contextual keyword.</summary>
		public const int EqualsKeyword = 11038;
		/// <summary>The <c>Preserve</c> contextual keyword.</summary>
		public const int Preserve = 11039;
		/// <summary>The <c>Group</c> contextual keyword.</summary>
		public const int Group = 11040;
		/// <summary>The <c>Into</c> contextual keyword.</summary>
		public const int Into = 11041;
		/// <summary>The <c>IsFalse</c> contextual keyword.</summary>
		public const int IsFalse = 11042;
		/// <summary>The <c>IsTrue</c> contextual keyword.</summary>
		public const int IsTrue = 11043;
		/// <summary>The <c>Order</c> contextual keyword.</summary>
		public const int Order = 11044;
		/// <summary>The <c>Join</c> contextual keyword.</summary>
		public const int Join = 11045;
		/// <summary>The <c>Mid</c> contextual keyword.</summary>
		public const int Mid = 11046;
		/// <summary>The <c>Skip</c> contextual keyword.</summary>
		public const int Skip = 11047;
		/// <summary>The <c>Take</c> contextual keyword.</summary>
		public const int Take = 11048;
		/// <summary>The <c>Until</c> contextual keyword.</summary>
		public const int Until = 11049;
		/// <summary>The <c>Where</c> contextual keyword.</summary>
		public const int Where = 11050;
		/// <summary>The <c>AddHandler</c> keyword.</summary>
		public const int AddHandler = 11052;
		/// <summary>The <c>AddressOf</c> keyword.</summary>
		public const int AddressOf = 11053;
		/// <summary>The <c>Alias</c> keyword.</summary>
		public const int Alias = 11054;
		/// <summary>The <c>And</c> keyword.</summary>
		public const int And = 11055;
		/// <summary>The <c>AndAlso</c> keyword.</summary>
		public const int AndAlso = 11056;
		/// <summary>The <c>As</c> keyword.</summary>
		public const int As = 11057;
		/// <summary>The <c>Boolean</c> keyword.</summary>
		public const int Boolean = 11058;
		/// <summary>The <c>ByRef</c> keyword.</summary>
		public const int ByRef = 11059;
		/// <summary>The <c>Byte</c> keyword.</summary>
		public const int Byte = 11060;
		/// <summary>The <c>ByVal</c> keyword.</summary>
		public const int ByVal = 11061;
		/// <summary>The <c>Call</c> keyword.</summary>
		public const int Call = 11062;
		/// <summary>The <c>Case</c> keyword.</summary>
		public const int Case = 11063;
		/// <summary>The <c>Catch</c> keyword.</summary>
		public const int Catch = 11064;
		/// <summary>The <c>CBool</c> keyword.</summary>
		public const int CBool = 11065;
		/// <summary>The <c>CByte</c> keyword.</summary>
		public const int CByte = 11066;
		/// <summary>The <c>CChar</c> keyword.</summary>
		public const int CChar = 11067;
		/// <summary>The <c>CDate</c> keyword.</summary>
		public const int CDate = 11068;
		/// <summary>The <c>CDbl</c> keyword.</summary>
		public const int CDbl = 11069;
		/// <summary>The <c>CDec</c> keyword.</summary>
		public const int CDec = 11070;
		/// <summary>The <c>Char</c> keyword.</summary>
		public const int Char = 11071;
		/// <summary>The <c>CInt</c> keyword.</summary>
		public const int CInt = 11072;
		/// <summary>The <c>Class</c> keyword.</summary>
		public const int Class = 11073;
		/// <summary>The <c>CLng</c> keyword.</summary>
		public const int CLng = 11074;
		/// <summary>The <c>CObj</c> keyword.</summary>
		public const int CObj = 11075;
		/// <summary>The <c>Const</c> keyword.</summary>
		public const int Const = 11076;
		/// <summary>The <c>Continue</c> keyword.</summary>
		public const int Continue = 11077;
		/// <summary>The <c>CSByte</c> keyword.</summary>
		public const int CSByte = 11078;
		/// <summary>The <c>CShort</c> keyword.</summary>
		public const int CShort = 11079;
		/// <summary>The <c>CSng</c> keyword.</summary>
		public const int CSng = 11080;
		/// <summary>The <c>CStr</c> keyword.</summary>
		public const int CStr = 11081;
		/// <summary>The <c>CType</c> keyword.</summary>
		public const int CType = 11082;
		/// <summary>The <c>CUInt</c> keyword.</summary>
		public const int CUInt = 11083;
		/// <summary>The <c>CULng</c> keyword.</summary>
		public const int CULng = 11084;
		/// <summary>The <c>CUShort</c> keyword.</summary>
		public const int CUShort = 11085;
		/// <summary>The <c>Date</c> keyword.</summary>
		public const int Date = 11086;
		/// <summary>The <c>Decimal</c> keyword.</summary>
		public const int Decimal = 11087;
		/// <summary>The <c>Declare</c> keyword.</summary>
		public const int Declare = 11088;
		/// <summary>The <c>Default</c> keyword.</summary>
		public const int Default = 11089;
		/// <summary>The <c>Delegate</c> keyword.</summary>
		public const int Delegate = 11090;
		/// <summary>The <c>Dim</c> keyword.</summary>
		public const int Dim = 11091;
		/// <summary>The <c>DirectCast</c> keyword.</summary>
		public const int DirectCast = 11092;
		/// <summary>The <c>Do</c> keyword.</summary>
		public const int Do = 11093;
		/// <summary>The <c>Double</c> keyword.</summary>
		public const int Double = 11094;
		/// <summary>The <c>Each</c> keyword.</summary>
		public const int Each = 11095;
		/// <summary>The <c>Else</c> keyword.</summary>
		public const int Else = 11096;
		/// <summary>The <c>ElseIf</c> keyword.</summary>
		public const int ElseIf = 11097;
		/// <summary>The <c>End</c> keyword.</summary>
		public const int End = 11098;
		/// <summary>The <c>EndIf</c> keyword.</summary>
		public const int EndIf = 11099;
		/// <summary>The <c>Enum</c> keyword.</summary>
		public const int Enum = 11100;
		/// <summary>The <c>Erase</c> keyword.</summary>
		public const int Erase = 11101;
		/// <summary>The <c>Error</c> keyword.</summary>
		public const int Error = 11102;
		/// <summary>The <c>Event</c> keyword.</summary>
		public const int Event = 11103;
		/// <summary>The <c>Exit</c> keyword.</summary>
		public const int Exit = 11104;
		/// <summary>The <c>False</c> keyword.</summary>
		public const int False = 11105;
		/// <summary>The <c>Finally</c> keyword.</summary>
		public const int Finally = 11106;
		/// <summary>The <c>For</c> keyword.</summary>
		public const int For = 11107;
		/// <summary>The <c>Friend</c> keyword.</summary>
		public const int Friend = 11108;
		/// <summary>The <c>Function</c> keyword.</summary>
		public const int Function = 11109;
		/// <summary>The <c>Get</c> keyword.</summary>
		public const int Get = 11110;
		/// <summary>The <c>GetType</c> keyword.</summary>
		public const int GetType = 11111;
		/// <summary>The <c>GetXmlNamespace</c> keyword.</summary>
		public const int GetXmlNamespace = 11112;
		/// <summary>The <c>Global</c> keyword.</summary>
		public const int Global = 11113;
		/// <summary>The <c>GoSub</c> keyword.</summary>
		public const int GoSub = 11114;
		/// <summary>The <c>GoTo</c> keyword.</summary>
		public const int GoTo = 11115;
		/// <summary>The <c>Handles</c> keyword.</summary>
		public const int Handles = 11116;
		/// <summary>The <c>If</c> keyword.</summary>
		public const int If = 11117;
		/// <summary>The <c>Implements</c> keyword.</summary>
		public const int Implements = 11118;
		/// <summary>The <c>Imports</c> keyword.</summary>
		public const int Imports = 11119;
		/// <summary>The <c>In</c> keyword.</summary>
		public const int In = 11120;
		/// <summary>The <c>Inherits</c> keyword.</summary>
		public const int Inherits = 11121;
		/// <summary>The <c>Integer</c> keyword.</summary>
		public const int Integer = 11122;
		/// <summary>The <c>Interface</c> keyword.</summary>
		public const int Interface = 11123;
		/// <summary>The <c>Is</c> keyword.</summary>
		public const int Is = 11124;
		/// <summary>The <c>IsNot</c> keyword.</summary>
		public const int IsNot = 11125;
		/// <summary>The <c>Let</c> keyword.</summary>
		public const int Let = 11126;
		/// <summary>The <c>Lib</c> keyword.</summary>
		public const int Lib = 11127;
		/// <summary>The <c>Like</c> keyword.</summary>
		public const int Like = 11128;
		/// <summary>The <c>Long</c> keyword.</summary>
		public const int Long = 11129;
		/// <summary>The <c>Loop</c> keyword.</summary>
		public const int Loop = 11130;
		/// <summary>The <c>Me</c> keyword.</summary>
		public const int Me = 11131;
		/// <summary>The <c>Mod</c> keyword.</summary>
		public const int Mod = 11132;
		/// <summary>The <c>Module</c> keyword.</summary>
		public const int Module = 11133;
		/// <summary>The <c>MustInherit</c> keyword.</summary>
		public const int MustInherit = 11134;
		/// <summary>The <c>MustOverride</c> keyword.</summary>
		public const int MustOverride = 11135;
		/// <summary>The <c>MyBase</c> keyword.</summary>
		public const int MyBase = 11136;
		/// <summary>The <c>MyClass</c> keyword.</summary>
		public const int MyClass = 11137;
		/// <summary>The <c>Namespace</c> keyword.</summary>
		public const int Namespace = 11138;
		/// <summary>The <c>Narrowing</c> keyword.</summary>
		public const int Narrowing = 11139;
		/// <summary>The <c>New</c> keyword.</summary>
		public const int New = 11140;
		/// <summary>The <c>Next</c> keyword.</summary>
		public const int Next = 11141;
		/// <summary>The <c>Not</c> keyword.</summary>
		public const int Not = 11142;
		/// <summary>The <c>Nothing</c> keyword.</summary>
		public const int Nothing = 11143;
		/// <summary>The <c>NotInheritable</c> keyword.</summary>
		public const int NotInheritable = 11144;
		/// <summary>The <c>NotOverridable</c> keyword.</summary>
		public const int NotOverridable = 11145;
		/// <summary>The <c>Object</c> keyword.</summary>
		public const int Object = 11146;
		/// <summary>The <c>Of</c> keyword.</summary>
		public const int Of = 11147;
		/// <summary>The <c>On</c> keyword.</summary>
		public const int On = 11148;
		/// <summary>The <c>Operator</c> keyword.</summary>
		public const int Operator = 11149;
		/// <summary>The <c>Option</c> keyword.</summary>
		public const int Option = 11150;
		/// <summary>The <c>Optional</c> keyword.</summary>
		public const int Optional = 11151;
		/// <summary>The <c>Or</c> keyword.</summary>
		public const int Or = 11152;
		/// <summary>The <c>OrElse</c> keyword.</summary>
		public const int OrElse = 11153;
		/// <summary>The <c>Overloads</c> keyword.</summary>
		public const int Overloads = 11154;
		/// <summary>The <c>Overridable</c> keyword.</summary>
		public const int Overridable = 11155;
		/// <summary>The <c>Overrides</c> keyword.</summary>
		public const int Overrides = 11156;
		/// <summary>The <c>ParamArray</c> keyword.</summary>
		public const int ParamArray = 11157;
		/// <summary>The <c>Partial</c> keyword.</summary>
		public const int Partial = 11158;
		/// <summary>The <c>Private</c> keyword.</summary>
		public const int Private = 11159;
		/// <summary>The <c>Property</c> keyword.</summary>
		public const int Property = 11160;
		/// <summary>The <c>Protected</c> keyword.</summary>
		public const int Protected = 11161;
		/// <summary>The <c>Public</c> keyword.</summary>
		public const int Public = 11162;
		/// <summary>The <c>RaiseEvent</c> keyword.</summary>
		public const int RaiseEvent = 11163;
		/// <summary>The <c>ReadOnly</c> keyword.</summary>
		public const int ReadOnly = 11164;
		/// <summary>The <c>ReDim</c> keyword.</summary>
		public const int ReDim = 11165;
		/// <summary>The <c>Rem</c> keyword.</summary>
		public const int Rem = 11166;
		/// <summary>The <c>RemoveHandler</c> keyword.</summary>
		public const int RemoveHandler = 11167;
		/// <summary>The <c>Resume</c> keyword.</summary>
		public const int Resume = 11168;
		/// <summary>The <c>Return</c> keyword.</summary>
		public const int Return = 11169;
		/// <summary>The <c>SByte</c> keyword.</summary>
		public const int SByte = 11170;
		/// <summary>The <c>Select</c> keyword.</summary>
		public const int Select = 11171;
		/// <summary>The <c>Set</c> keyword.</summary>
		public const int Set = 11172;
		/// <summary>The <c>Shadows</c> keyword.</summary>
		public const int Shadows = 11173;
		/// <summary>The <c>Shared</c> keyword.</summary>
		public const int Shared = 11174;
		/// <summary>The <c>Short</c> keyword.</summary>
		public const int Short = 11175;
		/// <summary>The <c>Single</c> keyword.</summary>
		public const int Single = 11176;
		/// <summary>The <c>Static</c> keyword.</summary>
		public const int Static = 11177;
		/// <summary>The <c>Step</c> keyword.</summary>
		public const int Step = 11178;
		/// <summary>The <c>Stop</c> keyword.</summary>
		public const int Stop = 11179;
		/// <summary>The <c>String</c> keyword.</summary>
		public const int String = 11180;
		/// <summary>The <c>Structure</c> keyword.</summary>
		public const int Structure = 11181;
		/// <summary>The <c>Sub</c> keyword.</summary>
		public const int Sub = 11182;
		/// <summary>The <c>SyncLock</c> keyword.</summary>
		public const int SyncLock = 11183;
		/// <summary>The <c>Then</c> keyword.</summary>
		public const int Then = 11184;
		/// <summary>The <c>Throw</c> keyword.</summary>
		public const int Throw = 11185;
		/// <summary>The <c>To</c> keyword.</summary>
		public const int To = 11186;
		/// <summary>The <c>True</c> keyword.</summary>
		public const int True = 11187;
		/// <summary>The <c>Try</c> keyword.</summary>
		public const int Try = 11188;
		/// <summary>The <c>TryCast</c> keyword.</summary>
		public const int TryCast = 11189;
		/// <summary>The <c>TypeOf</c> keyword.</summary>
		public const int TypeOf = 11190;
		/// <summary>The <c>UInteger</c> keyword.</summary>
		public const int UInteger = 11191;
		/// <summary>The <c>ULong</c> keyword.</summary>
		public const int ULong = 11192;
		/// <summary>The <c>UShort</c> keyword.</summary>
		public const int UShort = 11193;
		/// <summary>The <c>Using</c> keyword.</summary>
		public const int Using = 11195;
		/// <summary>The <c>Variant</c> keyword.</summary>
		public const int Variant = 11196;
		/// <summary>The <c>Wend</c> keyword.</summary>
		public const int Wend = 11197;
		/// <summary>The <c>When</c> keyword.</summary>
		public const int When = 11198;
		/// <summary>The <c>While</c> keyword.</summary>
		public const int While = 11199;
		/// <summary>The <c>Widening</c> keyword.</summary>
		public const int Widening = 11200;
		/// <summary>The <c>With</c> keyword.</summary>
		public const int With = 11201;
		/// <summary>The <c>WithEvents</c> keyword.</summary>
		public const int WithEvents = 11202;
		/// <summary>The <c>WriteOnly</c> keyword.</summary>
		public const int WriteOnly = 11203;
		/// <summary>The <c>Xor</c> keyword.</summary>
		public const int Xor = 11204;

		/// <summary>The <c>&amp;</c> token.</summary>
		public const int Ampersand = 11205;
		/// <summary>The <c>*</c> token.</summary>
		public const int Multiplication = 11206;
		/// <summary>The <c>+</c> token.</summary>
		public const int Addition = 11207;
		/// <summary>The <c>-</c> token.</summary>
		public const int Subtraction = 11208;
		/// <summary>The <c>/</c> token.</summary>
		public const int Division = 11209;
		/// <summary>The <c>\</c> token.</summary>
		public const int IntegerDivision = 11210;
		/// <summary>The <c>^</c> token.</summary>
		public const int Exponentiation = 11211;
		/// <summary>The <c>&lt;</c> token.</summary>
		public const int LessThan = 11212;
		/// <summary>The <c>=</c> token.</summary>
		public const int Equality = 11213;
		/// <summary>The <c>&gt;</c> token.</summary>
		public const int GreaterThan = 11214;
		/// <summary>The <c>&lt;&gt;</c> token.</summary>
		public const int Inequality = 11215;
		/// <summary>The <c>&lt;=</c> token.</summary>
		public const int LessThanOrEqual = 11216;
		/// <summary>The <c>&gt;=</c> token.</summary>
		public const int GreaterThanOrEqual = 11217;
		/// <summary>The <c>&lt;&lt;</c> token.</summary>
		public const int LeftShift = 11218;
		/// <summary>The <c>&gt;&gt;</c> token.</summary>
		public const int RightShift = 11219;
		/// <summary>The <c>&amp;=</c> token.</summary>
		public const int AmpersandAssignment = 11220;
		/// <summary>The <c>*=</c> token.</summary>
		public const int MultiplicationAssignment = 11221;
		/// <summary>The <c>+=</c> token.</summary>
		public const int AdditionAssignment = 11222;
		/// <summary>The <c>-=</c> token.</summary>
		public const int SubtractionAssignment = 11223;
		/// <summary>The <c>/=</c> token.</summary>
		public const int DivisionAssignment = 11224;
		/// <summary>The <c>\=</c> token.</summary>
		public const int IntegerDivisionAssignment = 11225;
		/// <summary>The <c>^=</c> token.</summary>
		public const int ExponentiationAssignment = 11226;
		/// <summary>The <c>&lt;&lt;=</c> token.</summary>
		public const int LeftShiftAssignment = 11227;
		/// <summary>The <c>&gt;&gt;=</c> token.</summary>
		public const int RightShiftAssignment = 11228;
		/// <summary>A preprocessor directive token, which runs to the end of its line.</summary>
		public const int PreprocessorDirective = 11229;
	}
}
