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
			this.LexicalMacros.Add(new DynamicLexicalMacro("NameChar", @"[\w\.\-\:]"));
			this.LexicalMacros.Add(new DynamicLexicalMacro("NameStart", @"[A-Za-z_:]"));

			// Lexical States
			IKeyedObservableCollection<DynamicLexicalState> lexicalStates = this.LexicalStates;
			this.DefaultLexicalState.Id = 1; // Default
			lexicalStates.Add(new DynamicLexicalState(2, "StartTagName")); // StartTagName
			lexicalStates.Add(new DynamicLexicalState(3, "EndTagName")); // EndTagName
			lexicalStates.Add(new DynamicLexicalState(4, "AttributeName")); // AttributeName
			lexicalStates.Add(new DynamicLexicalState(5, "AttributeValue")); // AttributeValue
			lexicalStates.Add(new DynamicLexicalState(6, "AttributeValueQuote")); // AttributeValueQuote
			lexicalStates.Add(new DynamicLexicalState(7, "AttributeValueApos")); // AttributeValueApos
			lexicalStates.Add(new DynamicLexicalState(8, "XmlComment")); // XmlComment
			lexicalStates.Add(new DynamicLexicalState(9, "MarkedSection")); // MarkedSection

			// Code generated for the lexical state machine...
			DynamicLexicalState lexicalState = null;
			DynamicLexicalScope lexicalScope = null;
			DynamicLexicalPatternGroup lexicalPatternGroup = null;

			// Process Default State
			lexicalState = lexicalStates["Default"];
			lexicalState.DefaultTokenId = 1;
			lexicalState.DefaultTokenKey = "XML.Default";
			lexicalState.ChildLexicalStates.Add(lexicalStates["StartTagName"]);
			lexicalState.ChildLexicalStates.Add(lexicalStates["EndTagName"]);
			lexicalState.ChildLexicalStates.Add(lexicalStates["AttributeName"]);
			lexicalState.ChildLexicalStates.Add(lexicalStates["MarkedSection"]);
			lexicalState.ChildLexicalStates.Add(lexicalStates["XmlComment"]);
			lexicalState.ChildLexicalStates.Add(lexicalStates["MarkedSection"]);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Entities", classificationTypeProvider.XmlEntity);
			lexicalPatternGroup.TokenId = 2;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\&#[0-9]{3}\;"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "StartTag", null);
			lexicalPatternGroup.TokenId = 3;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\<(\w|[\.\-\:])*"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "EndTag", null);
			lexicalPatternGroup.TokenId = 4;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\<\/(\w|[\.\-\:])*"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Process StartTagName State
			lexicalState = lexicalStates["StartTagName"];
			lexicalState.DefaultTokenId = 5;
			lexicalState.DefaultTokenKey = "XML.StartTagName";
			lexicalState.ChildLexicalStates.Add(lexicalStates["Default"]);
			lexicalState.ChildLexicalStates.Add(lexicalStates["AttributeName"]);

			// Process scope in parent state "StartTagName".
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "TagEnd", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = 6;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\/?\>"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "UnexpectedTagEnd", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = 7;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\/?\>|\<"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, null);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\w\. \t\n\r]+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Identifier", classificationTypeProvider.XmlName);
			lexicalPatternGroup.TokenId = 8;
			lexicalPatternGroup.LookBehindPattern = @"(\<\/?)";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"(\w|[\.\-\:])+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Attribute", classificationTypeProvider.XmlAttribute);
			lexicalPatternGroup.TokenId = 9;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"(\w|[\.\-\:])+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "AttributeAssignment", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = 10;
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
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "StartAttributeValueApos", null);
			lexicalPatternGroup.TokenId = 13;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("'"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, null);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\w\. \t\n\r\""\']+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Process AttributeValue State
			lexicalState = lexicalStates["AttributeValue"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.XmlAttributeValue;
			lexicalState.DefaultTokenId = 11;
			lexicalState.DefaultTokenKey = "XML.AttributeValue";

			// Process scope in parent state "AttributeValue".
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "StartAttributeValueQuote", null);
			lexicalPatternGroup.TokenId = 12;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\""));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "StartAttributeValueApos", null);
			lexicalPatternGroup.TokenId = 13;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("'"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, null);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\w\. \t\n\r\""\']+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Process AttributeValueQuote State
			lexicalState = lexicalStates["AttributeValueQuote"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.XmlName;
			lexicalState.DefaultTokenId = 14;
			lexicalState.DefaultTokenKey = "XML.AttributeValue";

			// Process scope in parent state "AttributeValueQuote".
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "EndAttributeValueQuote", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = 15;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\""));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "UnexpectedEndAttributeValueQuote", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = 16;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\"|\\<"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, null);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\"">]+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Process AttributeValueApos State
			lexicalState = lexicalStates["AttributeValueApos"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.XmlComment;
			lexicalState.DefaultTokenId = 17;
			lexicalState.DefaultTokenKey = "XML.AttributeValue";

			// Process scope in parent state "AttributeValueApos".
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "EndAttributeValueApos", null);
			lexicalPatternGroup.TokenId = 18;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"'"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "UnexpectedEndAttributeValueApos", null);
			lexicalPatternGroup.TokenId = 19;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"'|\<"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, null);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\'>]+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Process EndTagName State
			lexicalState = lexicalStates["EndTagName"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.XmlProcessingInstruction;
			lexicalState.DefaultTokenId = 20;
			lexicalState.DefaultTokenKey = "XML.EndTagName";

			// Process scope in parent state "EndTagName".
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "TagStart", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = 21;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\/?\>"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "UnexpectedTagEnd", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = 22;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\/?\>|\<"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, null);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\w\. \t\n\r]+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Process XmlComment State
			lexicalState = lexicalStates["XmlComment"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.XmlDeclaration;
			lexicalState.DefaultTokenId = 23;
			lexicalState.DefaultTokenKey = "XML.XmlComment";

			// Process scope in parent state "XmlComment".
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "CommentStart", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = 24;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\<\!\-\-"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "CommentEnd", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = 25;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\-\-\>"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, null);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\-]+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Process MarkedSection State
			lexicalState = lexicalStates["MarkedSection"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.XmlCDataSection;
			lexicalState.DefaultTokenId = 26;
			lexicalState.DefaultTokenKey = "XML.MarkedSection";

			// Process scope in parent state "MarkedSection".
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "MarkedSectionStart", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = 27;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\<\!"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "MarkedSectionEnd", classificationTypeProvider.XmlDelimiter);
			lexicalPatternGroup.TokenId = 28;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\>"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, null);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\>]+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
		}
	}
}
