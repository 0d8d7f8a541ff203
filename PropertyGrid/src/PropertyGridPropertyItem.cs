using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid

{
	/// <summary>
	/// Represents an individual property in a <see cref="PropertyGridPropertyCollection"/>.
	/// </summary>
	public class PropertyGridPropertyItem : PropertyGridItem, IDataAccessorNotifier, IPropertyDataAccessor
	{
		// Static members
		/// <summary>Identifies the <see cref="CanReset"/> dependency property.</summary>
		public static readonly DependencyProperty CanResetProperty;
		/// <summary>Identifies the <see cref="Category"/> dependency property.</summary>
		public static readonly DependencyProperty CategoryProperty;
		/// <summary>Identifies the <see cref="DefaultValue"/> dependency property.</summary>
		public static readonly DependencyProperty DefaultValueProperty;
		/// <summary>Identifies the <see cref="IsLimitedToStandardValues"/> dependency property.</summary>
		public static readonly DependencyProperty IsLimitedToStandardValuesProperty;
		/// <summary>Identifies the <see cref="IsModified"/> dependency property.</summary>
		public static readonly DependencyProperty IsModifiedProperty;
		/// <summary>Identifies the <see cref="IsReadOnly"/> dependency property.</summary>
		public static readonly DependencyProperty IsReadOnlyProperty;
		/// <summary>Identifies the <see cref="NameTemplate"/> dependency property.</summary>
		public static readonly DependencyProperty NameTemplateProperty;
		/// <summary>Identifies the <see cref="NameTemplateSelector"/> dependency property.</summary>
		public static readonly DependencyProperty NameTemplateSelectorProperty;
		/// <summary>Identifies the <see cref="StandardValues"/> dependency property.</summary>
		public static readonly DependencyProperty StandardValuesProperty;
		/// <summary>Identifies the <see cref="Value"/> dependency property.</summary>
		public static readonly DependencyProperty ValueProperty;
		/// <summary>Identifies the <see cref="ValueName"/> dependency property.</summary>
		public static readonly DependencyProperty ValueNameProperty;
		/// <summary>Identifies the <see cref="ValueTemplate"/> dependency property.</summary>
		public static readonly DependencyProperty ValueTemplateProperty;
		/// <summary>Identifies the <see cref="ValueTemplateSelector"/> dependency property.</summary>
		public static readonly DependencyProperty ValueTemplateSelectorProperty;
		/// <summary>Identifies the <see cref="ValueType"/> dependency property.</summary>
		public static readonly DependencyProperty ValueTypeProperty;
				
		// Members
		private RoutedEventHandler notifyImplementation;

		/// <summary>
		/// Initializes static members of the <see cref="PropertyGridPropertyItem" /> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static PropertyGridPropertyItem() {
			// Dependency properties
			CanResetProperty = DependencyProperty.Register("CanReset", typeof(bool?), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata((bool?)null, OnCanResetChanged, CoerceCanResetValue));
			CategoryProperty = DependencyProperty.Register("Category", typeof(string), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata((string)null));
			DefaultValueProperty = DependencyProperty.Register("DefaultValue", typeof(object), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata((object)null, OnDefaultValueChanged));
			IsLimitedToStandardValuesProperty = DependencyProperty.Register("IsLimitedToStandardValues", typeof(bool?), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata((bool?)null, OnIsLimitedToStandardValuesChanged, CoerceIsLimitedToStandardValues));
			IsModifiedProperty = DependencyProperty.Register("IsModified", typeof(bool?), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata((bool?)null, OnIsModifiedChanged, CoerceIsModifiedValue));
			IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata(false, OnIsReadOnlyChanged));
			NameTemplateProperty = DependencyProperty.Register("NameTemplate", typeof(DataTemplate), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata((DataTemplate)null));
			NameTemplateSelectorProperty = DependencyProperty.Register("NameTemplateSelector", typeof(DataTemplateSelector), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata((DataTemplateSelector)null));
			StandardValuesProperty = DependencyProperty.Register("StandardValues", typeof(IEnumerable), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata((IEnumerable)null, OnStandardValuesChanged, CoerceStandardValues));
			ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata((object)null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));
			ValueNameProperty = DependencyProperty.Register("ValueName", typeof(string), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata((string)null, OnValueNameChanged, CoerceValueName));
			ValueTemplateProperty = DependencyProperty.Register("ValueTemplate", typeof(DataTemplate), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata((DataTemplate)null));
			ValueTemplateSelectorProperty = DependencyProperty.Register("ValueTemplateSelector", typeof(DataTemplateSelector), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata((DataTemplateSelector)null));
			ValueTypeProperty = DependencyProperty.Register("ValueType", typeof(Type), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata((Type)null, OnValueTypeChanged, CoerceValueType));

			// Property changed events
			DisplayNameProperty.OverrideMetadata(typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata((object)null, OnDisplayNameChanged, CoerceDisplayName));
		}

		/// <summary>
		/// Called when the <see cref="CanResetProperty"/> has changed.
		/// </summary>
		private static void OnCanResetChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridPropertyItem)obj;
			item.OnPropertyChanged("CanReset");
		}

		/// <summary>
		/// Called when the <see cref="CanResetProperty"/> needs to be coerced.
		/// </summary>
		private static object CoerceCanResetValue(DependencyObject obj, object baseValue) {
			if (baseValue != null)
				return baseValue;
			var item = (PropertyGridPropertyItem)obj;
			if ((item.Value == null) && (item.DefaultValue == null))
				return false;

			if ((item.Value != null) && (item.DefaultValue != null))
				return !item.Value.Equals(item.DefaultValue);

			return true;
		}

		/// <summary>
		/// Returns the category of the specified item.
		/// </summary>
		private static string OnGetCategory(PropertyGridPropertyItem item) {
			return item.Category;
		}

		/// <summary>
		/// Called when the <see cref="DefaultValueProperty"/> has changed.
		/// </summary>
		private static void OnDefaultValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridPropertyItem)obj;
			item.CoerceValue(CanResetProperty);
			item.CoerceValue(IsModifiedProperty);
			item.OnPropertyChanged("DefaultValue");
		}

		/// <summary>
		/// Called when the display name has changed.
		/// </summary>
		private static void OnDisplayNameChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridPropertyItem)obj;
			item.OnPropertyChanged(DisplayNameProperty.Name);
		}

		/// <summary>
		/// Called when the display name needs to be coerced.
		/// </summary>
		private static object CoerceDisplayName(DependencyObject obj, object baseValue) {
			var item = (PropertyGridPropertyItem)obj;
			return baseValue ?? item.ValueName;
		}

		/// <summary>
		/// Called when the <see cref="IsLimitedToStandardValuesProperty"/> has changed.
		/// </summary>
		private static void OnIsLimitedToStandardValuesChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridPropertyItem)obj;
			item.OnPropertyChanged("IsLimitedToStandardValues");
		}

		/// <summary>
		/// Called when the <see cref="IsLimitedToStandardValuesProperty"/> needs to be coerced.
		/// </summary>
		private static object CoerceIsLimitedToStandardValues(DependencyObject obj, object baseValue) {
			if (baseValue != null)
				return baseValue;
			var item = (PropertyGridPropertyItem)obj;
			var converter = item.OnGetConverter(item);
			if (converter != null) {
				if (converter.GetStandardValuesSupported())
					return converter.GetStandardValuesExclusive();
			}

			return false;
		}

		/// <summary>
		/// Called when the <see cref="IsModifiedProperty"/> has changed.
		/// </summary>
		private static void OnIsModifiedChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridPropertyItem)obj;
			item.OnPropertyChanged("IsModified");
		}

		/// <summary>
		/// Called when the <see cref="IsModifiedProperty"/> needs to be coerced.
		/// </summary>
		private static object CoerceIsModifiedValue(DependencyObject obj, object baseValue) {
			if (baseValue != null)
				return baseValue;
			var item = (PropertyGridPropertyItem)obj;
			var defaultValue = item.DefaultValue;
			var value = item.Value;

			if (defaultValue == null) {
				if (value == null)
					return false;
				else
					return true;
			}
			else if (value == null)
				return true;

			return !defaultValue.Equals(value);
		}

		/// <summary>
		/// Called when the <see cref="IsReadOnlyProperty"/> has changed.
		/// </summary>
		private static void OnIsReadOnlyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridPropertyItem)obj;
			item.OnPropertyChanged("IsReadOnly");
		}

		/// <summary>
		/// Called when the <see cref="StandardValuesProperty"/> has changed.
		/// </summary>
		private static void OnStandardValuesChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridPropertyItem)obj;
			item.OnPropertyChanged("StandardValues");
		}

		/// <summary>
		/// Called when the <see cref="StandardValuesProperty"/> needs to be coerced.
		/// </summary>
		private static object CoerceStandardValues(DependencyObject obj, object baseValue) {
			if (baseValue != null)
				return baseValue;
			var item = (PropertyGridPropertyItem)obj;
			var converter = item.OnGetConverter(item);
			if (converter == null)
				return null;
			if (converter.GetStandardValuesSupported() == false)
				return null;
			
			var standardValues = converter.GetStandardValues();
			if ((standardValues != null) && (standardValues.Count > 0)) {
				var result = new object[standardValues.Count];
				standardValues.CopyTo(result, 0);
				return result;
			}

			return null;
		}

		/// <summary>
		/// Called when the <see cref="ValueProperty"/> has changed.
		/// </summary>
		private static void OnValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridPropertyItem)obj;
			item.CoerceValue(CanResetProperty);
			item.CoerceValue(IsLimitedToStandardValuesProperty);
			item.CoerceValue(IsModifiedProperty);
			item.CoerceValue(StandardValuesProperty);
			item.CoerceValue(ValueNameProperty);
			item.CoerceValue(ValueTypeProperty);
			
			((IPropertyDataAccessor)item).Refresh();

			item.OnNotify(new PropertyDataAccessorChangedRoutedEventArgs(PropertyGrid.PropertyChangedEvent, item, e.NewValue, false));
		}

		/// <summary>
		/// Called when the <see cref="ValueProperty"/> needs to be coerced.
		/// </summary>
		private static object CoerceValue(DependencyObject obj, object baseValue) {
			var item = (PropertyGridPropertyItem)obj;
			var args = new PropertyDataAccessorChangingRoutedEventArgs(PropertyGrid.PropertyChangingEvent, item, baseValue, false);
			item.OnNotify(args);
			return args.RawValue;
		}

		/// <summary>
		/// Called when the <see cref="ValueNameProperty"/> has changed.
		/// </summary>
		private static void OnValueNameChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridPropertyItem)obj;
			item.CoerceValue(DisplayNameProperty);
			item.OnPropertyChanged("ValueName");
		}

		/// <summary>
		/// Called when the <see cref="ValueNameProperty"/> needs to be coerced.
		/// </summary>
		private static object CoerceValueName(DependencyObject obj, object baseValue) {
			if (baseValue != null)
				return baseValue;
			var item = (PropertyGridPropertyItem)obj;
			if (item.Value != null) {
				var binding = item.GetBindingExpression(ValueProperty);
				if (binding != null) {
					if (binding.ParentBinding != null) {
						if (binding.ParentBinding.Path != null) {
							return binding.ParentBinding.Path.Path;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Called when the <see cref="ValueTypeProperty"/> has changed.
		/// </summary>
		private static void OnValueTypeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridPropertyItem)obj;
			item.CoerceValue(IsLimitedToStandardValuesProperty);
			item.CoerceValue(StandardValuesProperty);
			item.OnPropertyChanged("ValueType");
		}

		/// <summary>
		/// Called when the <see cref="ValueTypeProperty"/> needs to be coerced.
		/// </summary>
		private static object CoerceValueType(DependencyObject obj, object baseValue) {
			if (baseValue != null)
				return baseValue;
			var item = (PropertyGridPropertyItem)obj;
			var value = item.Value;
			if (value != null)
				return value.GetType();

			return null;
		}

		/// <summary>
		/// Gets a value indicating whether a child data accessor can be added.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		bool IPropertyDataAccessor.CanAddChild {
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating whether this accessor can be removed.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		bool IPropertyDataAccessor.CanRemove {
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating whether this accessor can be reset.
		/// </summary>
		bool IPropertyDataAccessor.CanReset {
			get { return (this.CanReset == true); }
		}

		/// <summary>
		/// Gets the category to which the item belongs.
		/// </summary>
		string IPropertyDataAccessor.Category {
			get {
				return this.CheckAccess() ? OnGetCategory(this) : (string)Dispatcher.Invoke(DispatcherPriority.Normal, new Converter<PropertyGridPropertyItem, string>(OnGetCategory), this);
			}
		}

		/// <summary>
		/// Gets the <see cref="TypeConverter"/> for the item.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		TypeConverter IPropertyDataAccessor.Converter { 
			get {
				var converterCallback = new Converter<PropertyGridPropertyItem, TypeConverter>(this.OnGetConverter);
				return CheckAccess() ? converterCallback(this) : (TypeConverter)this.Dispatcher.Invoke(DispatcherPriority.Normal, converterCallback, this);
			}
		}

		/// <summary>
		/// Gets a value indicating whether only the values specified by the <see cref="StandardValues"/> property are represented by the data accessor.
		/// </summary>
		bool IPropertyDataAccessor.IsLimitedToStandardValues {
			get { return (this.IsLimitedToStandardValues == true); }
		}

		/// <summary>
		/// Returns a value indicating whether instances of this type can be merged together in the user interface.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool IsMergable {
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating whether the value of the item is modified from it's default value.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if the item is modified; otherwise, <c>false</c>.
		/// </value>
		bool IPropertyDataAccessor.IsModified {
			get { return (this.IsModified == true); }
		}

		/// <summary>
		/// Returns an object that represents the key for looking up templates that are used to display the name of this instance.  Always returns null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public object NameTemplateKey {
			get { return null; }
		}

		/// <summary>
		/// Called when the data accessor has been removed.
		/// </summary>
		/// <param name="propertyDataAccessor">The data accessor that raised the notification.</param>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		void IPropertyDataAccessor.OnRemoved(IPropertyDataAccessor propertyDataAccessor) {
		}

		/// <summary>
		/// Gets the parent data accessor, or null if the instance is a root-level instance.
		/// </summary>
		IPropertyDataAccessor IPropertyDataAccessor.Parent {
			get { return null; }
		}

		/// <summary>
		/// Raises property change notifications for the value of the item.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		void IPropertyDataAccessor.Refresh() {
			this.OnPropertyChanged("Value");
			this.OnPropertyChanged("Values");
			this.OnPropertyChanged("ValueName");
		}

		/// <summary>
		/// Removes this accessor from it's parent if the CanRemove property returns true.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		void IPropertyDataAccessor.Remove() {
		}

		/// <summary>
		/// Gets the standard values as strings available, or null if none are present.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		IEnumerable<string> IPropertyDataAccessor.StandardValuesAsStrings {
			get {
				var values = this.StandardValues;
				if (values != null) {
					var valuesAsStrings = new List<String>();
					foreach (var value in values) {
						var valueAsString = this.ValueAsString(value);
						if (valueAsString != null)
							valuesAsStrings.Add(valueAsString);
					}

					if (valuesAsStrings.Count > 0)
						return valuesAsStrings;
				}

				return null;
			}
		}

		/// <summary>
		/// Gets the data accessor target.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		object IPropertyDataAccessor.Target {
			get { return null; }
		}

		/// <summary>
		/// Gets or sets the value of the data accessor target as a string.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		string IPropertyDataAccessor.ValueAsString {
			get { return this.ValueAsString(this.Value); }
			set { this.Value = this.ValueFromString(value); }
		}

		/// <summary>
		/// Gets the values of the property item.
		/// </summary>
		public object[] Values {
			get { return new object[] { this.Value }; }
		}

		/// <summary>
		/// Returns an object that represents the key for looking up templates that are used to display the value of this instance.  Always returns null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public object ValueTemplateKey {
			get { return null; }
		}

		/// <summary>
		/// Adds a child data accessor to this instance if the CanAddChild property returns true
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		void IPropertyDataAccessor.AddChild()
		{
		}

		/// <summary>
		/// Occurs when a notify event is generated.
		/// </summary>
		public event RoutedEventHandler Notify {
			add {
				RoutedEventHandler originalHandler, handler;
				do {
					originalHandler = this.notifyImplementation;
					handler = (RoutedEventHandler)Delegate.Combine(originalHandler, value);
				}
				while (Interlocked.CompareExchange(ref notifyImplementation, handler, originalHandler) != originalHandler);
			}
			remove {
				RoutedEventHandler originalHandler, handler;
				do {
					originalHandler = this.notifyImplementation;
					handler = (RoutedEventHandler)Delegate.Remove(originalHandler, value);
				}
				while (Interlocked.CompareExchange(ref notifyImplementation, handler, originalHandler) != originalHandler);
			}
		}

		/// <summary>
		/// Called when a notify event is generated.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected virtual void OnNotify(RoutedEventArgs e) {
			RoutedEventHandler handler = this.notifyImplementation;
			if (handler != null) handler(this, e);
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the value of the data accessor can be reset to its default state.
		/// </summary>
		public virtual bool? CanReset {
			get { return (bool?)this.GetValue(CanResetProperty); }
			set { this.SetValue(CanResetProperty, value); }
		}

		/// <summary>
		/// Gets or sets the category to which the property belongs.
		/// </summary>
		public virtual string Category {
			get { return (string)this.GetValue(CategoryProperty); }
			set { this.SetValue(CategoryProperty, value); }
		}

		/// <summary>
		/// Gets or sets the default value.
		/// </summary>
		public virtual object DefaultValue {
			get { return this.GetValue(DefaultValueProperty); }
			set { this.SetValue(DefaultValueProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value that indicates whether only the values specified by the <see cref="StandardValues"/> property are represented by the data accessor.
		/// </summary>
		public virtual bool? IsLimitedToStandardValues {
			get { return (bool?)this.GetValue(IsLimitedToStandardValuesProperty); }
			set { this.SetValue(IsLimitedToStandardValuesProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the value of the current instance has been modified.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if the item's value has been modified; otherwise, <c>false</c>.
		/// </value>
		public virtual bool? IsModified {
			get { return (bool?)this.GetValue(IsModifiedProperty); }
			set { this.SetValue(IsModifiedProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the property is read only.
		/// </summary>
		public virtual bool IsReadOnly {
			get { return (bool)this.GetValue(IsReadOnlyProperty); }
			set { this.SetValue(IsReadOnlyProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="DataTemplate"/> used to display the name of each property item.
		/// </summary>
		public virtual DataTemplate NameTemplate {
			get { return (DataTemplate)this.GetValue(NameTemplateProperty); }
			set { this.SetValue(NameTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets a <see cref="DataTemplateSelector"/> to choose between templates for the name of each property item.
		/// </summary>
		public virtual DataTemplateSelector NameTemplateSelector {
			get { return (DataTemplateSelector)this.GetValue(NameTemplateSelectorProperty); }
			set { this.SetValue(NameTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Resets the value of the data accessor to its default state.
		/// </summary>
		public virtual void Reset() {
			this.Value = this.DefaultValue;
		}

		/// <summary>
		/// Gets or sets the available standard values in the form of an enumerated list.
		/// </summary>
		public virtual IEnumerable StandardValues {
			get { return (IEnumerable)this.GetValue(StandardValuesProperty); }
			set { this.SetValue(StandardValuesProperty, value); }
		}

		/// <summary>
		/// Gets or sets the value of the property item.
		/// </summary>
		public virtual object Value {
			get { return this.GetValue(ValueProperty); }
			set { this.SetValue(ValueProperty, value); }
		}

		/// <summary>
		/// Gets or sets a string representation of the <see cref="Value"/> property.
		/// </summary>
		public virtual string ValueName {
			get { return (string)this.GetValue(ValueNameProperty); }
			set { this.SetValue(ValueNameProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="DataTemplate"/> used to display the value of each property item.
		/// </summary>
		public virtual DataTemplate ValueTemplate {
			get { return (DataTemplate)this.GetValue(ValueTemplateProperty); }
			set { this.SetValue(ValueTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets a <see cref="DataTemplateSelector"/> to choose between templates for the value of each property item.
		/// </summary>
		public virtual DataTemplateSelector ValueTemplateSelector {
			get { return (DataTemplateSelector)this.GetValue(ValueTemplateSelectorProperty); }
			set { this.SetValue(ValueTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="Type"/> of the value of the property item.
		/// </summary>
		public virtual Type ValueType {
			get { return (Type)this.GetValue(ValueTypeProperty); }
			set { this.SetValue(ValueTypeProperty, value); }
		}

		/// <summary>
		/// Returns the <see cref="TypeConverter"/> for the item.
		/// </summary>
		private TypeConverter OnGetConverter(PropertyGridPropertyItem item) {
			var value = this.Value;
			if (value != null)
				return TypeDescriptor.GetConverter(value);

			var valueType = this.ValueType;
			if (valueType != null)
				return TypeDescriptor.GetConverter(valueType);

			return null;
		}

		/// <summary>
		/// Gets an actual value from its string representation.
		/// </summary>
		private object ValueFromString(string theString) {
			var converter = ((IPropertyDataAccessor)this).Converter;
			if ((converter != null) && (converter.CanConvertFrom(typeof(string))))
				return converter.ConvertFrom(theString);

			return null;
		}

		/// <summary>
		/// Returns a string representation.
		/// </summary>
		private string ValueAsString(object value) {
			var converter = ((IPropertyDataAccessor)this).Converter;
			if ((converter != null) && (value != null) && (converter.CanConvertTo(typeof(string))))
				return (string)converter.ConvertTo(value, typeof(string));

			return value != null ? value.ToString() : null;
		}
	}
}
