using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Represents metadata about the <see cref="IPropertyGenerator"/>.
	/// </summary>
	internal class PropertyGeneratorMetadata {

		private bool areAttachedPropertiesBrowsable;
		private bool? areInheritedPropertiesBrowsable;
		private IEnumerable<Attribute> browsableAttributes;
		private PropertyGridCollectionDisplayMode collectionDisplayMode;
		private IDataFactory dataFactory;
		private PropertyGridPropertyExpandability propertyExpandability;

		/// <summary>
		/// Gets or sets whether the object's attached properties are considered browsable.
		/// </summary>
		/// <value><b>true</b> if the object's attached properties are considered browsable; otherwise, <b>false</b>.</value>
		public bool AreAttachedPropertiesBrowsable {
			get { return this.areAttachedPropertiesBrowsable; }
			set { this.areAttachedPropertiesBrowsable = value; }
		}
		
		/// <summary>
		/// Gets or sets whether the object's inherited properties are considered browsable.
		/// </summary>
		/// <value>
		/// <see langword="null"/> to allow settings to be determined from the display property; otherwise,
		/// <b>true</b> if the object's properties are considered browsable; otherwise, <b>false</b>.
		/// </value>
		public bool? AreInheritedPropertiesBrowsable {
			get { return this.areInheritedPropertiesBrowsable; }
			set { this.areInheritedPropertiesBrowsable = value; }
		}

		/// <summary>
		/// Gets or sets the set of attributes that determine which properties are browsable.
		/// </summary>
		/// <value>The set of attributes that determine which properties are browsable.</value>
		public IEnumerable<Attribute> BrowsableAttributes {
			get { return this.browsableAttributes; }
			set { this.browsableAttributes = value; }
		}

		/// <summary>
		/// Gets or sets the collection display mode.
		/// </summary>
		/// <value>The collection display mode.</value>
		public PropertyGridCollectionDisplayMode CollectionDisplayMode {
			get { return this.collectionDisplayMode; }
			set { this.collectionDisplayMode = value; }
		}

		/// <summary>
		/// Gets or sets the factory to use to create objects.
		/// </summary>
		/// <value>The factory to use to create objects.</value>
		public IDataFactory DataFactory {
			get { return this.dataFactory; }
			set { this.dataFactory = value; }
		}

		/// <summary>
		/// Gets or sets how expandable properties are handled.
		/// </summary>
		/// <value>How expandable properties are handled.</value>
		public PropertyGridPropertyExpandability PropertyExpandability {
			get { return this.propertyExpandability; }
			set { this.propertyExpandability = value; }
		}
	}
}
