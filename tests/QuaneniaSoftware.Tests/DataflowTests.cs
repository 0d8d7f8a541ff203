/*
 * Drives the Dataflow add-on with a small lexer and state-table parser supplied by the test, and
 * checks its lexer, its classification tagger and its parser. CreateParser builds the Lexer and
 * the Parser. A GraphBuilder creates nodes that give each token kind a classification.
 * RecordingTarget plays the editor's role as both lexer target and context, and logs every token
 * together with the scope state it was read in. The first test lexes the whole text and then
 * restarts partway through from a recorded scope state. The tagger test maps classifications onto
 * a ClassificationTypeRegistry, and the parser test reads the resulting graph through
 * SequenceStencil.
 */
using System.Collections.Generic;
using System.Dataflow;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using Xunit;

namespace QuaneniaSoftware.Tests {

	public class DataflowTests {

		// The caller's part: a parser of "name = value;" statements. A value is read only where the state table
		// expects one, so "b" is a Name at the start of a statement and a Value after "=".
		private static Parser CreateParser(string valueClassification = "Literal") {
			// One builder creates the classification nodes for every token definition.
			GraphBuilder info = new GraphBuilder();
			// The add-on looks up each token's classification under the label "Cuddly"
			Lexer lexer = new Lexer(0,
				new TokenDefinition("Name", "[a-z]+", false, info.DefineNode(new Identifier("Cuddly"), "Identifier")),
				new TokenDefinition("Equals", "=", false, info.DefineNode(new Identifier("Cuddly"), "Operator")),
				new TokenDefinition("Value", @"[^;\s]+", false, info.DefineNode(new Identifier("Cuddly"), valueClassification)),
				new TokenDefinition("Semicolon", ";", false, info.DefineNode(new Identifier("Cuddly"), "Delimiter")),
				new TokenDefinition("WhiteSpace", @"\s+", true));
			// The fourth entry carries the Assignment label, which
			// ParseGivesGraphAndErrorWithPosition finds on each complete statement in the graph.
			return new Parser(lexer,
				new ParserStateEntry(new ParserGoto(0, 1)),
				new ParserStateEntry(new ParserGoto(1, 2)),
				new ParserStateEntry(new ParserGoto(2, 3)),
				new ParserStateEntry(new ParserGoto(3, 0, "Assignment")));
		}

		/// <summary>
		/// Serves as its own lexer context: OnPreParse returns this, so the lexer reads its start
		/// state from ScopeState. The tests pass null when lexing from the beginning.
		/// </summary>
		private class RecordingTarget : ILexerTarget, ILexerContext {
			public List<IToken> Tokens = new List<IToken>();
			public List<ILexicalScopeStateNode> ScopeStates = new List<ILexicalScopeStateNode>();
			private ILexicalScopeStateNode resumeState;

			public RecordingTarget(ILexicalScopeStateNode resumeState) {
				this.resumeState = resumeState;
			}

			public ILexicalScopeStateNode ScopeState {
				get { return resumeState; }
			}

			public ILexerContext OnPreParse(ref int startOffset) {
				return this;
			}

			/// <summary>
			/// Tokens and scope states go into two parallel lists, so the same index finds a
			/// token's state. It returns true for every token.
			/// </summary>
			public bool OnTokenParsed(IToken token, ILexicalScopeStateNode scopeState) {
				Tokens.Add(token);
				ScopeStates.Add(scopeState);
				return true;
			}

			public void OnPostParse(int endOffset) {}
		}

		private static CodeDocument CreateDocument(string text) {
			CodeDocument document = new CodeDocument();
			document.SetText(text);
			return document;
		}

		[Fact]
		public void LexesRangeAndResumesFromScopeState() {
			ITextSnapshot snapshot = CreateDocument("a = b;\nb = d;").CurrentSnapshot;
			DataflowLexer lexer = new DataflowLexer(CreateParser());

			RecordingTarget whole = new RecordingTarget(null);
			TextRange lexed = lexer.Parse(new TextSnapshotRange(snapshot, 0, snapshot.Length), whole);
			// The returned range covers all 13 characters of the text.
			Assert.Equal(new TextRange(0, snapshot.Length), lexed);
			// Whitespace tokens have no classification node and so a null key, which is filtered
			// out here. The "b" at offset 4 is a Literal because it follows "=".
			Assert.Equal(new[] { "Identifier", "Operator", "Literal", "Delimiter", "Identifier", "Operator", "Literal", "Delimiter" },
				whole.Tokens.Select(t => t.Key).Where(k => k != null));

			// Resume at the last "d", in the scope state recorded with it: it is still read as a value
			int index = whole.Tokens.FindIndex(t => t.StartOffset == 11);
			RecordingTarget resumed = new RecordingTarget(whole.ScopeStates[index]);
			lexer.Parse(new TextSnapshotRange(snapshot, 11, snapshot.Length), resumed);
			Assert.Equal("Literal", resumed.Tokens[0].Key);
			Assert.Equal(new TextPosition(1, 4), ((TokenBase)resumed.Tokens[0]).StartPosition);
			// The range starts at 11, so only "d" and the closing ';' are lexed.
			Assert.Equal(new[] { 11, 12 }, resumed.Tokens.Select(t => t.StartOffset));

			// A token classified as an error opens a scope, so the second statement starts one level deeper
			RecordingTarget scoped = new RecordingTarget(null);
			new DataflowLexer(CreateParser("Error")).Parse(new TextSnapshotRange(snapshot, 0, snapshot.Length), scoped);
			// Offset 7 is the second statement's "b".
			Assert.NotEqual(scoped.ScopeStates[0], scoped.ScopeStates[scoped.Tokens.FindIndex(t => t.StartOffset == 7)]);
		}

		[Fact]
		public void TaggerTagsTokensWithRegistryClassificationTypes() {
			Parser parser = CreateParser();
			ClassificationTypeRegistry registry = new ClassificationTypeRegistry();
			foreach (string key in new[] { "Identifier", "Operator", "Literal", "Delimiter" })
				registry.Register(new ClassificationType(key));
			CodeDocument document = CreateDocument("a = b;");
			SyntaxLanguage language = new SyntaxLanguage("Dataflow");
			language.RegisterService<ILexer>(new DataflowLexer(parser));
			document.Language = language;

			ITagger<IClassificationTag> tagger = new DataflowTokenTaggerProvider(parser, registry).GetTagger<IClassificationTag>(document);
			List<TagSnapshotRange<IClassificationTag>> tags = tagger.GetTags(new NormalizedTextSnapshotRangeCollection(document.CurrentSnapshot.SnapshotRange), null).ToList();

			// Four tags, one for each token that is not whitespace.
			Assert.Equal(new[] { "a", "=", "b", ";" }, tags.Select(t => t.SnapshotRange.Text));
			// Assert.Same: the tag's type is the very instance registered under the key.
			Assert.Same(registry["Identifier"], tags[0].Tag.ClassificationType);
			Assert.Same(registry["Literal"], tags[2].Tag.ClassificationType);
		}

		[Fact]
		public void ParseGivesGraphAndErrorWithPosition() {
			CodeDocument document = CreateDocument("a = b;\nc d;\ne = f;");
			DataflowParser parser = new DataflowParser(CreateParser());
			IDataflowParseData data = (IDataflowParseData)parser.Parse(new ParseRequest("test", document.CurrentSnapshot, parser));

			IParseError error = data.Errors.Single();
			Assert.Equal(ParseErrorLevel.Error, error.Level);
			Assert.Equal("Unexpected 'd'.", error.Description);
			Assert.Equal(new TextPositionRange(1, 2, 1, 3), error.PositionRange);

			// The statements around the error are in the graph; the broken one leaves its name
			IGraphBuilder graph = data.GraphBuilder;
			Assert.True(SequenceStencil.IsSequence(graph, data.Ast));
			object[] items = SequenceStencil.GetSequenceElements(graph, data.Ast).ToArray();
			// The broken "c d;" leaves only a Name node between the two assignments.
			Assert.Equal(new[] { "Assignment", "Name", "Assignment" }, items.Select(i => ((Identifier)graph.GetLabel(i)).Text));
			// The third successor of the "e = f" node leads to the value "f".
			Assert.Equal("f", graph.GetSuccessors(graph.GetSuccessors(items[2]).ElementAt(2)).Single());
		}
	}
}
