using System.Collections.Generic;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// The open IntelliPrompt sessions of an editor.
	/// </summary>
	public class IntelliPromptSessionCollection : SimpleObservableCollection<IIntelliPromptSession>, IIntelliPromptSessionCollection {

		/// <summary>Initializes an empty collection.</summary>
		public IntelliPromptSessionCollection() {}

		/// <summary>Closes every session (a session removes itself when it closes).</summary>
		public void Close() {
			foreach (IIntelliPromptSession session in this.ToArray()) {
				if (session.IsOpen)
					session.Close(true);
			}
		}

		/// <summary>Closes the sessions of a type, except one.</summary>
		public void Close(IIntelliPromptSessionType sessionType, IIntelliPromptSession sessionToKeep) {
			foreach (IIntelliPromptSession session in this.GetSessions(sessionType)) {
				if ((session != sessionToKeep) && session.IsOpen)
					session.Close(true);
			}
		}

		public IList<IIntelliPromptSession> GetSessions(IIntelliPromptSessionType sessionType) {
			List<IIntelliPromptSession> result = new List<IIntelliPromptSession>();
			foreach (IIntelliPromptSession session in this) {
				if ((sessionType == null) || ((session.SessionType != null) && (session.SessionType.Key == sessionType.Key)))
					result.Add(session);
			}
			return result;
		}

		/// <summary>Moves the popups of every session to follow their views.</summary>
		public void Reposition() {
			foreach (IIntelliPromptSession session in this.ToArray())
				session.Reposition();
		}
	}
}
