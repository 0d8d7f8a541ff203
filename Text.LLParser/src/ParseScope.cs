// In the global namespace, as ParseContext.cs, which uses it and names no namespace.
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

/// <summary>
/// Represents a non-terminal being parsed, within the scope of its caller.
/// </summary>
internal class ParseScope {

	/// <summary>
	/// Initializes a new instance of the <see cref="ParseScope" /> class.
	/// </summary>
	public ParseScope(NonTerminal nonTerminal, ParseScope parent, int startOffset) {
		this.NonTerminal = nonTerminal;
		this.Parent = parent;
		this.StartOffset = startOffset;
	}

	/// <summary>
	/// Gets the non-terminal.
	/// </summary>
	public NonTerminal NonTerminal { get; private set; }

	/// <summary>
	/// Gets the scope of the caller, or <see langword="null"/>.
	/// </summary>
	public ParseScope Parent { get; private set; }

	/// <summary>
	/// Gets the offset where the non-terminal starts.
	/// </summary>
	public int StartOffset { get; private set; }

}
