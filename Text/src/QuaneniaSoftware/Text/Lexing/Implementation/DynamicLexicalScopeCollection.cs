using System.Collections.ObjectModel;

namespace QuaneniaSoftware.Text.Lexing.Implementation {

	/// <summary>
	/// The scopes of a <see cref="DynamicLexicalState"/>; adding a scope ties it to the state.
	/// </summary>
	public class DynamicLexicalScopeCollection : Collection<DynamicLexicalScope> {

		private DynamicLexicalState owner;

		internal DynamicLexicalScopeCollection(DynamicLexicalState owner) {
			this.owner = owner;
		}

		protected override void InsertItem(int index, DynamicLexicalScope item) {
			base.InsertItem(index, item);
			if (item != null)
				item.LexicalState = owner;
		}

		protected override void SetItem(int index, DynamicLexicalScope item) {
			base.SetItem(index, item);
			if (item != null)
				item.LexicalState = owner;
		}
	}
}
