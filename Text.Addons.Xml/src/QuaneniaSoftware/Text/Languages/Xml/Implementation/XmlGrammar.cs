/*
 * Builds the LL grammar of XML from the lexer's token ids and shapes each match into a small AST
 * through three node builders. The element production picks between an empty element and one with
 * content by looking at the tag-end text, and checks the end-tag name once it has been read. The
 * builders find their parts by label through FindMatch and stamp nodes with the tag values of
 * XmlContextFactory. Element nodes always get their children in the order name, attributes, then
 * an optional child-tag node and an optional end-tag node.
 */
namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {
	using System;
	using System.Globalization;
	using QuaneniaSoftware.Products.Text.Addons.Xml;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.Implementation;
	using QuaneniaSoftware.Text.Parsing.LLParser;
	using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

	/// <summary>
	/// The LL grammar of XML documents. Its AST is the one <see cref="XmlContextFactory"/> reads: a document node
	/// holding element nodes, each with its name, an attributes node, a child-tag node and an end-tag node.
	/// </summary>
	public class XmlGrammar : Grammar {

		/// <summary>Initializes a new instance of the <see cref="XmlGrammar"/> class.</summary>
		public XmlGrammar() : base("Xml") {
			Terminal tagBegin = CreateTerminal(XmlTokenId.TagBegin, Resources.TerminalStartTagStartDelimiterErrorAlias);
			Terminal elementName = CreateTerminal(XmlTokenId.ElementName, Resources.TerminalStartTagNameErrorAlias);
			Terminal tagEnd = CreateTerminal(XmlTokenId.TagEnd, Resources.TerminalStartTagEndDelimiterErrorAlias);
			Terminal attributeName = CreateTerminal(XmlTokenId.AttributeName, Resources.TerminalStartTagAttributeNameErrorAlias);
			Terminal attributeAssignment = CreateTerminal(XmlTokenId.AttributeAssignment, null);
			Terminal attributeValueBegin = CreateTerminal(XmlTokenId.AttributeValueBegin, Resources.TerminalStartTagAttributeValueStartDelimiterErrorAlias);
			Terminal attributeValue = CreateTerminal(XmlTokenId.AttributeValue, Resources.TerminalStartTagAttributeValueTextErrorAlias);
			Terminal attributeValueEnd = CreateTerminal(XmlTokenId.AttributeValueEnd, Resources.TerminalStartTagAttributeValueEndDelimiterErrorAlias);
			Terminal endTagBegin = CreateTerminal(XmlTokenId.EndTagBegin, Resources.TerminalEndTagStartDelimiterErrorAlias);
			Terminal endTagElementName = CreateTerminal(XmlTokenId.EndTagElementName, Resources.TerminalEndTagTextErrorAlias);
			Terminal endTagEnd = CreateTerminal(XmlTokenId.EndTagEnd, Resources.TerminalEndTagEndDelimiterErrorAlias);
			Terminal text = CreateTerminal(XmlTokenId.Text, null);
			Terminal entityReference = CreateTerminal(XmlTokenId.EntityReference, null);
			Terminal cdataBegin = CreateTerminal(XmlTokenId.TagCDataSectBegin, Resources.TerminalCDataStartDelimiterErrorAlias);
			Terminal characterData = CreateTerminal(XmlTokenId.CharacterData, Resources.TerminalCDataTextErrorAlias);
			Terminal cdataEnd = CreateTerminal(XmlTokenId.TagCDataSectEnd, Resources.TerminalCDataEndDelimiterErrorAlias);

			NonTerminal document = new NonTerminal("Document");
			NonTerminal element = new NonTerminal("Element");
			NonTerminal attribute = new NonTerminal("Attribute");

			// Element content: a term is used once in a grammar, so each use gets its own
			Func<EbnfTerm> content = () => (element | text | entityReference | (cdataBegin + characterData.Optional() + cdataEnd));
			// The document keeps only element nodes as children, so top-level text, entity
			// references and CDATA sections match but are left out of the tree.
			document.Production = content().ZeroOrMore().ToProduction(new DocumentNodeBuilder());
			// Both alternatives begin with a tag end, so the IsEmptyTagEnd condition chooses
			// between them: "<a/>" takes emptyEnd and gives no startEnd match, so the builder adds
			// no child-tag node, while "<a>" must go on to a matching end tag.
			element.Production = (tagBegin["begin"] + elementName["name"] + attribute.ZeroOrMore()["attributes"]
				+ (tagEnd.ToTerm().When(IsEmptyTagEnd)["emptyEnd"]
					| (tagEnd["startEnd"] + content().ZeroOrMore()["content"] + endTagBegin["endBegin"]
						+ endTagElementName.ToTerm().OnComplete(CheckEndTagName)["endName"] + endTagEnd["endEnd"]))).ToProduction(new ElementNodeBuilder());
			// The value is zero or more value tokens under one label; AttributeNodeBuilder joins
			// their texts.
			attribute.Production = (attributeName["name"] + attributeAssignment + attributeValueBegin + attributeValue.ZeroOrMore()["value"] + attributeValueEnd).ToProduction(new AttributeNodeBuilder());
			this.Root = document;
		}

		/// <summary>
		/// The terminal's id is the integer of the token id, and its name is the enum member name.
		/// </summary>
		private static Terminal CreateTerminal(XmlTokenId id, string errorAlias) {
			Terminal terminal = new Terminal((int)id, id.ToString());
			terminal.ErrorAlias = errorAlias;
			return terminal;
		}

		/// <summary>Returns whether the look-ahead tag end is <c>/&gt;</c>, which closes an empty element.</summary>
		private static bool IsEmptyTagEnd(IParserState state) {
			// Only a look-ahead TagEnd whose text is exactly "/>" counts; a plain ">" or no
			// look-ahead at the end of input returns false.
			ITokenReader reader = state.TokenReader;
			return (reader.LookAheadToken != null) && (reader.LookAheadToken.Id == (int)XmlTokenId.TagEnd) && (reader.GetTokenText(reader.LookAheadToken) == "/>");
		}

		/// <summary>Reports an end tag whose name is not the name of its start tag.</summary>
		private static void CheckEndTagName(IParserState state) {
			// Runs once the end-tag name is complete and reads the element's matches so far. Only
			// the end name is trimmed, and the comparison is case-sensitive, so "</a >" closes
			// "<a>" but "</A>" is reported against the current token. A missing name or end name
			// reports nothing.
			IAstNodeMatchCollection matches = state.AstNodeBuilder.Matches;
			IAstNode name = FindMatch(matches, "name");
			IAstNode endName = FindMatch(matches, "endName");
			if ((name == null) || (endName == null) || (endName.Value == null))
				return;
			if (endName.Value.Trim() != name.Value)
				state.ReportError(ParseErrorLevel.Error, String.Format(CultureInfo.CurrentCulture, Resources.ParseErrorExpectingEndTag ?? String.Empty, name.Value), state.TokenReader.Token);
		}

		/// <summary>
		/// Returns the node of the first match with the label, or null; the builders read null as
		/// an optional part that did not match.
		/// </summary>
		private static IAstNode FindMatch(IAstNodeMatchCollection matches, string label) {
			foreach (IAstNodeMatch match in matches) {
				if (match.Label == label)
					return match.Node;
			}
			return null;
		}

		/// <summary>A node with a value and offsets.</summary>
		private static IAstNode CreateNode(string value, int startOffset, int endOffset) {
			// The end offset is raised to the start offset when it is smaller, so a node is never
			// negative in length.
			return new DefaultAstNode(value) { StartOffset = startOffset, EndOffset = Math.Max(startOffset, endOffset) };
		}

		/// <summary>Builds the document node: its children are the top-level elements.</summary>
		private class DocumentNodeBuilder : ITreeConstructionNode {

			public bool IsList {
				get { return false; }
			}

			public IAstNode CreateNode(IAstNodeMatchCollection matches) {
				// The document node spans all of its matches and takes the other-tag value.
				IAstNode node = XmlGrammar.CreateNode(XmlContextFactory.OtherTagNodeValue, matches.StartOffset, matches.EndOffset);
				foreach (IAstNodeMatch match in matches) {
					if ((match.Node != null) && (match.Node.Value == XmlContextFactory.StartTagNodeValue))
						node.Children.Add(match.Node);
				}
				return node;
			}

			public string ToEbnfString() {
				return "Document(elements)";
			}
		}

		/// <summary>Builds an element node: name, attributes, child tags and end tag.</summary>
		private class ElementNodeBuilder : ITreeConstructionNode {

			public bool IsList {
				get { return false; }
			}

			public IAstNode CreateNode(IAstNodeMatchCollection matches) {
				IAstNode begin = FindMatch(matches, "begin");
				IAstNode name = FindMatch(matches, "name");
				IAstNode attributes = FindMatch(matches, "attributes");
				IAstNode startEnd = FindMatch(matches, "startEnd");
				IAstNode content = FindMatch(matches, "content");
				IAstNode endBegin = FindMatch(matches, "endBegin");
				IAstNode endName = FindMatch(matches, "endName");
				IAstNode endEnd = FindMatch(matches, "endEnd");

				IAstNode node = XmlGrammar.CreateNode(XmlContextFactory.StartTagNodeValue, matches.StartOffset, matches.EndOffset);
				// When the name is missing, a placeholder with a null value sits just after the
				// "<", so the attributes node stays the second child.
				int nameOffset = (begin != null ? begin.EndOffset.Value : matches.StartOffset);
				node.Children.Add(name ?? XmlGrammar.CreateNode(null, nameOffset, nameOffset));

				int attributesOffset = (name != null ? name.EndOffset.Value : nameOffset);
				// The attributes node runs from the end of the name to the end of the last
				// attribute, and is empty when there are none.
				IAstNode attributesNode = XmlGrammar.CreateNode(XmlContextFactory.AttributesNodeValue, attributesOffset, (attributes != null ? attributes.EndOffset.Value : attributesOffset));
				if (attributes != null) {
					foreach (IAstNode attribute in ToArray(attributes))
						attributesNode.Children.Add(attribute);
				}
				node.Children.Add(attributesNode);

				if (startEnd != null) {
					// The child-tag node runs from after ">" to the start of "</", or to the end
					// of the element's matches when the end tag never came. Only nested element
					// nodes are kept.
					IAstNode childTagNode = XmlGrammar.CreateNode(XmlContextFactory.ChildTagNodeValue, startEnd.EndOffset.Value, (endBegin != null ? endBegin.StartOffset.Value : matches.EndOffset));
					if (content != null) {
						foreach (IAstNode child in ToArray(content)) {
							if (child.Value == XmlContextFactory.StartTagNodeValue)
								childTagNode.Children.Add(child);
						}
					}
					node.Children.Add(childTagNode);
				}

				if (endBegin != null) {
					// The end-tag node ends at the last end-tag part that matched, so a partial
					// "</a" still gets a range.
					IAstNode last = endEnd ?? endName ?? endBegin;
					node.Children.Add(XmlGrammar.CreateNode(XmlContextFactory.TagEndNodeValue, endBegin.StartOffset.Value, last.EndOffset.Value));
				}
				return node;
			}

			/// <summary>
			/// Copies the group's children into an array, so the loops walk a fixed list taken
			/// before any child is added to another node.
			/// </summary>
			private static IAstNode[] ToArray(IAstNode group) {
				IAstNode[] children = new IAstNode[group.Children.Count];
				group.Children.CopyTo(children, 0);
				return children;
			}

			public string ToEbnfString() {
				return "Element(name, attributes, child tags, end tag)";
			}
		}

		/// <summary>Builds an attribute node: its value is the attribute name, its child the attribute value.</summary>
		private class AttributeNodeBuilder : ITreeConstructionNode {

			public bool IsList {
				get { return false; }
			}

			public IAstNode CreateNode(IAstNodeMatchCollection matches) {
				IAstNode name = FindMatch(matches, "name");
				IAstNode value = FindMatch(matches, "value");
				// The attribute starts at its name, or at the start of the matches when the name
				// is missing.
				int startOffset = (name != null ? name.StartOffset.Value : matches.StartOffset);
				IAstNode node = XmlGrammar.CreateNode((name != null ? name.Value : String.Empty), startOffset, matches.EndOffset);
				if (value != null) {
					string text = String.Empty;
					// The value parts are joined in order: tokens "ab" and "cd" give the value
					// "abcd", placed at the value group's offsets.
					foreach (IAstNode part in value.Children)
						text += part.Value;
					node.Children.Add(XmlGrammar.CreateNode(text, value.StartOffset.Value, value.EndOffset.Value));
				}
				return node;
			}

			public string ToEbnfString() {
				return "Attribute(name, value)";
			}
		}
	}
}
