using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The document a <see cref="SyntaxEditor"/> edits: a code document with the editor's outlining and whitespace settings.
	/// </summary>
	public interface IEditorDocument : ICodeDocument {

		/// <summary>Gets or sets the outlining manager of the document.</summary>
		IOutliningManager OutliningManager { get; set; }

		/// <summary>Gets or sets the outlining mode the document allows.</summary>
		OutliningMode OutliningMode { get; set; }

		/// <summary>Gets or sets when whitespace is trimmed.</summary>
		WhitespaceTrimModes WhitespaceTrimModes { get; set; }
	}
}
