using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Represents an LL grammar: a root non-terminal and the productions reached from it.
	/// </summary>
	/// <remarks>
	/// A derived grammar builds its symbols in its constructor, sets <see cref="Root"/>, and uses the
	/// <c>Ast...</c> methods for the tree constructions of its productions.
	/// </remarks>
	public class Grammar {

		private CompiledGrammarData compiledData;
		private readonly NonTerminalCollection nonTerminals = new NonTerminalCollection();

		/// <summary>Initializes a new instance of the <see cref="Grammar"/> class.</summary>
		/// <param name="key">The key.</param>
		public Grammar(string key) {
			this.Key = key;
		}

		/// <summary>Gets the data of the last compilation, or <see langword="null"/>.</summary>
		public CompiledGrammarData CompiledData {
			get { return compiledData; }
		}

		/// <summary>Gets whether the grammar is compiled.</summary>
		public bool IsCompiled {
			get { return compiledData != null; }
		}

		/// <summary>Gets the key.</summary>
		public string Key { get; private set; }

		/// <summary>Gets the non-terminals by key; compiling adds those reached from the root.</summary>
		public NonTerminalCollection NonTerminals {
			get { return nonTerminals; }
		}

		/// <summary>Gets or sets the root non-terminal.</summary>
		public NonTerminal Root { get; set; }

		/// <summary>Gets the term the parse starts with; set when the grammar is compiled.</summary>
		public EbnfTerm RootTerm { get; private set; }

		/// <summary>Compiles the grammar: checks it and computes its look-ahead conditions.</summary>
		/// <returns>The compiled data.</returns>
		/// <exception cref="InvalidGrammarException">A production contains itself.</exception>
		public CompiledGrammarData Compile() {
			this.RootTerm = new EbnfNonTerminal(this.Root);
			compiledData = null;
			compiledData = new GrammarCompiler(this).Compile();
			return compiledData;
		}

		#region Tree constructions

		/// <summary>Returns a tree construction giving a node of type <typeparamref name="T"/> filled by builders.</summary>
		/// <typeparam name="T">The node type.</typeparam>
		/// <param name="builders">The builders that fill the node.</param>
		/// <returns>The tree construction.</returns>
		protected static ITreeConstructionNode Ast<T>(params ITypedNodeBuilder<T>[] builders) where T : class, IAstNode, new() {
			ListNodeBuilder<T> node = new ListNodeBuilder<T>();
			if (builders != null) {
				foreach (ITypedNodeBuilder<T> builder in builders)
					node.TypedBuilders.Add(builder);
			}
			return node;
		}

		/// <summary>Returns a tree construction giving a node with a value and the nodes of the children.</summary>
		/// <param name="value">The value.</param>
		/// <param name="children">The tree constructions of the children.</param>
		/// <returns>The tree construction.</returns>
		protected static ITreeConstructionNode Ast(string value, params ITreeConstructionNode[] children) {
			return new CompositeTreeConstructionNode(new ValueTreeConstructionNode(value), children);
		}

		/// <summary>Returns a tree construction giving the first child of the match with the label.</summary>
		/// <param name="label">The label of a term that matched a group.</param>
		/// <returns>The tree construction.</returns>
		protected static ITreeConstructionNode AstChildFrom(string label) {
			return new LabelMatchNode(label);
		}

		/// <summary>Returns a tree construction giving a node with a value and the children of the match with the label.</summary>
		/// <param name="value">The value.</param>
		/// <param name="label">The label of a term that matched a group.</param>
		/// <returns>The tree construction.</returns>
		protected static ITreeConstructionNode AstChildrenFrom(string value, string label) {
			return new NamedNodeBuilder(value, label);
		}

		/// <summary>Returns a builder that adds the nodes of children to a collection of a node.</summary>
		/// <typeparam name="T">The node type.</typeparam>
		/// <typeparam name="TItem">The item type: an AST node type, string, int or bool.</typeparam>
		/// <param name="collection">The collection, as <c>x => x.Items</c>.</param>
		/// <param name="children">The tree constructions of the items.</param>
		/// <returns>The builder.</returns>
		protected static ITypedNodeBuilder<T> AstCollection<T, TItem>(Expression<Func<T, ICollection<TItem>>> collection, params ITreeConstructionNode[] children) where T : IAstNode {
			return new NodeCollectionBinder<T, TItem>(collection, children);
		}

		/// <summary>Returns a tree construction giving a node with a value and the children only when there are several.</summary>
		/// <param name="value">The value of the node made for several children.</param>
		/// <param name="children">The tree constructions of the children.</param>
		/// <returns>The tree construction.</returns>
		protected static ITreeConstructionNode AstConditional(string value, params ITreeConstructionNode[] children) {
			return new NamedValueNode(value, children);
		}

		/// <summary>Returns a tree construction giving the node matched with the label.</summary>
		/// <param name="label">The label.</param>
		/// <returns>The tree construction.</returns>
		protected static ITreeConstructionNode AstFrom(string label) {
			return new LabelTreeConstructionNode(label);
		}

		/// <summary>Returns a builder that sets a property of a node from a child.</summary>
		/// <typeparam name="T">The node type.</typeparam>
		/// <typeparam name="TValue">The property type: an AST node type, string, int, bool or an enumeration.</typeparam>
		/// <param name="property">The property, as <c>x => x.Name</c>.</param>
		/// <param name="child">The tree construction of the value.</param>
		/// <returns>The builder.</returns>
		protected static ITypedNodeBuilder<T> AstProperty<T, TValue>(Expression<Func<T, TValue>> property, ITreeConstructionNode child) where T : IAstNode {
			return new NodePropertyBinder<T, TValue>(property, child);
		}

		/// <summary>Returns a tree construction giving the children as they are when there is one, else wrapped in a node.</summary>
		/// <param name="element">The tree construction whose value the wrapping node takes.</param>
		/// <param name="children">The tree constructions of the children.</param>
		/// <returns>The tree construction.</returns>
		protected static ITreeConstructionNode AstSequence(ITreeConstructionNode element, params ITreeConstructionNode[] children) {
			return new SequenceNode(element, children);
		}

		/// <summary>Returns a tree construction giving a node with a value.</summary>
		/// <param name="value">The value.</param>
		/// <returns>The tree construction.</returns>
		protected static ITreeConstructionNode AstValue(string value) {
			return new ValueTreeConstructionNode(value);
		}

		#endregion
	}
}
