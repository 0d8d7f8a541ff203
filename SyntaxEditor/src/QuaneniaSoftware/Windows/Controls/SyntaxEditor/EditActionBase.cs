using System;
using System.Xml;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The base of the edit actions.
	/// </summary>
	public abstract class EditActionBase : IEditAction {

		/// <summary>The name of the XML attribute that holds an action's text.</summary>
		protected const string TextAttributeName = "Text";

		/// <summary>Initializes the action.</summary>
		protected EditActionBase() {}

		/// <summary>Returns whether the action can run on a view; by default when the view has a document.</summary>
		public virtual bool CanExecute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			return (view.SyntaxEditor != null) && (view.SyntaxEditor.Document != null);
		}

		/// <summary>Gets whether the action may be recorded in a macro (default true).</summary>
		public virtual bool CanRecordInMacro {
			get { return true; }
		}

		/// <summary>Runs the action on a view.</summary>
		public abstract void Execute(IEditorView view);

		/// <summary>Reads the action's settings from XML; an action without settings reads nothing.</summary>
		public virtual void ReadFromXml(XmlReader reader) {
			if (reader == null)
				throw new ArgumentNullException("reader");
		}

		/// <summary>Writes the action's settings to XML; an action without settings writes nothing.</summary>
		public virtual void WriteToXml(XmlWriter writer) {
			if (writer == null)
				throw new ArgumentNullException("writer");
		}

		/// <summary>Returns the action's type name.</summary>
		public override string ToString() {
			return this.GetType().Name;
		}
	}
}
