using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors {

	/// <summary>
	/// Represents an editor that shows several properties of one category with a single template.
	/// </summary>
	[ContentProperty("Properties")]
	public class CategoryEditor {

		/// <summary>
		/// Identifies the category of properties that name no category.
		/// </summary>
		public static readonly string MiscCategoryTitle = CategoryAttribute.Default.Category;

		private CategoryEditorPropertyCollection properties = new CategoryEditorPropertyCollection();

		/// <summary>
		/// Gets or sets the category the editor belongs to.
		/// </summary>
		/// <value>The category the editor belongs to; <see cref="MiscCategoryTitle"/> for the category of properties that name none.</value>
		public string Category { get; set; }

		/// <summary>
		/// Returns whether the editor takes the specified property, so that it is not listed on its own.
		/// </summary>
		/// <param name="accessor">The property.</param>
		/// <returns><c>true</c> if a <see cref="CategoryEditorProperty"/> of the editor matches the name and type of the property; otherwise, <c>false</c>.</returns>
		public virtual bool ConsumesProperty(IPropertyDataAccessor accessor) {
			if (accessor == null)
				return false;

			foreach (CategoryEditorProperty property in properties) {
				if ((property == null) || (property.PropertyName != accessor.ValueName))
					continue;
				if ((property.PropertyType != null) && (accessor.ValueType != null) && (!property.PropertyType.IsAssignableFrom(accessor.ValueType)))
					continue;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Gets or sets the description of the editor.
		/// </summary>
		/// <value>The description of the editor.</value>
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets the name displayed for the editor.
		/// </summary>
		/// <value>The name displayed for the editor.</value>
		public string DisplayName { get; set; }

		/// <summary>
		/// Gets or sets the template of the editor.
		/// </summary>
		/// <value>The template of the editor.</value>
		public DataTemplate EditorTemplate { get; set; }

		/// <summary>
		/// Gets or sets the resource key of the template of the editor, used when <see cref="EditorTemplate"/> is <c>null</c>.
		/// </summary>
		/// <value>The resource key of the template of the editor.</value>
		public object EditorTemplateKey { get; set; }

		/// <summary>
		/// Gets the properties the editor takes.
		/// </summary>
		/// <value>The <see cref="CategoryEditorPropertyCollection"/> of the editor.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CategoryEditorPropertyCollection Properties {
			get { return properties; }
		}

	}

}
