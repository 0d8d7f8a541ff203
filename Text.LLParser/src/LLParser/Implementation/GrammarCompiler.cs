/*
 * Compiles the grammar into look-ahead data for each symbol and term. The tree walk registers
 * every non-terminal, terminal and term and sets its Grammar. Compile then computes first sets in
 * order: non-terminals until a fixed point, then the root term. Next it pushes follow sets down
 * from the root, which starts with the document-end id, and repeats over the productions until no
 * non-terminal's follow grows. Last, it turns each set into a TerminalMatchCondition. Follow
 * propagation reads firstSets, so first sets must be complete before it runs.
 */
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Compiles a grammar: walks it from the root (refusing circular productions), collects its symbols and
	/// computes the look-ahead (first) and follow conditions of every symbol and term.
	/// </summary>
	internal class GrammarCompiler : TreeWalker {

		/// <summary>The token id the token reader reports at the end of the tokens.</summary>
		internal const int DocumentEndTokenId = -1;

		private readonly Grammar grammar;
		private readonly List<NonTerminal> nonTerminals = new List<NonTerminal>();
		private readonly List<Terminal> terminals = new List<Terminal>();
		private readonly List<EbnfTerm> terms = new List<EbnfTerm>();
		/// <summary>
		/// Keyed by both non-terminals and terms, since both are grammar nodes.
		/// </summary>
		private readonly Dictionary<IGrammarNode, SymbolSet> firstSets = new Dictionary<IGrammarNode, SymbolSet>();
		private readonly Dictionary<IGrammarNode, SymbolSet> followSets = new Dictionary<IGrammarNode, SymbolSet>();
		private readonly Dictionary<int, Terminal> terminalsById = new Dictionary<int, Terminal>();
		/// <summary>
		/// Set by PropagateFollow when a non-terminal's follow set grows; it drives the follow loop
		/// in Compile.
		/// </summary>
		private bool isFollowChanged;

		public GrammarCompiler(Grammar grammar) {
			this.grammar = grammar;
		}

		/// <summary>Compiles the grammar.</summary>
		/// <returns>The compiled data.</returns>
		public CompiledGrammarData Compile() {
			// The walk fills the lists that every later loop iterates, so it must come first.
			this.Traverse(grammar.RootTerm);

			// First sets: a non-terminal's set grows from the sets of the non-terminals it starts with, until
			// nothing changes any more
			bool isChanged = true;
			while (isChanged) {
				isChanged = false;
				foreach (NonTerminal nonTerminal in nonTerminals) {
					// A non-terminal without a production gets an empty, non-nullable set.
					SymbolSet set = (nonTerminal.Production != null ? this.ComputeFirst(nonTerminal.Production) : new SymbolSet());
					// A can-match callback replaces the computed terminals but keeps their
					// nullability.
					if (nonTerminal.CanMatchCallback != null)
						set = SymbolSet.FromCallback(nonTerminal.CanMatchCallback, set.IsNullable);
					SymbolSet oldSet;
					// Each pass reads the other non-terminals' sets from the previous pass. For
					// example, with A = B x and B = y, and A visited first: pass 1 gives A an
					// empty set, because B has no entry yet. Pass 2 gives A {y}. Pass 3 changes
					// nothing and ends the loop.
					if (!firstSets.TryGetValue(nonTerminal, out oldSet) || !oldSet.SetEquals(set)) {
						firstSets[nonTerminal] = set;
						isChanged = true;
					}
				}
			}
			// Runs after the loop so the root's terms see the final non-terminal sets.
			this.ComputeFirst(grammar.RootTerm);

			// Follow sets: the root is followed by the end of the tokens
			SymbolSet rootFollow = new SymbolSet();
			// Marks the end of the tokens, the same id the token reader reports.
			rootFollow.Ids.Add(DocumentEndTokenId);
			followSets[grammar.Root] = rootFollow;
			this.PropagateFollow(grammar.RootTerm, rootFollow);
			isFollowChanged = true;
			while (isFollowChanged) {
				isFollowChanged = false;
				foreach (NonTerminal nonTerminal in nonTerminals) {
					if (nonTerminal.Production != null)
						this.PropagateFollow(nonTerminal.Production, this.GetFollow(nonTerminal).Copy());
				}
			}

			// Conditions
			foreach (Terminal terminal in terminals) {
				// A terminal's condition is its own id, or its callback when it has one.
				terminal.Condition = this.CreateCondition(SymbolSet.FromTerminal(terminal));
			}
			foreach (NonTerminal nonTerminal in nonTerminals) {
				SymbolSet set = firstSets[nonTerminal];
				nonTerminal.Condition = this.CreateCondition(set);
				nonTerminal.IsNullable = set.IsNullable;
				nonTerminal.Follow = this.CreateCondition(this.GetFollow(nonTerminal));
			}
			foreach (EbnfTerm term in terms) {
				SymbolSet set = firstSets[term];
				term.Condition = this.CreateCondition(set);
				term.IsNullable = set.IsNullable;
				term.Follow = this.CreateCondition(this.GetFollow(term));
			}

			return new CompiledGrammarData(nonTerminals, terminals, new ParserInterpreter(grammar));
		}

		/// <summary>
		/// Recurses through the term and records a set for every term it visits in firstSets.
		/// PropagateFollow looks these up later.
		/// </summary>
		private SymbolSet ComputeFirst(EbnfTerm term) {
			SymbolSet set = new SymbolSet();
			switch (term.Type) {
				case NodeKind.EbnfTerminal:
					set = SymbolSet.FromTerminal(((EbnfTerminal)term).Terminal);
					break;
				case NodeKind.EbnfNonTerminal: {
					SymbolSet nonTerminalSet;
					if (firstSets.TryGetValue(((EbnfNonTerminal)term).NonTerminal, out nonTerminalSet))
						set = nonTerminalSet.Copy();
					break;
				}
				case NodeKind.EbnfConcatenation:
					// An empty concatenation matches nothing and is nullable. For [a?, b, c]: a?
					// adds {a} and stays nullable, b adds {b} and ends nullability, so the result
					// is {a, b}. c is still computed so that it has an entry.
					set.IsNullable = true;
					foreach (EbnfTerm child in ((EbnfConcatenation)term).Terms) {
						SymbolSet childSet = this.ComputeFirst(child);
						if (set.IsNullable) {
							set.UnionWith(childSet);
							set.IsNullable = childSet.IsNullable;
						}
					}
					break;
				case NodeKind.EbnfAlternation:
					foreach (EbnfProduction production in ((EbnfAlternation)term).Productions) {
						SymbolSet childSet = this.ComputeFirst(production);
						set.UnionWith(childSet);
						set.IsNullable |= childSet.IsNullable;
					}
					break;
				case NodeKind.EbnfQuantifier: {
					EbnfQuantifier quantifier = (EbnfQuantifier)term;
					SymbolSet childSet = this.ComputeFirst(quantifier.Child);
					set.UnionWith(childSet);
					// A minimum of zero makes the quantifier nullable even when its child is not.
					set.IsNullable = (quantifier.Minimum == 0) || childSet.IsNullable;
					break;
				}
				case NodeKind.EbnfProduction: {
					SymbolSet childSet = this.ComputeFirst(((EbnfProduction)term).PatternExpression);
					set.UnionWith(childSet);
					set.IsNullable = childSet.IsNullable;
					break;
				}
			}
			// The callback alone decides the match, so it replaces the ids.
			if (term.CanMatchCallback != null)
				set = SymbolSet.FromCallback(term.CanMatchCallback, set.IsNullable);
			firstSets[term] = set;
			return set;
		}

		private SymbolSet GetFollow(IGrammarNode node) {
			SymbolSet set;
			if (!followSets.TryGetValue(node, out set)) {
				set = new SymbolSet();
				followSets[node] = set;
			}
			return set;
		}

		/// <summary>
		/// Adds the follow to the term's own set and passes suitable follows on to its children.
		/// </summary>
		private void PropagateFollow(EbnfTerm term, SymbolSet follow) {
			this.GetFollow(term).UnionWith(follow);
			switch (term.Type) {
				case NodeKind.EbnfNonTerminal:
					// Only non-terminal growth sets the flag, because the loop in Compile reruns
					// only the productions.
					if (this.GetFollow(((EbnfNonTerminal)term).NonTerminal).UnionWith(follow))
						isFollowChanged = true;
					break;
				case NodeKind.EbnfConcatenation: {
					IList<EbnfTerm> children = ((EbnfConcatenation)term).Terms;
					// Walks right to left. next is what may follow the current child: that child's
					// first set, plus what followed it when it is nullable. For [a, b?] with
					// follow {x}: b? gets {x}, next becomes {b, x}, and a gets {b, x}.
					SymbolSet next = follow;
					for (int index = children.Count - 1; index >= 0; index--) {
						this.PropagateFollow(children[index], next);
						SymbolSet childFirst = firstSets[children[index]];
						SymbolSet previous = childFirst.Copy();
						if (childFirst.IsNullable)
							previous.UnionWith(next);
						next = previous;
					}
					break;
				}
				case NodeKind.EbnfAlternation:
					foreach (EbnfProduction production in ((EbnfAlternation)term).Productions)
						this.PropagateFollow(production, follow);
					break;
				case NodeKind.EbnfQuantifier: {
					EbnfQuantifier quantifier = (EbnfQuantifier)term;
					SymbolSet childFollow = follow;
					// A repeatable child can be followed by another copy of itself. A null Maximum
					// also counts as repeatable here.
					if (quantifier.Maximum != 1) {
						childFollow = follow.Copy();
						childFollow.UnionWith(firstSets[quantifier.Child]);
					}
					this.PropagateFollow(quantifier.Child, childFollow);
					break;
				}
				case NodeKind.EbnfProduction:
					this.PropagateFollow(((EbnfProduction)term).PatternExpression, follow);
					break;
			}
		}

		private TerminalMatchCondition CreateCondition(SymbolSet set) {
			List<Terminal> setTerminals = new List<Terminal>();
			foreach (int id in set.Ids) {
				Terminal terminal;
				if (!terminalsById.TryGetValue(id, out terminal))
					terminal = new Terminal(id, null);
				setTerminals.Add(terminal);
			}
			TerminalMatchCondition condition = new TerminalMatchCondition(setTerminals.ToArray());
			foreach (ParserCanMatchCallback callback in set.Callbacks)
				condition.AddCallback(callback);
			return condition;
		}

		/// <summary>Collects the symbols and terms on their first visit.</summary>
		/// <param name="node">The node.</param>
		protected override void OnNodeEntered(IGrammarNode node) {
			switch (node.GetNodeKind()) {
				case NodeKind.NonTerminal: {
					NonTerminal nonTerminal = (NonTerminal)node;
					nonTerminal.Grammar = grammar;
					if (nonTerminal.Production != null)
						nonTerminal.Production.NonTerminal = nonTerminal;
					nonTerminals.Add(nonTerminal);
					// Registers a keyed non-terminal in the grammar only when its key is not
					// already there.
					if ((nonTerminal.Key != null) && !grammar.NonTerminals.Contains(nonTerminal.Key))
						grammar.NonTerminals.Add(nonTerminal);
					break;
				}
				case NodeKind.Terminal: {
					Terminal terminal = (Terminal)node;
					terminal.Grammar = grammar;
					terminals.Add(terminal);
					// When two terminals share an id, the first one visited stays in the lookup.
					if (terminal.Id.HasValue && !terminalsById.ContainsKey(terminal.Id.Value))
						terminalsById.Add(terminal.Id.Value, terminal);
					break;
				}
				default: {
					// Every other node kind reached by the walk is treated as a term.
					EbnfTerm term = (EbnfTerm)node;
					term.Grammar = grammar;
					terms.Add(term);
					break;
				}
			}
		}

		/// <summary>
		/// A set of terminal ids and callbacks, with whether the term can match nothing.
		/// </summary>
		private class SymbolSet {

			/// <summary>
			/// Callbacks and ids are kept apart, so a set can hold both, for example after an
			/// alternation joins them.
			/// </summary>
			public readonly HashSet<ParserCanMatchCallback> Callbacks = new HashSet<ParserCanMatchCallback>();
			public readonly HashSet<int> Ids = new HashSet<int>();
			public bool IsNullable;

			public static SymbolSet FromCallback(ParserCanMatchCallback callback, bool isNullable) {
				SymbolSet set = new SymbolSet();
				set.Callbacks.Add(callback);
				set.IsNullable = isNullable;
				return set;
			}

			public static SymbolSet FromTerminal(Terminal terminal) {
				SymbolSet set = new SymbolSet();
				// A terminal's callback takes precedence over its id; a terminal with neither
				// gives an empty set.
				if (terminal.CanMatchCallback != null)
					set.Callbacks.Add(terminal.CanMatchCallback);
				else if (terminal.Id.HasValue)
					set.Ids.Add(terminal.Id.Value);
				return set;
			}

			public SymbolSet Copy() {
				SymbolSet set = new SymbolSet();
				set.UnionWith(this);
				set.IsNullable = this.IsNullable;
				return set;
			}

			public bool SetEquals(SymbolSet other) {
				// Used by the first-set loop; the nullable flag takes part in the comparison too.
				return (IsNullable == other.IsNullable) && Ids.SetEquals(other.Ids) && Callbacks.SetEquals(other.Callbacks);
			}

			/// <summary>Adds the ids and callbacks of the other set and returns whether this set grew.</summary>
			public bool UnionWith(SymbolSet other) {
				// Growth is detected by comparing counts. The nullable flag is left unchanged and
				// must be set by the caller.
				int count = Ids.Count + Callbacks.Count;
				Ids.UnionWith(other.Ids);
				Callbacks.UnionWith(other.Callbacks);
				return (Ids.Count + Callbacks.Count) != count;
			}
		}
	}
}
