namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// Keeps the open IntelliPrompt sessions of an editor.
	/// </summary>
	public interface IIntelliPromptManager {

		/// <summary>Closes all open sessions.</summary>
		void CloseAllSessions();

		/// <summary>Closes the open sessions of a type.</summary>
		void CloseSessions(IIntelliPromptSessionType sessionType);

		/// <summary>Moves the popups of all open sessions to follow their views.</summary>
		void RepositionAll();

		/// <summary>Gets the open sessions.</summary>
		IIntelliPromptSessionCollection Sessions { get; }
	}
}
