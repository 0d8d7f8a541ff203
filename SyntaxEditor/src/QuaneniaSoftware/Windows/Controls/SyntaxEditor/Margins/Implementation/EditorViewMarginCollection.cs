using System.Collections.ObjectModel;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins.Implementation {

	/// <summary>
	/// The margins of an editor view.
	/// </summary>
	public class EditorViewMarginCollection : Collection<IEditorViewMargin>, IEditorViewMarginCollection {}
}
