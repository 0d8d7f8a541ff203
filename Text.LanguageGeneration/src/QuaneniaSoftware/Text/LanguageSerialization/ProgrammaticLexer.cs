using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using QuaneniaSoftware.Shared;

namespace QuaneniaSoftware.Text.LanguageSerialization {
	/// <summary>
	/// Represents a lexer that is defined programmatically.
	/// </summary>
	public class ProgrammaticLexer : ObjectBase, ILexer {

		private ObservableCollection<ProgrammaticLexicalState> lexicalStates = new ObservableCollection<ProgrammaticLexicalState>();
		private ObservableCollection<ProgrammaticTokenDeclaration> tokenDeclarations = new ObservableCollection<ProgrammaticTokenDeclaration>();
		private bool isMergable;

		/// <summary>
		/// Gets a value indicating whether lexer definitions can be merged with existing lexers to signal support for multiple lexical and token declaration sources.
		/// </summary>
		/// <value>
		/// <c>true</c> if the lexers can be merged; otherwise, <c>false</c>.
		/// </value>
		public bool IsMergable {
			get { return isMergable; }
			set { isMergable = value; }
		}

		/// <summary>
		/// Gets the list of lexical states this lexer supports.
		/// </summary>
		/// <value>The list of lexical states this lexer supports.</value>
		[Browsable(false)]
		public ObservableCollection<ProgrammaticLexicalState> LexicalStates {
			get { return lexicalStates; }
		}
		
		/// <summary>
		/// Gets the list of token declarations this lexer supports.
		/// </summary>
		/// <value>The list of token declarations this lexer supports.</value>
		[Browsable(false)]
		public ObservableCollection<ProgrammaticTokenDeclaration> TokenDeclarations {
			get { return tokenDeclarations; }
		}

		/// <summary>
		/// Gets the list of lexical states.
		/// </summary>
		/// <value>The list of lexical states.</value>
		IList<LexicalStateBase> ILexer.LexicalStates {
			get {
				// Clone the lexical states
				List<LexicalStateBase> result = new List<LexicalStateBase>();
				foreach (ProgrammaticLexicalState item in this.LexicalStates)
					if (item != null)
						result.Add((LexicalStateBase)item.Clone());

				// Collect the IDs that are in use
				List<int> ids = new List<int>();
				foreach (LexicalStateBase item in result) {
					if ((item.Id.HasValue) && (!ids.Contains(item.Id.Value)))
						ids.Add(item.Id.Value);
				}

				// Assign new IDs to the lexical states without one
				ids.Sort();
				int nextId = (ids.Count > 0 ? ids[ids.Count - 1] + 1 : 1);
				foreach (LexicalStateBase lexicalStateWithNullId in result)
					if (!lexicalStateWithNullId.Id.HasValue)
						lexicalStateWithNullId.Id = nextId++;

				return result;
			}
		}

		/// <summary>
		/// Gets the list of token declarations.
		/// </summary>
		/// <value>The list of token declarations.</value>
		IList<TokenDeclarationBase> ILexer.TokenDeclarations {
			get {
				// Clone the token declarations
				List<TokenDeclarationBase> result = new List<TokenDeclarationBase>();
				foreach (ProgrammaticTokenDeclaration item in this.TokenDeclarations)
					if (item != null)
						result.Add((TokenDeclarationBase)item.Clone());

				// Collect the IDs that are in use
				List<int> ids = new List<int>();
				foreach (TokenDeclarationBase item in result) {
					if ((item.Id.HasValue) && (!ids.Contains(item.Id.Value)))
						ids.Add(item.Id.Value);
				}

				// Assign new IDs to the token declarations without one
				ids.Sort();
				int nextId = (ids.Count > 0 ? ids[ids.Count - 1] + 1 : 1);
				foreach (TokenDeclarationBase tokenWithNullId in result)
					if (!tokenWithNullId.Id.HasValue)
						tokenWithNullId.Id = nextId++;

				return result;
			}
		}

	}

}
