/*
 * Renders a grammar or a single EBNF term as indented EBNF text and, while writing, records the
 * line and column range that each visited node's text occupies. Every write goes through
 * Append(string) or AppendLine, which keep _line and _column in step with the StringBuilder. That
 * lets the central Append(depth, IGrammarNode, isRoot) take a start position before dispatching on
 * the node kind and an end position after it. The depth argument sets tab indentation, and depth
 * -1 selects a single-line layout. ToString returns the accumulated text, and the dictionary maps
 * nodes to ranges within that text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

#region EbnfRepresentation

[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ebnf")]
internal class EbnfRepresentation : Dictionary<IGrammarNode, TextPositionRange>
{

	/// <summary>
	/// Zero-based column of the next character on the current line, counted in characters, so a tab
	/// adds one.
	/// </summary>
	private int _column;
	/// <summary>
	/// Zero-based count of line breaks written so far; reset only by construction.
	/// </summary>
	private int _line;
	#region Constructors/Destructors/Initializers
	private readonly StringBuilder _text = new StringBuilder();

	/// <summary>
	/// Initializes a new instance of the <see cref="EbnfRepresentation"/> class.
	/// </summary>
	[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Parsing.LLParser.Implementation.EbnfRepresentation.Append(System.String)")]
	public EbnfRepresentation(Grammar grammar)
	{
		if (grammar == null)
			throw new ArgumentNullException(nameof(grammar));

		// Reuses already compiled data when present and compiles the grammar only otherwise.
		CompiledGrammarData compiledGrammar = grammar.CompiledData ?? grammar.Compile();

		Append("grammar " + grammar.Key + " {");
		foreach (NonTerminal item in compiledGrammar.GetNonTerminals())
		{
			// Two line breaks put a blank line between consecutive nonterminal blocks.
			AppendLine();
			AppendLine();

			// Writing at depth 0 indents each production one tab under its nonterminal key.
			Append(0, (IGrammarNode)item);
		}

		// The root term shares the range of the root nonterminal; the indexer read throws
		// KeyNotFoundException if the loop above did not record grammar.Root.
		this[grammar.RootTerm] = this[grammar.Root];
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="EbnfRepresentation"/> class.
	/// </summary>
	public EbnfRepresentation(EbnfTerm rootTerm)
	{
		if (rootTerm == null)
			throw new ArgumentNullException(nameof(rootTerm));

		// Depth -1 makes alternations and productions render on one line without line breaks.
		Append(-1, rootTerm);
	}
	#endregion

	#region Append Methods
	private void Append(string text)
	{
		this._text.Append(text);
		// Keeps the column in step with the buffer so positions taken in the dispatcher match the
		// written text.
		_column += text.Length;
	}

	[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Parsing.LLParser.Implementation.EbnfRepresentation.Append(System.String)")]
	private void Append(int depth, EbnfAlternation term, bool isRoot)
	{
		if (term.Label != null)
			Append(term.Label + "= ");

		if (isRoot)
			Append("{");

		if (term.Productions != null)
		{
			// In single-line mode alternatives are joined inline, for example "a| b".
			if (depth == -1)
			{
				for (int i = 0; i < term.Productions.Count; i++)
				{
					if (i > 0)
						Append("| ");

					Append(depth, (IGrammarNode)term.Productions[i]);
				}
			}
			else
			{
				for (int i = 0; i < term.Productions.Count; i++)
				{
					EbnfProduction production = term.Productions[i];

					AppendLine();
					// Each alternative starts on its own line one tab deeper than the caller's
					// depth, and its production is rendered two levels deeper so that any nested
					// lines sit under it.
					Append(new string('\t', depth + 1));

					if (i > 0)
						Append("| ");

					Append(depth + 2, (IGrammarNode)production);
				}

				// A closing brace for a root alternation goes on its own line at the same
				// indentation as the alternatives.
				if (isRoot)
				{
					AppendLine();
					Append(new string('\t', depth + 1));
				}
			}
		}

		if (isRoot)
			Append("}");
	}

	[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Parsing.LLParser.Implementation.EbnfRepresentation.Append(System.String)")]
	private void Append(int depth, EbnfConcatenation term, bool isRoot)
	{
		if (term.Label != null)
			Append(term.Label + "= ");

		if (isRoot)
			Append("{");

		if (term.Terms != null)
		{
			for (int i = 0; i < term.Terms.Count; i++)
			{
				if (i > 0)
					Append(" ");

				Append(depth, term.Terms[i]);
			}
		}

		if (isRoot)
			Append("}" + " ");
	}

	[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Parsing.LLParser.Implementation.EbnfRepresentation.Append(System.String)")]
	private void Append(EbnfNonTerminal term)
	{
		string label;
		switch (term.Label == null)
		{
			case true:
				label = string.Empty;
				break;
			default:
				label = term.Label + "= ";
				break;
		}

		// Writes the optional label prefix followed by the referenced nonterminal's key.
		Append(label + term.NonTerminal?.Key ?? string.Empty);
	}

	[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Parsing.LLParser.Implementation.EbnfRepresentation.Append(System.String)")]
	[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Parsing.LLParser.Implementation.EbnfRepresentation.AppendLine(System.String)")]
	private void Append(int depth, EbnfProduction term)
	{
		if (term.PatternExpression == null)
			return;

		// Multi-line layout is used when the pattern contains a concatenation or alternation, even
		// one reached through quantifiers or nested productions.
		bool isMultiline = HasCompositeTermRecursive(term.PatternExpression);
		bool isComplexTerm;
		if (term.IsRoot)
			isComplexTerm = false;
		else
			isComplexTerm = !(term.PatternExpression is EbnfSymbol);

		string treeConstructor = (term.TreeConstructor != null) ? (term.TreeConstructor.ToEbnfString() ?? string.Empty) : string.Empty;

		if ((depth != -1) && isMultiline)
		{
			if (isComplexTerm)
			{
				AppendLine("{");
				Append(new string('\t', depth + 1));
			}

			// The pattern is told it is a root only when this production is not, which controls
			// whether a concatenation or alternation adds its own braces.
			Append(depth, term.PatternExpression, !term.IsRoot);

			if (!string.IsNullOrEmpty(treeConstructor))
			{
				AppendLine();
				// The tree constructor goes on its own line, one tab deeper for non-root
				// productions than for root ones.
				Append(new string('\t', depth + (term.IsRoot ? 1 : 2)));
				Append("   " + treeConstructor);
			}

			if (isComplexTerm)
			{
				AppendLine();
				Append(new string('\t', depth + 1));
				Append("}");
			}
		}
		else
		{
			if (isComplexTerm)
				Append("{");

			Append(depth, term.PatternExpression, !term.IsRoot);

			if (!string.IsNullOrEmpty(treeConstructor))
				Append("   " + treeConstructor);

			if (isComplexTerm)
				Append("}");
		}
	}

	[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Parsing.LLParser.Implementation.EbnfRepresentation.Append(System.String)")]
	private void Append(int depth, EbnfQuantifier term)
	{
		if (term.Label != null)
			Append(term.Label + "= ");

		if (term.Child != null)
			Append(depth, term.Child);

		Append(FormatQuantifier(term));
	}

	[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Parsing.LLParser.Implementation.EbnfRepresentation.Append(System.String)")]
	private void Append(EbnfTerminal term)
	{
		if (term.Label != null)
			Append(term.Label + "= ");

		string text = string.Empty;
		if (term.Terminal != null)
		{
			// Prefers the terminal's key; a terminal without one is shown by its id in angle
			// brackets, for example Id 7 gives "<7>", and with neither nothing is written.
			if (!string.IsNullOrEmpty(term.Terminal.Key))
			{
				text = term.Terminal.Key;
			}
			else
			{
				int? terminalId = term.Terminal.Id;
				if (terminalId.HasValue)
					text = "<" + terminalId.GetValueOrDefault() + ">";
			}
		}

		Append(text);
	}

	private void Append(int depth, IGrammarNode term, bool isRoot = true)
	{
		if (term is null)
			throw new ArgumentNullException(nameof(term));


		// The start position is taken before any text is written, so the recorded range covers
		// exactly this node's output, nested nodes included.
		var start = new TextPosition(_line, _column);

		// Kinds not listed write nothing but still receive a zero-length range.
		switch (term.GetNodeKind())
		{
			case NodeKind.NonTerminal:
				Append(depth, (NonTerminal)term);
				break;
			case NodeKind.EbnfTerminal:
				Append((EbnfTerminal)term);
				break;
			case NodeKind.EbnfNonTerminal:
				Append((EbnfNonTerminal)term);
				break;
			case NodeKind.EbnfConcatenation:
				Append(depth, (EbnfConcatenation)term, isRoot);
				break;
			case NodeKind.EbnfAlternation:
				Append(depth, (EbnfAlternation)term, isRoot);
				break;
			case NodeKind.EbnfQuantifier:
				Append(depth, (EbnfQuantifier)term);
				break;
			case NodeKind.EbnfProduction:
				Append(depth, (EbnfProduction)term);
				break;
		}

		// Stored after the nested writes finish, so inner nodes are recorded before the node that
		// contains them.
		this[term] = new TextPositionRange(start, new TextPosition(_line, _column));
	}
	#endregion

	#region Append Line Methods
	private void AppendLine()
	{
		this._text.AppendLine();
		this._line++;
		// The column restarts at zero after each line break.
		_column = 0;
	}

	private void AppendLine(string text)
	{
		this._text.AppendLine(text);
		this._line++;
		_column = 0;
	}
	#endregion

	#region Append(..., NonTerminal)
	[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Parsing.LLParser.Implementation.EbnfRepresentation.Append(System.String)")]
	[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Parsing.LLParser.Implementation.EbnfRepresentation.AppendLine(System.String)")]
	private void Append(int depth, NonTerminal term)
	{
		// The nonterminal's key occupies a line by itself, and its production follows on the next
		// line, indented.
		AppendLine(term.Key ?? string.Empty);

		if (term.Production != null)
		{
			Append(new string('\t', depth + 1));
			Append(depth + 1, (IGrammarNode)term.Production);
			AppendLine();
		}

		// Leaves the indentation for the following line already written after the trailing line
		// break.
		Append(new string('\t', depth + 1));
	}
	#endregion

	/// <summary>
	/// Reports whether a term, seen through quantifiers and productions, is a concatenation or
	/// alternation; symbols and other kinds return false.
	/// </summary>
	private bool HasCompositeTermRecursive(EbnfTerm term)
	{
		switch (term.Type)
		{
			case NodeKind.EbnfConcatenation:
			case NodeKind.EbnfAlternation:
				return true;
			case NodeKind.EbnfQuantifier:
				return HasCompositeTermRecursive(((EbnfQuantifier)term).Child);
			case NodeKind.EbnfProduction:
				return HasCompositeTermRecursive(((EbnfProduction)term).PatternExpression);
			default:
				return false;
		}
	}

	/// <summary>
	/// Converts bounds to a suffix: no maximum with minimum 0 gives "*" and with minimum 1 gives
	/// "+"; maximum 1 with minimum 0 gives "?"; maximum above 1 gives a range, for example minimum
	/// 2 and maximum 5 give "[2..5]". Every other combination gives an empty string.
	/// </summary>
	public static string FormatQuantifier(EbnfQuantifier quantifier)
	{
		switch (quantifier.Maximum)
		{
			case null:
			{
				switch (quantifier.Minimum)
				{
					case 0:
						return "*";
					case 1:
						return "+";
				}

				break;
			}
			default:
			{
				var max = quantifier.Maximum.GetValueOrDefault();

				switch (max)
				{
					case 1:
					{
						switch (quantifier.Minimum)
						{
							case 0:
								return "?";
						}

						break;
					}
					default:
					{
						if (quantifier.Minimum >= 0 && max > 1)
							return "[" + quantifier.Minimum + ".." + (quantifier.Maximum.Value) + "]";
						break;
					}
				}

				break;
			}
		}

		return string.Empty;
	}

	/// <summary>
	/// Converts the object into a string representation
	/// </summary>
	/// <returns>The string representation of the object</returns>
	public override string ToString()
	{
		return _text.ToString();
	}
}
#endregion
