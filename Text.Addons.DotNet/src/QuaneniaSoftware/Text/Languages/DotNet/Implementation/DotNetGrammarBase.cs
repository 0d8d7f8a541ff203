using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Languages.DotNet.Implementation {

	/// <summary>
	/// A base class for the grammars of the .NET languages: helpers the grammar callbacks share.
	/// </summary>
	public abstract class DotNetGrammarBase : Grammar {

		/// <summary>Initializes a new instance of the <see cref="DotNetGrammarBase"/> class.</summary>
		/// <param name="key">The grammar key.</param>
		protected DotNetGrammarBase(string key) : base(key) {
		}

		/// <summary>Returns a tree construction giving a node of type <typeparamref name="T"/>, filled by the builders added to it.</summary>
		/// <typeparam name="T">The node type.</typeparam>
		/// <returns>The tree construction.</returns>
		protected static NodeSpec<T> AstNode<T>() where T : class, IAstNode, new() {
			return new NodeSpec<T>();
		}

		/// <summary>Returns the non-terminals of the parser's grammar that have the keys; keys not found are left out.</summary>
		/// <param name="state">The parser state.</param>
		/// <param name="keys">The keys.</param>
		/// <returns>The non-terminals.</returns>
		public static NonTerminal[] GetNonTerminals(IParserState state, params string[] keys) {
			if (state == null)
				throw new ArgumentNullException("state");

			List<NonTerminal> nonTerminals = new List<NonTerminal>();
			Grammar grammar = (state.Parser != null ? state.Parser.Grammar : null);
			if ((grammar != null) && (keys != null)) {
				foreach (string key in keys) {
					NonTerminal nonTerminal;
					if ((key != null) && grammar.NonTerminals.TryGetValue(key, out nonTerminal))
						nonTerminals.Add(nonTerminal);
				}
			}
			return nonTerminals.ToArray();
		}

		/// <summary>Returns the id of a token, or the document end id (-1) for no token, past the end of the text.</summary>
		/// <param name="token">The token, or <see langword="null"/>.</param>
		/// <returns>The token id.</returns>
		protected static int IdOf(QuaneniaSoftware.Text.Lexing.IToken token) {
			return (token != null ? token.Id : -1);
		}

		/// <summary>Reports a parse error over the range of an AST node.</summary>
		/// <param name="state">The parser state.</param>
		/// <param name="level">The error level.</param>
		/// <param name="description">The description.</param>
		/// <param name="node">The node; without offsets, the error is placed at the reader's offset.</param>
		public static void ReportError(IParserState state, ParseErrorLevel level, string description, IAstNode node) {
			if (state == null)
				throw new ArgumentNullException("state");

			ITokenReader reader = state.TokenReader;
			int startOffset = ((node != null) && node.StartOffset.HasValue ? node.StartOffset.Value : reader.Offset);
			int endOffset = ((node != null) && node.EndOffset.HasValue ? Math.Max(node.EndOffset.Value, startOffset) : startOffset);
			state.ReportError(new ParseError(level, description, new TextPositionRange(reader.OffsetToPosition(startOffset), reader.OffsetToPosition(endOffset))));
		}

		/// <summary>
		/// A tree construction giving a new node of type <typeparamref name="T"/> that spans the matches, filled by typed builders.
		/// </summary>
		/// <typeparam name="T">The node type.</typeparam>
		protected class NodeSpec<T> : NodeBuilder<T> where T : class, IAstNode, new() {

			/// <summary>Adds a builder that adds the nodes of the type, matched with the label or among its children, to a collection.</summary>
			/// <typeparam name="TItem">The item type.</typeparam>
			/// <param name="collection">The collection, as <c>x => x.Items</c>.</param>
			/// <param name="label">The label.</param>
			/// <returns>This tree construction.</returns>
			public NodeSpec<T> Items<TItem>(Expression<Func<T, ICollection<TItem>>> collection, string label) where TItem : class, IAstNode {
				Func<T, ICollection<TItem>> getter = collection.Compile();
				this.TypedBuilders.Add(new ActionBuilder(delegate(T node, IAstNodeMatchCollection matches) {
					ICollection<TItem> items = getter(node);
					foreach (IAstNodeMatch match in matches) {
						if ((match.Label != label) || (match.Node == null))
							continue;
						TItem item = match.Node as TItem;
						if (item != null)
							items.Add(item);
						else {
							foreach (IAstNode child in match.Node.Children) {
								item = child as TItem;
								if (item != null)
									items.Add(item);
							}
						}
					}
				}, label + "*"));
				return this;
			}

			/// <summary>Adds a builder that sets a property from the node matched with the label.</summary>
			/// <typeparam name="TValue">The property type: an AST node type, string, int, bool or an enumeration.</typeparam>
			/// <param name="property">The property, as <c>x => x.Name</c>.</param>
			/// <param name="label">The label.</param>
			/// <returns>This tree construction.</returns>
			public NodeSpec<T> Set<TValue>(Expression<Func<T, TValue>> property, string label) {
				return this.Set(property, AstFrom(label));
			}

			/// <summary>Adds a builder that sets a property from the node a tree construction gives.</summary>
			/// <typeparam name="TValue">The property type: an AST node type, string, int, bool or an enumeration.</typeparam>
			/// <param name="property">The property, as <c>x => x.Name</c>.</param>
			/// <param name="child">The tree construction.</param>
			/// <returns>This tree construction.</returns>
			public NodeSpec<T> Set<TValue>(Expression<Func<T, TValue>> property, ITreeConstructionNode child) {
				this.TypedBuilders.Add(AstProperty(property, child));
				return this;
			}

			/// <summary>Adds a builder that runs an action on the node and the matches.</summary>
			/// <param name="action">The action.</param>
			/// <returns>This tree construction.</returns>
			public NodeSpec<T> With(Action<T, IAstNodeMatchCollection> action) {
				this.TypedBuilders.Add(new ActionBuilder(action, string.Empty));
				return this;
			}

			/// <summary>Creates the node.</summary>
			/// <param name="matches">The matches.</param>
			/// <returns>The node.</returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				if (matches == null)
					return null;
				T node = new T() { StartOffset = matches.StartOffset, EndOffset = matches.EndOffset };
				foreach (ITypedNodeBuilder<T> builder in this.GetTypedBuilders())
					builder.InitializeNode(node, matches);
				return node;
			}

			/// <summary>Returns the EBNF text: the node type and its builders.</summary>
			/// <returns>The EBNF text.</returns>
			public override string ToEbnfString() {
				System.Text.StringBuilder text = new System.Text.StringBuilder(typeof(T).Name);
				foreach (ITypedNodeBuilder<T> builder in this.GetTypedBuilders())
					text.Append(' ').Append(builder.GetEbnfString());
				return text.ToString();
			}

			private class ActionBuilder : ITypedNodeBuilder<T> {

				private readonly Action<T, IAstNodeMatchCollection> action;
				private readonly string ebnf;

				public ActionBuilder(Action<T, IAstNodeMatchCollection> action, string ebnf) {
					this.action = action;
					this.ebnf = ebnf;
				}

				public string GetEbnfString() {
					return ebnf;
				}

				public void InitializeNode(T node, IAstNodeMatchCollection matches) {
					action(node, matches);
				}
			}
		}
	}
}
