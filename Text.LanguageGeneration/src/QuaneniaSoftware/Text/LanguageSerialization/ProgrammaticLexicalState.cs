namespace QuaneniaSoftware.Text.LanguageSerialization {
	/// <summary>
	/// Represents a lexical state that is defined programmatically.
	/// </summary>
	public class ProgrammaticLexicalState : LexicalStateBase {

		/// <summary>
		/// Returns a deep copy of the <see cref="LexicalStateBase"/>.
		/// </summary>
		/// <returns>A duplicate of the <see cref="LexicalStateBase"/>.</returns>
		public override object Clone() {
            ProgrammaticLexicalState result = new ProgrammaticLexicalState();
			result.Description = this.Description;
			result.Id = this.Id;
			result.Key = this.Key;
			return result;
		}

	}

}
