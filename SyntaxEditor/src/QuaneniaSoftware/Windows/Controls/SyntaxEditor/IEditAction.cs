using System.Xml;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// An action that edits or moves in an <see cref="IEditorView"/>.
	/// </summary>
	public interface IEditAction {

		/// <summary>Returns whether the action can run on a view.</summary>
		bool CanExecute(IEditorView view);

		/// <summary>Gets whether the action may be recorded in a macro.</summary>
		bool CanRecordInMacro { get; }

		/// <summary>Runs the action on a view.</summary>
		void Execute(IEditorView view);

		/// <summary>Reads the action's settings from XML.</summary>
		void ReadFromXml(XmlReader reader);

		/// <summary>Writes the action's settings to XML.</summary>
		void WriteToXml(XmlWriter writer);
	}
}
