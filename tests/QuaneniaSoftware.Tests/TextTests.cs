/*
 * Tests the text model: snapshots and line mapping, translating offsets and ranges across edits,
 * batched changes, undo history, line commenting, a dynamic lexer with a nested string state, the
 * token-walking snapshot reader and a token tagger. CreateLexer builds the lexer, and
 * CreateDocument registers it as the ILexer service of a language on a code document. Lex reads
 * tokens from offset 0 until the reader reaches the snapshot end, so the lexer tests see what the
 * document's language produces. The other tests use a plain text document with no language.
 */
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using Xunit;

namespace QuaneniaSoftware.Tests {

	public class TextTests {

		// Default state (1): keywords "if else" (2), identifiers {Letter}+ (3), other text (1).
		// A string state (2) entered by '"' (4) and left by '"' (5); its text is token 6.
		private static DynamicLexer CreateLexer() {
			DynamicLexer lexer = new DynamicLexer();
			lexer.LexicalMacros.Add(new DynamicLexicalMacro("Letter", "[a-z]"));
			DynamicLexicalState main = lexer.DefaultLexicalState;
			main.Id = 1;
			main.DefaultTokenId = 1;
			main.DefaultTokenKey = "Text";
			DynamicLexicalPatternGroup keywords = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Keyword", new ClassificationType("Keyword"));
			keywords.TokenId = 2;
			// An explicit group splits its pattern on spaces into the words "if" and "else", and
			// the lexer test expects "iffy" to come out as one identifier, not as the keyword "if"
			// followed by more text.
			keywords.Patterns.Add(new DynamicLexicalPattern("if else"));
			main.LexicalPatternGroups.Add(keywords);
			// With no classification type, identifiers get no classification tag, so the tagger
			// test finds only the keyword in "if x".
			DynamicLexicalPatternGroup identifiers = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Identifier", null);
			identifiers.TokenId = 3;
			identifiers.Patterns.Add(new DynamicLexicalPattern("{Letter}+"));
			main.LexicalPatternGroups.Add(identifiers);

			DynamicLexicalState stringState = new DynamicLexicalState(2, "String");
			stringState.DefaultTokenId = 6;
			stringState.DefaultTokenKey = "StringText";
			lexer.LexicalStates.Add(stringState);
			main.ChildLexicalStates.Add(stringState);
			DynamicLexicalScope scope = new DynamicLexicalScope();
			scope.StartLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "StringStart", null);
			scope.StartLexicalPatternGroup.TokenId = 4;
			scope.StartLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\""));
			scope.EndLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "StringEnd", null);
			scope.EndLexicalPatternGroup.TokenId = 5;
			scope.EndLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\""));
			// The scope belongs to the string state, so its quote patterns enter and leave that
			// state: the tests expect the opening quote, the inner text and the closing quote all
			// to report state id 2.
			stringState.LexicalScopes.Add(scope);
			return lexer;
		}

		private static CodeDocument CreateDocument(string text) {
			SyntaxLanguage language = new SyntaxLanguage("Test");
			language.RegisterService<ILexer>(CreateLexer());
			CodeDocument document = new CodeDocument();
			document.Language = language;
			document.SetText(text);
			return document;
		}

		private static List<IToken> Lex(ITextSnapshot snapshot) {
			List<IToken> tokens = new List<IToken>();
			// Each ReadToken moves the reader past the token it returns, so the loop ends after
			// the last token.
			ITextSnapshotReader reader = snapshot.GetReader(0);
			while (!reader.IsAtSnapshotEnd)
				tokens.Add(reader.ReadToken());
			return tokens;
		}

		[Fact]
		public void SnapshotLinesOffsetsAndPositionsAgree() {
			TextDocument document = new TextDocument();
			// The "\r\n" comes back as "\n" in the snapshot text, so "cde" spans offsets 3 to 6
			// and the text has four lines, counting the empty third one.
			document.SetText("ab\r\ncde\n\nf");
			ITextSnapshot snapshot = document.CurrentSnapshot;

			Assert.Equal("ab\ncde\n\nf", snapshot.Text);
			Assert.Equal(4, snapshot.Lines.Count);
			Assert.Equal(new TextRange(3, 6), snapshot.Lines.GetLineTextRange(1));
			Assert.Equal("cde", snapshot.Lines[1].Text);
			for (int offset = 0; offset <= snapshot.Length; offset++) {
				TextPosition position = snapshot.OffsetToPosition(offset);
				Assert.Equal(snapshot.Lines.IndexOf(offset), position.Line);
				Assert.Equal(offset, snapshot.PositionToOffset(position));
			}
			Assert.Equal(new TextPosition(3, 1), snapshot.OffsetToPosition(snapshot.Length));
			// With the CarriageReturnNewline terminator, each "\n" inside the range is returned as
			// "\r\n", so six snapshot characters become seven.
			Assert.Equal("ab\r\ncde", snapshot.GetSubstring(new TextRange(0, 6), LineTerminator.CarriageReturnNewline));
		}

		[Fact]
		public void ChangesMakeNewSnapshotsAndRangesTranslate() {
			TextDocument document = new TextDocument();
			document.SetText("hello world");
			ITextSnapshot original = document.CurrentSnapshot;
			TextSnapshotRange world = new TextSnapshotRange(original, 6, 11);

			// ">> " at offset 0 gives ">> hello world". The replaced range 3..8 is "hello" in that
			// text, and deleting 8..9 then removes the space.
			Assert.True(document.InsertText(TextChangeTypes.Typing, 0, ">> "));
			Assert.True(document.ReplaceText(TextChangeTypes.Paste, new TextRange(3, 8), "HELLO"));
			Assert.True(document.DeleteText(TextChangeTypes.Delete, new TextRange(8, 9)));
			ITextSnapshot current = document.CurrentSnapshot;

			Assert.Equal(">> HELLOworld", current.Text);
			Assert.Equal("hello world", original.Text);
			// Each of the three edits makes one new snapshot, and the original snapshot keeps its
			// text.
			Assert.Equal(original.Version + 3, current.Version);
			// "world" moves from 6..11 to 8..13: it gains 3 from the insertion and loses 1 from
			// the deleted space.
			TextSnapshotRange translated = world.TranslateTo(current, TextRangeTrackingModes.Default);
			Assert.Equal("world", translated.Text);
			Assert.Equal(world, translated.TranslateTo(original, TextRangeTrackingModes.Default));
			// Text inserted at an offset goes after it (negative) or before it (positive)
			Assert.Equal(3, new TextSnapshotOffset(original, 0).TranslateTo(original.NextSnapshot, TextOffsetTrackingMode.Positive).Offset);
			Assert.Equal(0, new TextSnapshotOffset(original, 0).TranslateTo(original.NextSnapshot, TextOffsetTrackingMode.Negative).Offset);
		}

		[Fact]
		public void TrackingModesDecideEdgesAndDeletion() {
			TextDocument document = new TextDocument();
			document.SetText("abcdef");
			TextSnapshotRange range = new TextSnapshotRange(document.CurrentSnapshot, 2, 4);
			// "X" goes in at the range's end and "Y" at its start. Default tracking leaves both
			// outside "cd", while ExpandBothEdges takes them in.
			document.InsertText(TextChangeTypes.Typing, 4, "X");
			document.InsertText(TextChangeTypes.Typing, 2, "Y");

			Assert.Equal("cd", range.TranslateTo(document.CurrentSnapshot, TextRangeTrackingModes.Default).Text);
			Assert.Equal("YcdX", range.TranslateTo(document.CurrentSnapshot, TextRangeTrackingModes.ExpandBothEdges).Text);

			// The text is now "abYcdXef", so deleting 2..6 removes the whole tracked range.
			// DeleteWhenZeroLength then reports it as deleted, while Default keeps an empty range.
			document.DeleteText(TextChangeTypes.Delete, new TextRange(2, 6));
			Assert.True(range.TranslateTo(document.CurrentSnapshot, TextRangeTrackingModes.DeleteWhenZeroLength).IsDeleted);
			Assert.True(range.TranslateTo(document.CurrentSnapshot, TextRangeTrackingModes.Default).IsZeroLength);
		}

		[Fact]
		public void SequentialOperationsUseOriginalOffsets() {
			TextDocument document = new TextDocument();
			document.SetText("a b c");
			TextChangeOptions options = new TextChangeOptions();
			// With SequentialOnly, every offset below refers to the original "a b c" rather than
			// to text left by earlier operations. Insert at 1 goes after "a", 3..4 is the space
			// before "c", and 5 is the end, which gives "a\n b\nc;".
			options.OffsetDelta = TextChangeOffsetDelta.SequentialOnly;
			ITextChange change = document.CreateTextChange(TextChangeTypes.AutoFormat, options);
			change.InsertText(1, "\n");
			change.ReplaceText(new TextRange(3, 4), "\n");
			change.InsertText(5, ";");

			Assert.True(change.Apply());
			Assert.Equal("a\n b\nc;", document.CurrentSnapshot.Text);
			// A change applies only once, so a second Apply returns false.
			Assert.False(change.Apply());
		}

		[Fact]
		public void UndoRestoresAndRedoReapplies() {
			TextDocument document = new TextDocument();
			document.SetText("one");
			document.InsertText(TextChangeTypes.Typing, 3, " t");
			document.InsertText(TextChangeTypes.Typing, 5, "wo");
			document.ReplaceText(TextChangeTypes.Paste, new TextRange(0, 3), "1");

			Assert.Equal("1 two", document.CurrentSnapshot.Text);
			// The two Typing insertions count as a single undo step, so three edits leave two
			// steps. The first Undo reverts the paste, the second removes " two" at once, and
			// SetText left nothing more to undo.
			Assert.Equal(2, document.UndoHistory.UndoCount);
			Assert.True(document.UndoHistory.Undo());
			Assert.Equal("one two", document.CurrentSnapshot.Text);
			Assert.True(document.UndoHistory.Undo());
			Assert.Equal("one", document.CurrentSnapshot.Text);
			Assert.False(document.UndoHistory.CanUndo);
			Assert.True(document.UndoHistory.Redo());
			Assert.Equal("one two", document.CurrentSnapshot.Text);
			Assert.True(document.IsModified);
		}

		[Fact]
		public void LineCommenterCommentsTheTouchedLinesAtTheirCommonIndentation() {
			TextDocument document = new TextDocument();
			document.SetText("  a\n\n    b\nc");
			ILineCommenter commenter = new LineBasedLineCommenter("//");

			// The range ends at the start of the last line, which stays as it is
			Assert.True(commenter.Comment(new TextSnapshotRange(document.CurrentSnapshot, 1, 11), null));
			Assert.Equal("  //a\n\n  //  b\nc", document.CurrentSnapshot.Text);
			// The whole comment operation is undone as one step.
			Assert.True(document.UndoHistory.Undo());
			Assert.Equal("  a\n\n    b\nc", document.CurrentSnapshot.Text);
		}

		[Fact]
		public void LineChangeMarksFollowTheSavePoint() {
			TextDocument document = new TextDocument();
			document.SetText("a\nb\nc");
			document.InsertText(TextChangeTypes.Typing, 0, "x");
			document.IsModified = false;
			document.InsertText(TextChangeTypes.Typing, 5, "y");

			Assert.Equal(Text.Undo.SavePointChangeType.Saved, document.UndoHistory.GetChangeTypeForLineRange(0, 0));
			Assert.Equal(Text.Undo.SavePointChangeType.None, document.UndoHistory.GetChangeTypeForLineRange(1, 1));
			Assert.Equal(Text.Undo.SavePointChangeType.Unsaved, document.UndoHistory.GetChangeTypeForLineRange(2, 2));
		}

		[Fact]
		public void DynamicLexerMakesTokensWithLexicalStates() {
			List<IToken> tokens = Lex(CreateDocument("if x \"a b\" iffy").CurrentSnapshot);

			// Spaces outside the string fall back to the default Text token (1). Inside the
			// string, "a b" with its space becomes one StringText token, because the string state
			// has no patterns of its own.
			Assert.Equal(new[] { "Keyword", "Text", "Identifier", "Text", "StringStart", "StringText", "StringEnd", "Text", "Identifier" }, tokens.Select(t => t.Key).ToArray());
			Assert.Equal(new[] { 2, 1, 3, 1, 4, 6, 5, 1, 3 }, tokens.Select(t => t.Id).ToArray());
			Assert.Equal(new[] { 1, 1, 1, 1, 2, 2, 2, 1, 1 }, tokens.Select(t => t.LexicalStateId).ToArray());
			// In the text, offset 5 holds the opening quote, so the string text runs from 6 to
			// just before the closing quote at 9.
			Assert.Equal(new TextRange(6, 9), tokens[5].TextRange);
		}

		[Fact]
		public void UnclosedScopeLexesToTheEnd() {
			List<IToken> tokens = Lex(CreateDocument("x \"if").CurrentSnapshot);

			// Without a closing quote the string state never ends, so "if" after the quote becomes
			// string text (6) in state 2 rather than a keyword.
			Assert.Equal(new[] { 3, 1, 4, 6 }, tokens.Select(t => t.Id).ToArray());
			Assert.Equal(2, tokens[3].LexicalStateId);
		}

		[Fact]
		public void SnapshotReaderWalksTokensBothWays() {
			// The tokens of this text are "if" 0..2, space, "x" 3..4, space, quote 5..6, "a" 6..7,
			// quote 7..8, space 8..9 and "else" 9..13.
			ITextSnapshot snapshot = CreateDocument("if x \"a\" else").CurrentSnapshot;
			int[] forward = Lex(snapshot).Select(t => t.Id).ToArray();
			List<int> backward = new List<int>();
			ITextSnapshotReader reader = snapshot.GetReader(snapshot.Length);
			// Reading backwards from the end, ReadTokenReverse returns null once it passes offset
			// 0, which ends the loop.
			for (IToken token = reader.ReadTokenReverse(); token != null; token = reader.ReadTokenReverse())
				backward.Add(token.Id);
			backward.Reverse();
			Assert.Equal(forward, backward);

			reader.Offset = 3;
			Assert.Equal("x", reader.TokenText);
			// The next token with id 5 is the closing quote at 7, and the token just before it is
			// the string text "a" (6).
			Assert.True(reader.GoToNextTokenWithId(5));
			Assert.Equal(7, reader.Offset);
			Assert.Equal(6, reader.PeekTokenReverse().Id);
			Assert.True(reader.GoToPreviousTokenWithId(2));
			Assert.Equal(0, reader.Offset);
			// At offset 0 the reader is on the first token, so there is no previous token to move
			// to.
			Assert.False(reader.GoToPreviousToken());
			reader.Offset = 9;
			// No opening quote comes after "else" at 9, so the search fails and the reader stays
			// at 9.
			Assert.False(reader.GoToNextTokenWithId(4));
			Assert.Equal(9, reader.Offset);
		}

		[Fact]
		public void TokenTaggerClassifiesTokensAndFollowsChanges() {
			CodeDocument document = CreateDocument("if x");
			TokenTagger tagger = new TokenTagger(document);
			TextSnapshotRange changed = TextSnapshotRange.Deleted;
			tagger.TagsChanged += delegate(object sender, TagsChangedEventArgs e) { changed = e.SnapshotRange; };

			ITagger<IClassificationTag> classifier = tagger;
			TagSnapshotRange<IClassificationTag>[] tags = classifier.GetTags(new NormalizedTextSnapshotRangeCollection(document.CurrentSnapshot.SnapshotRange), null).ToArray();
			Assert.Single(tags);
			Assert.Equal("Keyword", tags[0].Tag.ClassificationType.Key);

			document.InsertText(TextChangeTypes.Typing, 4, " else");
			// The event reports exactly the inserted " else" at 4..9 in the new snapshot.
			Assert.Equal(new TextRange(4, 9), changed.TextRange);
		}
	}
}
