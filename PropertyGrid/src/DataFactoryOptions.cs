using System;
using System.Collections.Generic;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Holds the options an <see cref="IDataFactory"/> uses when it builds data accessors.
	/// </summary>
	public class DataFactoryOptions {

		/// <summary>
		/// Gets or sets a value indicating whether attached properties are listed.
		/// </summary>
		public bool AreAttachedPropertiesBrowsable { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether inherited properties are listed; <c>null</c> uses the factory's default.
		/// </summary>
		public bool? AreInheritedPropertiesBrowsable { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether a category may name nested categories.
		/// </summary>
		public bool AreNestedCategoriesSupported { get; set; }

		/// <summary>
		/// Gets or sets the attributes a property must have to be listed.
		/// </summary>
		public Attribute[] BrowsableAttributes { get; set; }

		/// <summary>
		/// Gets or sets the category editors that may take properties of a category.
		/// </summary>
		public IEnumerable<CategoryEditor> CategoryEditors { get; set; }

		/// <summary>
		/// Gets or sets how collection properties are shown.
		/// </summary>
		public PropertyGridCollectionDisplayMode CollectionDisplayMode { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether properties are grouped by category.
		/// </summary>
		public bool IsCategorized { get; set; }

		/// <summary>
		/// Gets or sets the title of the category of properties that have none.
		/// </summary>
		public string MiscCategoryTitle { get; set; }

		/// <summary>
		/// Gets or sets the accessor whose children are built, or <c>null</c> for the top level.
		/// </summary>
		public object ParentAccessor { get; set; }

		/// <summary>
		/// Gets or sets extra properties listed along with those of the objects.
		/// </summary>
		public IList<IPropertyDataAccessor> Properties { get; set; }

		/// <summary>
		/// Gets or sets how properties can be expanded into sub-properties.
		/// </summary>
		public PropertyGridPropertyExpandability PropertyExpandability { get; set; }

	}

}
