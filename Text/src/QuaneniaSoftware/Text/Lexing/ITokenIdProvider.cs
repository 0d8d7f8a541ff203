namespace QuaneniaSoftware.Text.Lexing {

	/// <summary>
	/// Names the token ids of a language.
	/// </summary>
	public interface ITokenIdProvider {

		/// <summary>Gets the smallest id.</summary>
		int MinId { get; }

		/// <summary>Gets the largest id.</summary>
		int MaxId { get; }

		/// <summary>Returns whether the id is one of the provider's.</summary>
		bool ContainsId(int id);

		/// <summary>Returns the key of an id, or <see langword="null"/>.</summary>
		string GetKey(int id);
	}
}
