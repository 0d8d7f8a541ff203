/*
 * Builds the complete configuration of a pattern-driven XML lexer inside its constructor: named
 * regex macros, eleven numbered lexical states, and for each configured state a default token, the
 * child states it can enter, a scope bounded by start and end patterns, and the pattern groups
 * that tokenize its contents. Text content, entity references and whitespace are handled by the
 * default state. Tags, end tags, comments, CDATA sections, processing instructions and
 * declarations are entered from the default state, and quoted attribute values are entered from
 * inside a start tag. Every state is registered before any state is configured, because child
 * links and lookups fetch states by their name strings. Each pattern group takes its
 * classification type from the provider.
 */
namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {
	using System;
	using QuaneniaSoftware.Text.Lexing.Implementation;
	using QuaneniaSoftware.Text.Utility;

	/// <summary>XML lexer.</summary>
	public class XmlLexer : DynamicLexer {

		/// <summary>Initializes a new instance of the <see cref="XmlLexer"/> class.</summary>
		/// <param name="classificationTypeProvider">Provides classification types for classifications.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="classificationTypeProvider"/> is <see langword="null"/>.</exception>
		public XmlLexer(IXmlClassificationTypeProvider classificationTypeProvider) {

			// Verify the parameters
			if (classificationTypeProvider == null)
				throw new ArgumentNullException("classificationTypeProvider");

			// Lexical Macros
			this.LexicalMacros.Add(new DynamicLexicalMacro("Letter", @"\w"));
			// Together with NameStart, this macro is referenced as {NameStart}{NameChar}* in the
			// entity pattern of the default state, so renaming either macro means editing that
			// pattern as well.
			this.LexicalMacros.Add(new DynamicLexicalMacro("NameChar", @"[\w\.\-\:]"));
			this.LexicalMacros.Add(new DynamicLexicalMacro("NameStart", @"[A-Za-z_:]"));

			// Lexical States
			IKeyedObservableCollection<DynamicLexicalState> lexicalStates = this.LexicalStates;
			// The default state already exists on the lexer and only gets its id here. The added
			// states take ids 2 through 11, and each is later fetched through the collection
			// indexer by the name string given to its constructor, so the two spellings must stay
			// identical.
			this.DefaultLexicalState.Id = 1; // Default
			lexicalStates.Add(new DynamicLexicalState(2, "StartTagName")); // StartTagName
			lexicalStates.Add(new DynamicLexicalState(3, "EndTagName")); // EndTagName
			lexicalStates.Add(new DynamicLexicalState(4, "AttributeName")); // AttributeName
			lexicalStates.Add(new DynamicLexicalState(5, "AttributeValue")); // AttributeValue
			lexicalStates.Add(new DynamicLexicalState(6, "AttributeValueQuote")); // AttributeValueQuote
			lexicalStates.Add(new DynamicLexicalState(7, "AttributeValueApos")); // AttributeValueApos
			lexicalStates.Add(new DynamicLexicalState(8, "XmlComment")); // XmlComment
			lexicalStates.Add(new DynamicLexicalState(9, "MarkedSection")); // MarkedSection
			lexicalStates.Add(new DynamicLexicalState(10, "ProcessingInstruction")); // ProcessingInstruction
			// All states are added before any is configured, because ChildLexicalStates below
			// links states by looking them up, and a lookup of a state not yet added would have
			// nothing to return.
			lexicalStates.Add(new DynamicLexicalState(11, "Declaration")); // Declaration

			// Code generated for the lexical state machine...
			DynamicLexicalState lexicalState = null;
			// These three locals are reused for every state in turn, so each block must assign all
			// it needs before adding it to a collection.
			DynamicLexicalScope lexicalScope = null;
			DynamicLexicalPatternGroup lexicalPatternGroup = null;

			// Process Default State
			lexicalState = lexicalStates["Default"];
			// Any run in the default state that no pattern group or child scope claims becomes a
			// Text token, for example the "abc" in "<a>abc</a>".
			lexicalState.DefaultTokenId = (int)XmlTokenId.Text;
			lexicalState.DefaultTokenKey = "XML.Default";
			// Child states are the ones this state can switch into when one of their scope start
			// patterns matches. The Declaration start pattern "<!" is a prefix of both the
			// XmlComment and MarkedSection start patterns, and both of those are added ahead of
			// it.
			lexicalState.ChildLexicalStates.Add(lexicalStates["StartTagName"]);
			lexicalState.ChildLexicalStates.Add(lexicalStates["EndTagName"]);
			lexicalState.ChildLexicalStates.Add(lexicalStates["ProcessingInstruction"]);
			lexicalState.ChildLexicalStates.Add(lexicalStates["MarkedSection"]);
			lexicalState.ChildLexicalStates.Add(lexicalStates["XmlComment"]);
			lexicalState.ChildLexicalStates.Add(lexicalStates["Declaration"]);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Entities", classificationTypeProvider.XmlEntity);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.EntityReference;
			// The pattern accepts decimal references such as "&#60;", hex references such as
			// "&#x3C;", and named ones such as "&amp;", where "a" satisfies NameStart and "mp"
			// satisfies NameChar*. Without the closing semicolon, as in "&amp", there is no match,
			// and the text stays default Text.
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\&(\#[0-9]+|\#x[0-9a-fA-F]+|{NameStart}{NameChar}*)\;"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			// This group has a null classification type, so whitespace in content gets its own
			// WhiteSpace token id but no classification from the provider.
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "WhiteSpace", null);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.WhiteSpace;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\s+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Process StartTagName State
			lexicalState = lexicalStates["StartTagName"];
			// The TagWhiteSpace default covers whatever no group below matches inside a tag.
			// Whitespace itself is excluded from every pattern in this state, so for example the
			// space in "<a b>" falls to this default.
			lexicalState.DefaultTokenId = (int)XmlTokenId.TagWhiteSpace;
			lexicalState.DefaultTokenKey = "XML.StartTagName";
			// Both quote states are children of the start-tag state, so a double or single quote
			// met inside a tag opens a quoted attribute value scope instead of being lexed by this
			// state's own groups.
			lexicalState.ChildLexicalStates.Add(lexicalStates["AttributeValueQuote"]);
			lexicalState.ChildLexicalStates.Add(lexicalStates["AttributeValueApos"]);

			// Process scope in parent state "StartTagName".
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "TagStart", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.TagBegin;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\<"));
			// The scope starts at "<". Each start and end group carries its own token id and the
			// delimiter classification.
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "TagEnd", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.TagEnd;
			// The optional slash lets the same end group accept both ">" and the self-closing
			// "/>", and both produce TagEnd.
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\/?\>"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, null);
			// This run stops at name characters, whitespace, "=", quotes, "<", ">" and "/", so
			// those are left for the name, assignment, quote and end patterns. The group sets no
			// token id, key or classification of its own.
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\w\.\-\:\s=\""'<>/]+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Identifier", classificationTypeProvider.XmlName);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.ElementName;
			// The lookbehind makes a name count as an element name only when it directly follows
			// "<" or "</". Attribute below uses the identical pattern, so this lookbehind is the
			// only thing that separates the two groups. In '<item id="1">', "item" follows "<" and
			// becomes ElementName, while "id" follows a space and falls through to AttributeName.
			lexicalPatternGroup.LookBehindPattern = @"(\<\/?)";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"(\w|[\.\-\:])+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Attribute", classificationTypeProvider.XmlAttribute);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.AttributeName;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"(\w|[\.\-\:])+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "AttributeAssignment", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.AttributeAssignment;
			// A single "=" between an attribute name and its value gets its own
			// AttributeAssignment token with delimiter classification.
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"="));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Process AttributeName State
			lexicalState = lexicalStates["AttributeName"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.XmlAttributeValue;
			lexicalState.DefaultTokenId = 11;
			lexicalState.DefaultTokenKey = "XML.AttributeName";

			// Process scope in parent state "AttributeName".
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "StartAttributeValueQuote", null);
			lexicalPatternGroup.TokenId = 12;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\""));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "EndAttributeValueQuote", null);
			lexicalPatternGroup.TokenId = 13;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\""));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, null);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\w\. \t\n\r\""\']+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Process AttributeValue State
			lexicalState = lexicalStates["AttributeValue"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.XmlAttributeValue;
			lexicalState.DefaultTokenId = (int)XmlTokenId.AttributeValue;
			lexicalState.DefaultTokenKey = "XML.AttributeValue";

			// Process scope in parent state "AttributeValue".
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "StartAttributeValueQuote", null);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.AttributeValueBegin;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\""));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "EndAttributeValueQuote", null);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.AttributeValueEnd;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\""));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, null);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\w\. \t\n\r\""\']+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Process AttributeValueQuote State
			lexicalState = lexicalStates["AttributeValueQuote"];
			// Everything inside double quotes that no group matches becomes an AttributeValue
			// token, classified as an attribute value.
			lexicalState.DefaultClassificationType = classificationTypeProvider.XmlAttributeValue;
			lexicalState.DefaultTokenId = (int)XmlTokenId.AttributeValue;
			lexicalState.DefaultTokenKey = "XML.AttributeValue";

			// Process scope in parent state "AttributeValueQuote".
			lexicalScope = new DynamicLexicalScope();
			// The ancestor end-scope check is turned off for this scope, and the single-quote
			// state below does the same. This is set so that text inside the quotes is not tested
			// against the enclosing tag's end pattern and the value scope closes only on its own
			// quote.
			lexicalScope.IsAncestorEndScopeCheckEnabled = false;
			lexicalState.LexicalScopes.Add(lexicalScope);
			// These are Explicit groups, unlike the Regex groups used elsewhere, so the quote is
			// given as literal text. The same character both opens and closes the scope, producing
			// AttributeValueBegin and then AttributeValueEnd.
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "StartAttributeValueQuote", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.AttributeValueBegin;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\""));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "EndAttributeValueQuote", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.AttributeValueEnd;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\""));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, null);
			// Each run stops before a double quote, so the closing quote is left for the end
			// group, and it also stops before each ">". In '"a>b"', the run "a" ends at ">".
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\"">]+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Process AttributeValueApos State
			lexicalState = lexicalStates["AttributeValueApos"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.XmlAttributeValue;
			lexicalState.DefaultTokenId = (int)XmlTokenId.AttributeValue;
			lexicalState.DefaultTokenKey = "XML.AttributeValue";

			// Process scope in parent state "AttributeValueApos".
			lexicalScope = new DynamicLexicalScope();
			lexicalScope.IsAncestorEndScopeCheckEnabled = false;
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "StartAttributeValueApos", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.AttributeValueBegin;
			// This state mirrors the double-quote state with an apostrophe, so a value such as '<x
			// y="it's">' stays inside the double-quote scope, and a single-quoted value can
			// contain a double quote.
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"'"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "EndAttributeValueApos", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.AttributeValueEnd;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"'"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, null);
			// Each run stops before an apostrophe so the end group can close the value, and it
			// also stops before each ">".
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\'>]+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Process EndTagName State
			lexicalState = lexicalStates["EndTagName"];
			// The name in an end tag is not matched by a group of its own. It takes this default
			// id and classification, so the "item" in "</item>" becomes EndTagElementName.
			lexicalState.DefaultClassificationType = classificationTypeProvider.XmlName;
			lexicalState.DefaultTokenId = (int)XmlTokenId.EndTagElementName;
			lexicalState.DefaultTokenKey = "XML.EndTagName";

			// Process scope in parent state "EndTagName".
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "EndTagStart", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.EndTagBegin;
			// An end tag opens on the two-character "</" and closes on the first ">".
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\<\/"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "EndTagEnd", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.EndTagEnd;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\>"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, null);
			// Word characters, dots and whitespace are excluded from this run, so they go to the
			// state default.
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\w\. \t\n\r]+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Process XmlComment State
			lexicalState = lexicalStates["XmlComment"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.XmlComment;
			lexicalState.DefaultTokenId = (int)XmlTokenId.Comment;
			lexicalState.DefaultTokenKey = "XML.XmlComment";

			// Process scope in parent state "XmlComment".
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "CommentStart", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.TagCommentBegin;
			// The scope runs from "<!--" to the first "-->", and both delimiters are tokens of
			// their own.
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\<\!\-\-"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "CommentEnd", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.TagCommentEnd;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\-\-\>"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, null);
			// Each run stops at every hyphen so that "-->" can be tested there. In "<!-- a-b -->",
			// " a" is matched here, the lone "-" takes the default Comment token, " b " is matched
			// again, and then "-->" closes the scope.
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\-]+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Process MarkedSection State
			lexicalState = lexicalStates["MarkedSection"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.XmlCDataSection;
			lexicalState.DefaultTokenId = (int)XmlTokenId.CharacterData;
			lexicalState.DefaultTokenKey = "XML.MarkedSection";

			// Process scope in parent state "MarkedSection".
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "MarkedSectionStart", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.TagCDataSectBegin;
			// The start pattern matches "<![CDATA[" literally, so it is case-sensitive and allows
			// no spaces inside it.
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\<\!\[CDATA\["));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "MarkedSectionEnd", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.TagCDataSectEnd;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\]\]\>"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, null);
			// Runs stop at each "]" so that "]]>" can close the section. A single "]" inside the
			// data takes the default CharacterData token.
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\]]+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Process ProcessingInstruction State
			lexicalState = lexicalStates["ProcessingInstruction"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.XmlProcessingInstruction;
			lexicalState.DefaultTokenId = (int)XmlTokenId.ProcessingInstruction;
			lexicalState.DefaultTokenKey = "XML.ProcessingInstruction";

			// Process scope in parent state "ProcessingInstruction".
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "ProcessingInstructionStart", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.PIBegin;
			// The scope runs from "<?" to the first "?>", as in '<?xml version="1.0"?>'.
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\<\?"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "ProcessingInstructionEnd", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.PIEnd;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\?\>"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, null);
			// Each run stops at every "?", so a "?" that is not followed by ">" falls to the
			// default ProcessingInstruction token and the scope stays open.
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\?]+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Process Declaration State
			lexicalState = lexicalStates["Declaration"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.XmlDeclaration;
			lexicalState.DefaultTokenId = (int)XmlTokenId.Declaration;
			lexicalState.DefaultTokenKey = "XML.Declaration";

			// Process scope in parent state "Declaration".
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "DeclarationStart", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.TagDeclBegin;
			// Any "<!" that is not claimed by the comment or CDATA child state starts a
			// declaration, such as "<!DOCTYPE html>".
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\<\!"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "DeclarationEnd", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = (int)XmlTokenId.TagDeclEnd;
			// The declaration scope closes at the first ">", so all text up to that character
			// belongs to the declaration.
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\>"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, null);
			// The run covers everything up to the next ">", which leaves that character for the
			// end group. Content within a declaration is therefore never split into finer tokens.
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\>]+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
		}
	}
}
