using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors {
	/// <summary>Represents a constraint used to associate a property editor.</summary>
	public class PropertyEditor {

		private const int matchTypeWeight = 5;

		private PropertyEditorStyleCollection nameStyles;
		private PropertyEditorStyleCollection valueStyles;

		/// <summary>Initializes a new instance of the <see cref="PropertyEditor"/> class.</summary>
		public PropertyEditor() { }

		/// <summary>Initializes a new instance of the <see cref="PropertyEditor"/> class.</summary>
		/// <param name="propertyName">Specifies the name of the property to match.</param>
		/// <param name="valueTemplateKey">Specifies the value template key.</param>
		/// <remarks>Although the parameters are identical, this exists to simplify passing in the parameters without needing to specify null.</remarks>
		public PropertyEditor(string propertyName, ResourceKey valueTemplateKey) : this(null, propertyName, null, valueTemplateKey, null) { }

		/// <summary>Initializes a new instance of the <see cref="PropertyEditor"/> class.</summary>
		/// <param name="propertyType">Specifies the type of the property to match.</param>
		/// <param name="valueTemplateKey">Specifies the value template key.</param>
		/// <remarks>Although the parameters are identical, this exists to simplify passing in the parameters without needing to specify null.</remarks>
		public PropertyEditor(Type propertyType, ResourceKey valueTemplateKey) : this(null, null, propertyType, valueTemplateKey, null) { }

		/// <summary>Initializes a new instance of the <see cref="PropertyEditor"/> class.</summary>
		/// <param name="propertyName">Specifies the name of the property to match.</param>
		/// <param name="propertyType">Specifies the type of the property to match.</param>
		/// <param name="valueTemplateKey">Specifies the value template key.</param>
		public PropertyEditor(string propertyName, Type propertyType, ResourceKey valueTemplateKey) : this(null, propertyName, propertyType, valueTemplateKey, null) { }

		/// <summary>Initializes a new instance of the <see cref="PropertyEditor"/> class.</summary>
		/// <param name="propertyName">Specifies the name of the property to match.</param>
		/// <param name="propertyType">Specifies the type of the property to match.</param>
		/// <param name="valueTemplateKey">Specifies the value template key.</param>
		/// <param name="nameTemplateKey">Specifies the name template key.</param>
		public PropertyEditor(string propertyName, Type propertyType, ResourceKey valueTemplateKey, ResourceKey nameTemplateKey) : this(null, propertyName, propertyType, valueTemplateKey, nameTemplateKey) { }

		/// <summary>Initializes a new instance of the <see cref="PropertyEditor"/> class.</summary>
		/// <param name="objectType">Specifies the type of the object to match.</param>
		/// <param name="propertyName">Specifies the name of the property to match.</param>
		/// <param name="valueTemplateKey">Specifies the value template key.</param>
		/// <remarks>Although the parameters are identical, this exists to simplify passing in the parameters without needing to specify null.</remarks>
		public PropertyEditor(Type objectType, string propertyName, ResourceKey valueTemplateKey) : this(objectType, propertyName, null, valueTemplateKey, null) { }

		/// <summary>Initializes a new instance of the <see cref="PropertyEditor"/> class.</summary>
		/// <param name="objectType">Specifies the type of the object to match.</param>
		/// <param name="propertyType">Specifies the type of the property to match.</param>
		/// <param name="valueTemplateKey">Specifies the value template key.</param>
		/// <remarks>Although the parameters are identical, this exists to simplify passing in the parameters without needing to specify null.</remarks>
		public PropertyEditor(Type objectType, Type propertyType, ResourceKey valueTemplateKey) : this(objectType, null, propertyType, valueTemplateKey, null) { }

		/// <summary>Initializes a new instance of the <see cref="PropertyEditor"/> class.</summary>
		/// <param name="objectType">Specifies the type of the object to match.</param>
		/// <param name="propertyName">Specifies the name of the property to match.</param>
		/// <param name="propertyType">Specifies the type of the property to match.</param>
		/// <param name="valueTemplateKey">Specifies the value template key.</param>
		public PropertyEditor(Type objectType, string propertyName, Type propertyType, ResourceKey valueTemplateKey) : this(objectType, propertyName, propertyType, valueTemplateKey, null) { }

		/// <summary>Initializes a new instance of the <see cref="PropertyEditor"/> class.</summary>
		/// <param name="objectType">Specifies the type of the object to match.</param>
		/// <param name="propertyName">Specifies the name of the property to match.</param>
		/// <param name="propertyType">Specifies the type of the property to match.</param>
		/// <param name="valueTemplateKey">Specifies the value template key.</param>
		/// <param name="nameTemplateKey">Specifies the name template key.</param>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public PropertyEditor(Type objectType, string propertyName, Type propertyType, ResourceKey valueTemplateKey, ResourceKey nameTemplateKey) {
			this.ObjectType = objectType;
			this.PropertyName = propertyName;
			this.PropertyType = propertyType;
			this.ValueTemplateKey = valueTemplateKey;
			this.NameTemplateKey = nameTemplateKey;
		}

		/// <summary>Returns an <see cref="Int32"/> indicating the match weight.</summary>
		/// <param name="editorType">The <see cref="Type"/> of the editor to compare.</param>
		/// <param name="testedType">The <see cref="Type"/> being tested.</param>
		/// <returns>
		/// An <see cref="Int32"/> indicating the match weight, or a <see langword="null"/> reference (<b>Nothing</b> in Visual Basic) if there is no match.
		/// <list><item>
		/// Value 0 - An exact type match was found.
		/// </item><item>
		/// Value 1 - <paramref name="testedType"/> inherits from <paramref name="editorType"/>.
		/// </item><item>
		/// Value 2 - <paramref name="editorType"/> is an interface that is implemented by <paramref name="testedType"/>.
		/// </item><item>
		/// Value 3 - <paramref name="testedType"/> is a generic interface with the same generic type definition as <paramref name="editorType"/>.
		/// </item><item>
		/// Value 4 - <paramref name="testedType"/> implements a generic interface with the same generic type definition as <paramref name="editorType"/>.
		/// </item></list>
		/// </returns>
		private static Int32? GetMatchWeight(Type editorType, Type testedType) {
			if (editorType == testedType) return 0;
			if (testedType == null) return null;

			// Handle inheritance
			if (testedType.IsSubclassOf(editorType)) return 1;

			// Handle interfaces
			if (!editorType.IsInterface) return null;
			if (editorType.IsAssignableFrom(testedType)) return 2;

			// Handle generic matches
			if ((!editorType.IsGenericType) || (!editorType.ContainsGenericParameters)) return null;
			var genericTypeDefinition = editorType.GetGenericTypeDefinition();
			if ((testedType.IsInterface) && (testedType.IsGenericType) && (testedType.GetGenericTypeDefinition() == genericTypeDefinition))
				return 3;
			foreach (Type interfaceType in testedType.GetInterfaces()) {
				if (interfaceType.IsGenericType) {
					if (interfaceType.GetGenericTypeDefinition() == genericTypeDefinition)
						return 4;
				}
			}
			return null;
		}

		/// <summary>Gets an <see cref="Int32"/> indicating the match order of this editor with the specified editor.</summary>
		/// <param name="target">The <see cref="PropertyEditor"/> to compare.</param>
		/// <returns>An <see cref="Int32"/> indicating the match order of this editor.</returns>
		/// <seealso cref="GetMatchOrder(Type, String, Type)"/>
		/// <seealso cref="GetMatchOrder(Type, String, Type, Int32)"/>
		/// <seealso cref="IsValid"/>
		public Int32 GetMatchOrder(PropertyEditor target) {
			if (target == null) return Int32.MaxValue;
			return GetMatchOrder(target.ObjectType, target.PropertyName, target.PropertyType);
		}

		/// <summary>Gets an <see cref="Int32"/> indicating the match order of this editor with the specified editor.</summary>
		/// <param name="objectType">The <see cref="Type"/> for an object to match.</param>
		/// <param name="propertyName">The name of a property to match.</param>
		/// <param name="propertyType">The <see cref="Type"/> for a property to match.</param>
		/// <returns>An <see cref="Int32"/> indicating the match order of this editor.</returns>
		/// <seealso cref="GetMatchOrder(PropertyEditor)"/>
		/// <seealso cref="GetMatchOrder(Type, String, Type, Int32)"/>
		/// <seealso cref="IsValid"/>
		public Int32 GetMatchOrder(Type objectType, string propertyName, Type propertyType) {
			return GetMatchOrder(objectType, propertyName, propertyType, Int32.MaxValue);
		}

		/// <summary>Gets an <see cref="Int32"/> indicating the match order of this editor with the specified editor.</summary>
		/// <param name="objectType">The <see cref="Type"/> for an object to match.</param>
		/// <param name="propertyName">The name of a property to match.</param>
		/// <param name="propertyType">The <see cref="Type"/> for a property to match.</param>
		/// <param name="currentMatchOrder">An <see cref="Int32"/> indicating the current match order being tested.</param>
		/// <returns>An <see cref="Int32"/> indicating the match order of this editor.</returns>
		/// <remarks>
		/// Overrides should verify if currentMatchOrder is lower than the order being tested.  This is used when testing
		/// a collection of editors to optimize when a better match has already been found.
		/// </remarks>
		/// <seealso cref="GetMatchOrder(PropertyEditor)"/>
		/// <seealso cref="GetMatchOrder(Type, String, Type)"/>
		/// <seealso cref="IsValid"/>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public virtual Int32 GetMatchOrder(Type objectType, string propertyName, Type propertyType, Int32 currentMatchOrder) {
			// Tests the editor in order to find the match order, breaking out as soon as
			// a better match order is found than the value currently being tested

			// Match the object type, property name and property type
			if ((ObjectType != null) && (PropertyName != null) && (PropertyType != null)) {
				if ((currentMatchOrder >= 0) && (PropertyName == propertyName)) {
					Int32? objectTypeWeight = GetMatchWeight(ObjectType, objectType);
					if (objectTypeWeight != null) {
						Int32? propertyTypeWeight = GetMatchWeight(this.PropertyType, propertyType);
						if (propertyTypeWeight != null) {
							return (objectTypeWeight.Value) * matchTypeWeight + propertyTypeWeight.Value;
						}
					}
				}
			}

			// Match the object type and property name
			else if ((ObjectType != null) && (PropertyName != null)) {
				if ((currentMatchOrder >= 1000) && (PropertyName == propertyName)) {
					Int32? objectTypeWeight = GetMatchWeight(ObjectType, objectType);
					if (objectTypeWeight != null) {
						return 1000 + objectTypeWeight.Value;
					}
				}
			}

			// Match the object type and property type
			else if ((ObjectType != null) && (PropertyType != null)) {
				if (currentMatchOrder >= 2000) {
					Int32? objectTypeWeight = GetMatchWeight(ObjectType, objectType);
					if (objectTypeWeight != null) {
						Int32? propertyTypeWeight = GetMatchWeight(this.PropertyType, propertyType);
						if (propertyTypeWeight != null) {
							return 2000 + (objectTypeWeight.Value) * matchTypeWeight + propertyTypeWeight.Value;
						}
					}
				}
			}

			// Match the property name and property type
			else if ((PropertyName != null) && (PropertyType != null)) {
				if ((currentMatchOrder >= 3000) && (PropertyName == propertyName)) {
					Int32? propertyTypeWeight = GetMatchWeight(this.PropertyType, propertyType);
					if (propertyTypeWeight != null) {
						return 3000 + propertyTypeWeight.Value;
					}
				}
			}

			// Match only the property name
			else if (PropertyName != null) {
				if ((currentMatchOrder >= 4000) && (PropertyName == propertyName))
					return 4000;
			}

			// Match only the property type
			else if (PropertyType != null) {
				if (currentMatchOrder >= 5000) {
					Int32? propertyTypeWeight = GetMatchWeight(PropertyType, propertyType);
					if (propertyTypeWeight != null) {
						return 5000 + propertyTypeWeight.Value;
					}
				}
			}

			// Match only the object type
			else if (ObjectType != null) {
				if (currentMatchOrder >= 6000) {
					Int32? objectTypeWeight = GetMatchWeight(ObjectType, objectType);
					if (objectTypeWeight != null) {
						return 6000 + objectTypeWeight.Value;
					}
				}
			}

			// Neither an object type, a property name nor a property type is set
			else {
				return 6000;
			}

			// Return max value
			return Int32.MaxValue;
		}

		/// <summary>Gets a value indicating if this object is valid for use.</summary>
		/// <value>
		/// <see langword="true"/> if this object is valid for use; otherwise, <see langword="false"/>.
		/// </value>
		/// <remarks>
		/// An editor is valid when one or more of the <see cref="ObjectType"/>, <see cref="PropertyName"/>, or <see cref="PropertyType"/> properties are set.
		/// </remarks>
		public bool IsValid {
			get {
				return ((ObjectType != null) || (PropertyName != null) || (null != PropertyType));
			}
		}

		/// <summary>Gets a collection of styles to apply to the name element.</summary>
		/// <value>A collection of styles to apply to the name element.</value>
		public virtual PropertyEditorStyleCollection NameStyles {
			get {
				if (this.nameStyles == null) this.nameStyles = new PropertyEditorStyleCollection();
				return nameStyles;
			}
		}

		/// <summary>Gets or sets the name <see cref="DataTemplate"/> to use.</summary>
		/// <value>The name <see cref="DataTemplate"/> to use.</value>
		public virtual DataTemplate NameTemplate {
			get;
			set;
		}

		/// <summary>Gets or sets a <see cref="ResourceKey"/> to a name <see cref="DataTemplate"/> to use.</summary>
		/// <value>A <see cref="ResourceKey"/> to a name <see cref="DataTemplate"/> to use.</value>
		public virtual object NameTemplateKey {
			get;
			set;
		}

		/// <summary>Gets or sets the name <see cref="DataTemplateSelector"/> to use.</summary>
		/// <value>The name <see cref="DataTemplateSelector"/> to use.</value>
		public virtual DataTemplateSelector NameTemplateSelector {
			get;
			set;
		}

		/// <summary>Gets or sets the <see cref="Type"/> of instance to match.</summary>
		/// <value>The <see cref="Type"/> of instance to match.</value>
		public Type ObjectType {
			get;
			set;
		}

		/// <summary>Gets or sets the name of the property to match.</summary>
		/// <value>The name of the property to match.</value>
		public string PropertyName {
			get;
			set;
		}

		/// <summary>Gets or sets the <see cref="Type"/> of the property to match.</summary>
		/// <value>The <see cref="Type"/> of the property to match.</value>
		public Type PropertyType {
			get;
			set;
		}

		/// <summary>Gets a collection of styles to apply to the value element.</summary>
		/// <value>A collection of styles to apply to the value element.</value>
		public virtual PropertyEditorStyleCollection ValueStyles {
			get {
				if (this.valueStyles == null) this.valueStyles = new PropertyEditorStyleCollection();
				return valueStyles;
			}
		}

		/// <summary>Gets or sets the value <see cref="DataTemplate"/> to use.</summary>
		/// <value>The value <see cref="DataTemplate"/> to use.</value>
		public virtual DataTemplate ValueTemplate {
			get;
			set;
		}

		/// <summary>Gets or sets a <see cref="ResourceKey"/> to a value <see cref="DataTemplate"/> to use.</summary>
		/// <value>A <see cref="ResourceKey"/> to a value <see cref="DataTemplate"/> to use.</value>
		public virtual object ValueTemplateKey {
			get;
			set;
		}

		/// <summary>Gets or sets the value <see cref="DataTemplateSelector"/> to use.</summary>
		/// <value>The value <see cref="DataTemplateSelector"/> to use.</value>
		public virtual DataTemplateSelector ValueTemplateSelector {
			get;
			set;
		}
	}
}
