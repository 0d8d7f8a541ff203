using System;
using System.Collections.Generic;
using System.Dataflow;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Products.Text.Addons.Dataflow;

/// <summary>
/// Represents a tagger that provides tokenization tags for a code document that are produced by a Dataflow parser.
/// </summary>
internal class DataflowTokenTagger : TokenTagger {

	private Parser m_parser;
	private IClassificationTypeRegistry m_registry;
	
	// Cache so lexer classifications can be reused
	private Dictionary<int, string> lexerClassifications = new Dictionary<int, string>();
	
	/// <summary>
	/// Initializes a new instance of the <see cref="DataflowTokenTagger"/> class.
	/// </summary>
	public DataflowTokenTagger(ICodeDocument document, Parser parser, IClassificationTypeRegistry registry) : base(document) {
		if (parser == null) throw new ArgumentNullException("parser");
		if (parser.Lexer == null) throw new ArgumentException(SR.GetString(SRName.ExParserWithNoLexer), "parser");
		if (registry == null) throw new ArgumentNullException("registry");
		this.m_parser = parser;
		this.m_registry = registry;
	}

	/// <summary>
	/// Gets the lexer classification for the specified token.
	/// </summary>
	private string GetLexerClassification(int token) {
		string result;
		if (!this.lexerClassifications.TryGetValue(token, out result)) {
			// Lookup the token type
			result = null;
			object[] arguments = this.m_parser.GetTokenInfo(token);
			for(int i = 0; i < arguments.Length; i++) {
				object argument = arguments[i];
				// Look up the graph node object
				object tokenObject = GraphUtilities.LookupGraph("Cuddly", argument);
				if (tokenObject == null)
					continue;
				// Look up the value of the tokenObject
				string tokenType = (GraphUtilities.LookupGraphArgument(tokenObject) as string);
				if (tokenType != null) {
					result = tokenType;
					break;
				}
			}

			// Cache the value
			this.lexerClassifications.Add(token, result);
		}	
		
		return result;
	}
	
	/// <summary>
	/// Returns the <see cref="IClassificationType"/> for the specified token.
	/// </summary>
	public override IClassificationType ClassifyToken(IToken token) {
		if (token != null) {
			string lexerClassification = GetLexerClassification(token.Id);
			if (lexerClassification != null)
				return this.m_registry[lexerClassification];
			
	    }
	    
	    return null;
	}
}
