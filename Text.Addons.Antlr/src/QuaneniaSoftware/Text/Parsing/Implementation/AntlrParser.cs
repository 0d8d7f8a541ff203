/*
 * Adapts a pair of generated ANTLR 3 lexer and parser types to ParserBase. The constructor checks
 * the types by reflection and caches their stream-taking constructors. Parse then builds a lexer,
 * a token stream and a parser over the request's text and invokes the named rule method. The
 * resulting tree, if any, is returned in an AntlrParseData, and a recognition error leaves that
 * data without a tree.
 */
using System ;
using System.Diagnostics.CodeAnalysis ;
using System.Globalization ;
using System.Reflection ;
using QuaneniaSoftware.Products.Text.Addons.Antlr ;
using QuaneniaSoftware.Text ;
using QuaneniaSoftware.Text.Parsing ;
using Antlr.Runtime ;
using Antlr.Runtime.Tree ;

namespace QuaneniaSoftware.Text.Parsing.Implementation
{
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Antlr")]
	public class AntlrParser : ParserBase
	{
		/// <summary>
		/// Name of the rule method that Parse invokes; stored only after the constructor finds a
		/// public method of that name on the parser type.
		/// </summary>
		private string _parserMethodName;
		/// <summary>
		/// Public constructor taking a single ICharStream; Parse invokes it with a
		/// TextBufferCharStream.
		/// </summary>
		private ConstructorInfo _coreLexerConstructor;
		/// <summary>
		/// Public constructor taking a single ITokenStream; Parse invokes it with a
		/// CommonTokenStream over the lexer.
		/// </summary>
		private ConstructorInfo _coreParserConstructor;

		/// <summary>
		/// Checks run in this order: nulls, base types, constructor lookups, then the rule method.
		/// The first failure throws, so a constructed instance always holds non-null cached
		/// constructors and a method name that resolved.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Lexer")]
		public AntlrParser(string key, Type coreLexerType, Type coreParserType, string defaultParserMethodName)
			: base(key)
		{
			if (coreLexerType == null)
				throw new ArgumentNullException(Module.DecodeString("ӓ УѹҨֿڵݨ", 4));
			if (coreParserType == null)
				throw new ArgumentNullException(Module.DecodeString("ӓ УѹҨֿڵݨ", 4));
			if (string.IsNullOrEmpty(defaultParserMethodName))
				throw new ArgumentNullException(Module.DecodeString("@ <Βѣҗֈائݞ।ଞ౜", 4));

			// A type not derived from Lexer, such as a parser type passed in the wrong slot, is
			// rejected before any constructor lookup.
			if (!typeof(Lexer).IsAssignableFrom(coreLexerType))
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, SR.GetString(SRName.ExInvalidCoreLexerType), coreLexerType), 
					Module.DecodeString("Ϯ ϦѰҁּڔݚ।ে஦్ೞ഼ปྤᅩᙪ⍬⑬⭯Ḱ、", 4));
			if (!typeof(Antlr.Runtime.Parser).IsAssignableFrom(coreParserType))
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, SR.GetString(SRName.ExInvalidCoreParserType), coreParserType), 
					Module.DecodeString("Ϯ ϦѰҁּڔݚ।ে஦్ೞ഼ปྤᅩᙪ⍬⑬⭯Ḱ、", 4));

			// Only a public instance constructor whose single parameter is exactly ICharStream
			// matches.
			this._coreLexerConstructor = coreLexerType.GetConstructor(BindingFlags.Instance | BindingFlags.Public, null, new Type[] { typeof(ICharStream) }, null);
			if (this._coreLexerConstructor == null)
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, SR.GetString(SRName.ExInvalidCoreLexerConstructor), coreLexerType), 
					Module.DecodeString("Ϯ ϦѰҁּڔݚ।ে஦్ೞ഼ปྤᅩᙪ⍬⑬⭯Ḱ、", 4));

			this._coreParserConstructor = coreParserType.GetConstructor(BindingFlags.Instance | BindingFlags.Public, null, new Type[] { typeof(ITokenStream) }, null);
			if (this._coreParserConstructor == null)
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, SR.GetString(SRName.ExInvalidCoreParserConstructor), coreParserType), 
					Module.DecodeString("Ϯ ϦѰҁּڔݚ।ে஦్ೞ഼ปྤᅩᙪ⍬⑬⭯Ḱ、", 4));

			// Constructors are not inherited, so DeclaringType here is coreParserType itself.
			if (this._coreParserConstructor.DeclaringType.GetMethod(defaultParserMethodName) == null)
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, SR.GetString(SRName.ExInvalidCoreParserMethodName), coreParserType, defaultParserMethodName), 
					Module.DecodeString("Ϯ ϦѰҁּڔݚ।ে஦్ೞ഼ปྤᅩᙪ⍬⑬⭯Ḱ、", 4));

			this._parserMethodName = defaultParserMethodName;
		}

		public override IParseData Parse(IParseRequest request)
		{
			if (request == null)
				throw new ArgumentNullException(Module.DecodeString("Π \u0100ϲҺջںݨॎଢౌ඼ຬ༶ᄸሬቬጟᐥᙤᬞᰴⅸ⅚☚⑨⽢┤╦╄╶⅘", 17));

			// Created before lexing so that a recognition error still yields data, just with a
			// null Ast.
			AntlrParseData data = new AntlrParseData();
			// The lexer reads the request's text buffer through the adapter; if the created object
			// is not a Lexer, Parse returns null instead of throwing.
			Lexer lexer = this._coreLexerConstructor.Invoke(new object[] { new TextBufferCharStream(request.TextBufferReader) }) as Lexer;
			if (lexer == null)
				return null;

			Antlr.Runtime.Parser parser = this._coreParserConstructor.Invoke(new object[] { new CommonTokenStream(lexer) }) as Antlr.Runtime.Parser;
			if (parser == null)
				return null;

			try
			{
				// Resolved again on each call; the constructor already checked it, but a null
				// result is still handled by returning null.
				MethodInfo info = this._coreParserConstructor.DeclaringType.GetMethod(this._parserMethodName);
				if (info == null)
					return null;

				// The rule is called with no arguments. DoNotWrapExceptions lets a
				// RecognitionException thrown inside it reach the catch below unwrapped. A return
				// value that is not an IAstRuleReturnScope leaves Ast null.
				IAstRuleReturnScope scope = info.Invoke(parser, BindingFlags.DoNotWrapExceptions, null, Type.EmptyTypes, null) as IAstRuleReturnScope;
				if (scope != null)
					data.SetAst(scope.Tree as ITree);
			}
			catch (RecognitionException)
			{
			}

			return data;
		}
	}
}
