namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// A kind of IntelliPrompt session.
	/// </summary>
	public interface IIntelliPromptSessionType {

		/// <summary>Gets whether several sessions of the type may be open at once.</summary>
		bool AreMultipleSessionsAllowed { get; }

		/// <summary>Gets the key of the type.</summary>
		string Key { get; }
	}
}
