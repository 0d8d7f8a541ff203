using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// The open IntelliPrompt sessions of an editor.
	/// </summary>
	public interface IIntelliPromptSessionCollection : IList<IIntelliPromptSession> {

		/// <summary>Returns the open sessions of a type.</summary>
		IList<IIntelliPromptSession> GetSessions(IIntelliPromptSessionType sessionType);
	}
}
