using System.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Provides a data accessor for a category editor, which edits several properties of a category with one template.
	/// </summary>
	public interface ICategoryEditorDataAccessor : IDataAccessor {

		/// <summary>
		/// Gets the template of the editor.
		/// </summary>
		/// <value>The template of the editor, or <c>null</c>.</value>
		DataTemplate EditorTemplate { get; }

		/// <summary>
		/// Gets the resource key of the template of the editor.
		/// </summary>
		/// <value>The resource key of the template of the editor, or <c>null</c>.</value>
		object EditorTemplateKey { get; }

		/// <summary>
		/// Gets the properties edited by the editor.
		/// </summary>
		/// <value>The <see cref="PropertyDataAccessorCollection"/> edited by the editor.</value>
		PropertyDataAccessorCollection Properties { get; }

	}

}
