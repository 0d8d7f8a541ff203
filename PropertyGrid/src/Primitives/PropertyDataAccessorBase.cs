namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>
	/// Represents the base class for property data accessor implementations.
	/// </summary>
	public abstract class PropertyDataAccessorBase : DataAccessorBase, IPropertyDataAccessor {

		#region Public Members

		/// <summary>
		/// Adds a child to the value of this property.
		/// </summary>
		public abstract void AddChild();

		/// <summary>
		/// Gets whether this accessor can have children added.
		/// </summary>
		public abstract bool CanAddChild { get; }

		/// <summary>
		/// Gets whether this accessor can be removed.
		/// </summary>
		public abstract bool CanRemove { get; }
		
		/// <summary>
		/// Gets whether this accessor can be reset to its default value.
		/// </summary>
		public abstract bool CanReset { get; }
		
		/// <summary>
		/// Returns the property's category.
		/// </summary>
		public abstract string Category { get; }

		/// <summary>
		/// Returns the type converter for values of type <see cref="ValueType"/>.
		/// </summary>
		public abstract TypeConverter Converter { get; }

		/// <summary>
		/// Gets whether the value should be limited to standard values.
		/// </summary>
		public abstract bool IsLimitedToStandardValues { get; }

		/// <summary>
		/// Gets a value indicating whether the property can handle multiple values.
		/// </summary>
		public abstract bool IsMergable { get; }

		/// <summary>
		/// Returns whether the value is modified from its default.
		/// </summary>
		public abstract bool IsModified { get; }

		/// <summary>
		/// Gets whether the accessor is read-only.
		/// </summary>
		public abstract bool IsReadOnly { get; }

		/// <summary>
		/// Gets the overridden value for the name template.
		/// </summary>
		public abstract DataTemplate NameTemplate { get; }
		
		/// <summary>
		/// Gets the overridden key for the template to use when presenting the value of a property.
		/// </summary>
		public abstract object NameTemplateKey { get; }
		
		/// <summary>
		/// Gets the data template selector for the name.
		/// </summary>
		public abstract DataTemplateSelector NameTemplateSelector { get; }
		
		/// <summary>
		/// Called by the framework when the accessor has been removed from its parent.
		/// </summary>
		/// <param name="propertyDataAccessor">The parent <see cref="IPropertyDataAccessor"/> instance from which this instance was removed.</param>
		public abstract void OnRemoved(IPropertyDataAccessor propertyDataAccessor);

		/// <summary>
		/// Gets the parent property accessor.
		/// </summary>
		public abstract IPropertyDataAccessor Parent { get; }

		/// <summary>
		/// Refreshes the property accessor.
		/// </summary>
		public abstract void Refresh();
		
		/// <summary>
		/// Removes this accessor instance.
		/// </summary>
		public abstract void Remove();

		/// <summary>
		/// Resets the value to its default.
		/// </summary>
		public abstract void Reset();
		
		/// <summary>
		/// Gets the standard values for the value.
		/// </summary>
		public abstract IEnumerable StandardValues { get; }

		/// <summary>
		/// Gets a list of values as strings for rendering in the accessor UI.
		/// </summary>
		public abstract IEnumerable<string> StandardValuesAsStrings { get; }

		/// <summary>
		/// Gets the actual target object of this property.
		/// </summary>
		public abstract object Target { get; }
		
		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		public abstract object Value { get; set; }
		
		/// <summary>
		/// Gets or sets the string representation of the value.
		/// </summary>
		public abstract string ValueAsString { get; set; }

		/// <summary>
		/// Gets the name of the value.
		/// </summary>
		public abstract string ValueName { get; }
		
		/// <summary>
		/// Gets all of the values represented by this accessor.
		/// </summary>
		public abstract object[] Values { get; }

		/// <summary>
		/// Gets the overridden value for the value template.
		/// </summary>
		public abstract DataTemplate ValueTemplate { get; }
		
		/// <summary>
		/// Gets the overridden key for the template to use when presenting the value of a property.
		/// </summary>
		public abstract object ValueTemplateKey { get; }
		
		/// <summary>
		/// Gets the data template selector for the value.
		/// </summary>
		public abstract DataTemplateSelector ValueTemplateSelector { get; }
		
		/// <summary>
		/// Gets the type of value.
		/// </summary>
		public abstract Type ValueType { get; }

		#endregion
	}
}
