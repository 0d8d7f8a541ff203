using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The default <see cref="IEditorDocument"/>: the text framework's editor document with the editor's settings.
	/// </summary>
	public class EditorDocument : QuaneniaSoftware.Text.Implementation.EditorDocument, IEditorDocument {

		private IOutliningManager outliningManager;
		private OutliningMode outliningMode = OutliningMode.Automatic;
		private WhitespaceTrimModes whitespaceTrimModes;

		/// <summary>Initializes an empty document.</summary>
		public EditorDocument() {
			outliningManager = new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation.OutliningManager(this);
		}

		public IOutliningManager OutliningManager {
			get { return outliningManager; }
			set { outliningManager = value; }
		}

		public OutliningMode OutliningMode {
			get { return outliningMode; }
			set {
				outliningMode = value;
				// The manager may not run in a mode the document refuses
				if ((outliningManager != null) && (outliningManager.ActiveMode != OutliningMode.None) && (value == OutliningMode.None))
					outliningManager.ActiveMode = OutliningMode.None;
			}
		}

		public WhitespaceTrimModes WhitespaceTrimModes {
			get { return whitespaceTrimModes; }
			set { whitespaceTrimModes = value; }
		}
	}
}
