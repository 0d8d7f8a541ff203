using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins {

	/// <summary>
	/// The margins of an editor view.
	/// </summary>
	public interface IEditorViewMarginCollection : IList<IEditorViewMargin> {}
}
