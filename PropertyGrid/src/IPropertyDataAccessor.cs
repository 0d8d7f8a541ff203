using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Provides a data accessor for one property of one or more objects.
	/// </summary>
	public interface IPropertyDataAccessor : IDataAccessor {

		/// <summary>
		/// Adds a child, such as a new item of a collection property.
		/// </summary>
		void AddChild();

		/// <summary>
		/// Gets a value indicating whether a child can be added.
		/// </summary>
		bool CanAddChild { get; }

		/// <summary>
		/// Gets a value indicating whether the property can be removed from its parent.
		/// </summary>
		bool CanRemove { get; }

		/// <summary>
		/// Gets a value indicating whether the value can be reset.
		/// </summary>
		bool CanReset { get; }

		/// <summary>
		/// Gets the category of the property.
		/// </summary>
		string Category { get; }

		/// <summary>
		/// Gets the type converter of the value.
		/// </summary>
		TypeConverter Converter { get; }

		/// <summary>
		/// Gets a value indicating whether the value is limited to the standard values.
		/// </summary>
		bool IsLimitedToStandardValues { get; }

		/// <summary>
		/// Gets a value indicating whether the property can be merged with the same property of other objects.
		/// </summary>
		bool IsMergable { get; }

		/// <summary>
		/// Gets a value indicating whether the value differs from its default.
		/// </summary>
		bool IsModified { get; }

		/// <summary>
		/// Gets a value indicating whether the value is read-only.
		/// </summary>
		bool IsReadOnly { get; }

		/// <summary>
		/// Gets the template of the name cell.
		/// </summary>
		DataTemplate NameTemplate { get; }

		/// <summary>
		/// Gets the resource key of the template of the name cell.
		/// </summary>
		object NameTemplateKey { get; }

		/// <summary>
		/// Gets the template selector of the name cell.
		/// </summary>
		DataTemplateSelector NameTemplateSelector { get; }

		/// <summary>
		/// Called when a child property was removed.
		/// </summary>
		/// <param name="propertyDataAccessor">The removed child.</param>
		void OnRemoved(IPropertyDataAccessor propertyDataAccessor);

		/// <summary>
		/// Gets the parent property.
		/// </summary>
		IPropertyDataAccessor Parent { get; }

		/// <summary>
		/// Reads the value again.
		/// </summary>
		void Refresh();

		/// <summary>
		/// Removes the property from its parent.
		/// </summary>
		void Remove();

		/// <summary>
		/// Resets the value.
		/// </summary>
		void Reset();

		/// <summary>
		/// Gets the standard values.
		/// </summary>
		IEnumerable StandardValues { get; }

		/// <summary>
		/// Gets the standard values as strings.
		/// </summary>
		IEnumerable<string> StandardValuesAsStrings { get; }

		/// <summary>
		/// Gets the object that owns the property.
		/// </summary>
		object Target { get; }

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		object Value { get; set; }

		/// <summary>
		/// Gets or sets the value as a string.
		/// </summary>
		string ValueAsString { get; set; }

		/// <summary>
		/// Gets the name of the property.
		/// </summary>
		string ValueName { get; }

		/// <summary>
		/// Gets the values, one per object.
		/// </summary>
		object[] Values { get; }

		/// <summary>
		/// Gets the template of the value cell.
		/// </summary>
		DataTemplate ValueTemplate { get; }

		/// <summary>
		/// Gets the resource key of the template of the value cell.
		/// </summary>
		object ValueTemplateKey { get; }

		/// <summary>
		/// Gets the template selector of the value cell.
		/// </summary>
		DataTemplateSelector ValueTemplateSelector { get; }

		/// <summary>
		/// Gets the type of the value.
		/// </summary>
		Type ValueType { get; }

	}

}
