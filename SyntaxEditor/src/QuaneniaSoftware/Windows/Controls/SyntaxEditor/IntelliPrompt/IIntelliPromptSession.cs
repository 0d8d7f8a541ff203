namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// An IntelliPrompt popup session opened for a view.
	/// </summary>
	public interface IIntelliPromptSession {

		/// <summary>Gets whether the session closes when the focus leaves the editor.</summary>
		bool ClosesOnLostFocus { get; }

		/// <summary>Closes the session; <paramref name="isCanceled"/> tells whether it was canceled.</summary>
		void Close(bool isCanceled);

		/// <summary>Gets whether the session is open.</summary>
		bool IsOpen { get; }

		/// <summary>Moves the session's popup to follow its view.</summary>
		void Reposition();

		/// <summary>Gets the type of the session.</summary>
		IIntelliPromptSessionType SessionType { get; }

		/// <summary>Gets the view the session is open for, or <see langword="null"/>.</summary>
		IEditorView View { get; }
	}
}
