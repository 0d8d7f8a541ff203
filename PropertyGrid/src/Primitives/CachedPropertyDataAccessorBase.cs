#define CODE_ANALYSIS

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
  /// <summary>
  /// Provides a base implementation of <see cref="IPropertyDataAccessor"/> that inherited classes can use to provide properties that are cached for read/only.
  /// </summary>
  /// <remarks>
  ///   <para>This class is a good base class to inherit from when creating custom data accessors that require writing to accessors outside of the normal <see cref="IPropertyDataAccessor.Value"/> property (which is called directly by the <see cref="PropertyDataGrid"/> control).</para>
  ///   <para>If an inherited class overrides the <see cref="ShouldNotifyParent"/> property to return true, a change of the value refreshes its parent.</para>
  /// </remarks>
  public abstract class CachedPropertyDataAccessorBase : PropertyDataAccessorBase {

    private enum Flags {
      CanAddChild,
      CanRemove,
      Category,
      Converter,
      Description,
      DisplayName,
      IsLimitedToStandardValues,
      IsMergable,
      IsModified,
      IsReadOnly,
      NameTemplate,
      NameTemplateKey,
      NameTemplateSelector,
      SortImportance,
      StandardValues,
      StandardValuesAsStrings,
      Value,
      ValueAsString,
      ValueName,
      Values,
      ValueTemplate,
      ValueTemplateKey,
      ValueTemplateSelector,
      ValueType
    }

    private bool canAddChild;
    private bool canRemove;
    private string category;
    private System.ComponentModel.TypeConverter converter;
    private string description;
    private string displayName;
    private bool isLimitedToStandardValues;
    private bool isMergable = true;
    private bool isModified;
    private bool isReadOnly;
    private System.Windows.DataTemplate nameTemplate;
    private object nameTemplateKey;
    private System.Windows.Controls.DataTemplateSelector nameTemplateSelector;
    private PropertyGridSortImportance sortImportance = PropertyGridSortImportance.Properties;
    private System.Collections.IEnumerable standardValues;
    private System.Collections.Generic.IEnumerable<string> standardValuesAsStrings;
    private object value;
    private string valueAsString;
    private string valueName;
    private object[] values;
    private System.Windows.DataTemplate valueTemplate;
    private object valueTemplateKey;
    private System.Windows.Controls.DataTemplateSelector valueTemplateSelector;
    private System.Type valueType;

    private System.Collections.BitArray flags = new System.Collections.BitArray(64);

    /// <summary>
    /// Adds a child.  By default, this method does nothing.
    /// </summary>
    public override void AddChild() {
    }
    
    /// <summary>
    /// Returns a value indicating whether a child object should can be added to the object.
    /// </summary>
    /// <returns>
    /// Returns a value indicating whether a child object should can be added to the object.
    /// </returns>
    public override bool CanAddChild {
      get {
        if (!this.flags[(int)Flags.CanAddChild]) {
          this.flags[(int)Flags.CanAddChild] = true;
          this.canAddChild = this.CanAddChildInternal;
        }
        return this.canAddChild;
      }
    }

    /// <summary>
    /// Gets a value indicating if a child can be added.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    protected virtual bool CanAddChildInternal {
      get {
        return false;
      }
    }

    /// <summary>
    /// Returns a value indicating whether this instance can be removed.
    /// </summary>
    /// <returns>
    /// Returns a value indicating whether this instance can be removed.
    /// </returns>
    public override bool CanRemove {
      get {
        if (!this.flags[(int)Flags.CanRemove]) {
          this.flags[(int)Flags.CanRemove] = true;
          this.canRemove = this.CanRemoveInternal;
        }
        return this.canRemove;
      }
    }

    /// <summary>
    /// Gets a value indicating if this instance can be removed.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    protected virtual bool CanRemoveInternal {
      get {
        return false;
      }
    }

    /// <summary>
    /// Returns the category of the property.
    /// </summary>
    /// <returns>
    /// Returns a category of the property.
    /// </returns>
    public override string Category {
      get {
        if (!this.flags[(int)Flags.Category]) {
          this.flags[(int)Flags.Category] = true;
          this.category = this.CategoryInternal;
        }
        return this.category;
      }
    }

    /// <summary>
    /// Gets the category of the property or null if no category exists.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    protected virtual string CategoryInternal {
      get {
        return null;
      }
    }

    /// <summary>
    /// Returns the type converter of the property.
    /// </summary>
    /// <returns>
    /// Returns a <see cref="TypeConverter"/> object for this property.
    /// </returns>
    public override System.ComponentModel.TypeConverter Converter {
      get {
        if (!this.flags[(int)Flags.Converter]) {
          this.flags[(int)Flags.Converter] = true;
          this.converter = this.ConverterInternal;
        }
        return this.converter;
      }
    }

    /// <summary>
    /// Gets the type converter of the property.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    protected virtual System.ComponentModel.TypeConverter ConverterInternal {
      get {
        object value = this.Value;
        if (value == null) {
          System.Type valueType = this.ValueType;
          if (valueType != null)
            return System.ComponentModel.TypeDescriptor.GetConverter(valueType);
          return null;
        }
        else
          return System.ComponentModel.TypeDescriptor.GetConverter(value);
      }
    }

    /// <summary>
    /// When overridden in a derived class, converts the specified string to an object.
    /// </summary>
    /// <param name="value">The value to convert.</param>
    /// <returns>The conversion result.</returns>
	  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "value")]
	  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "converter")]
    protected virtual object ConvertFromString(string value) {
      System.ComponentModel.TypeConverter converter = this.Converter;
      System.ComponentModel.ITypeDescriptorContext context = this as System.ComponentModel.ITypeDescriptorContext;
      if (converter != null) {
        if (converter.CanConvertFrom(context, typeof(string)))
          return converter.ConvertFrom(context, null, value);
      }
      return null;
    }

    /// <summary>
    /// Converts an object to a string for this property or returns null if no conversion is supported.
    /// </summary>
    /// <param name="value">The value to convert.</param>
    /// <returns>The string representation of <paramref name="value"/> or null if no conversion is supported.</returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "converter")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "value")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    protected virtual string ConvertToString(object value) {
      
      System.ComponentModel.TypeConverter converter = this.Converter;
      System.ComponentModel.ITypeDescriptorContext context = this as System.ComponentModel.ITypeDescriptorContext;
      if (converter != null) {
        bool canConvert = false;
        bool requiresInstanceContext = false;

        // These converters must be handled specially because of the odd implementation of the CanConvert methods,
        //   so they are queried with a context that supplies the instance
        if ((converter is System.Windows.Media.BrushConverter)
          || (converter is System.Windows.Media.FontFamilyConverter)
          || (converter is System.Windows.Media.GeometryConverter)
          || (converter is System.Windows.Media.ImageSourceConverter)
          || (converter is System.Windows.Input.InputScopeNameConverter)
          || (converter is System.Windows.Input.KeyConverter)
          || (converter is System.Windows.Input.KeyGestureConverter)
          || (converter is System.Windows.Input.ModifierKeysConverter)
          || (converter is System.Windows.Input.MouseActionConverter)
          || (converter is System.Windows.Input.MouseGestureConverter)
          || (converter is System.Windows.Media.PathFigureCollectionConverter)
          || (converter is System.Windows.Media.TransformConverter)) {
          requiresInstanceContext = true;
        }
        else {
          try {
            canConvert = converter.CanConvertTo(context, typeof(string));
          }
          catch (System.ArgumentException) {
            requiresInstanceContext = true;
          }
          catch (System.Exception) {
            // Just continue through normal processing
          }
        }

        if (requiresInstanceContext && !canConvert) {
          try {
            CustomTypeDescriptorContext instanceContext = new CustomTypeDescriptorContext() {
              Container = (context == null ? null : context.Container),
              Instance = value,
              PropertyDescriptor = (context == null ? null : context.PropertyDescriptor)
            };
            canConvert = converter.CanConvertTo(instanceContext, typeof(string));
          }
          catch (System.Exception) {
            // Just continue through normal processing
          }
        }

        if (canConvert) {
          try {
            return ((string)converter.ConvertTo(context, null, value, typeof(string)));
          }
          catch (System.Exception) {
            // Just continue through normal processing
          }
        }
      }

      if (value == null)
        return null;

      return value.ToString();
    }
    
    /// <summary>
    /// Returns the description of the property.
    /// </summary>
    /// <returns>
    /// Returns the description of the property.
    /// </returns>
    public override string Description {
      get {
        if (!this.flags[(int)Flags.Description]) {
          this.flags[(int)Flags.Description] = true;
          this.description = this.DescriptionInternal;
        }
        return this.description;
      }
    }

    /// <summary>
    /// Gets the description of the property or null if no description exists.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    protected virtual string DescriptionInternal {
      get {
        return null;
      }
    }

    /// <summary>
    /// Returns the display name of the property.
    /// </summary>
    /// <returns>
    /// Returns the name of the property.
    /// </returns>
    public override string DisplayName {
      get {
        if (!this.flags[(int)Flags.DisplayName]) {
          this.flags[(int)Flags.DisplayName] = true;
          this.displayName = this.DisplayNameInternal;
        }
        return this.displayName;
      }
    }

    /// <summary>
    /// Gets the display name of the property or null if no display name exists.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    protected virtual string DisplayNameInternal {
      get {
        return this.ValueName;
      }
    }

    /// <summary>
    /// Returns a value indicating whether this property is limited to standard values.
    /// </summary>
    /// <returns>
    /// Returns true if the property is limited to a set of standard value returned from the <see cref="StandardValues"/> property; otherwise, false.
    /// </returns>
    public override bool IsLimitedToStandardValues {
      get {
        if (!this.flags[(int)Flags.IsLimitedToStandardValues]) {
          this.flags[(int)Flags.IsLimitedToStandardValues] = true;
          this.isLimitedToStandardValues = this.IsLimitedToStandardValuesInternal;
        }
        return this.isLimitedToStandardValues;
      }
    }

    /// <summary>
    /// Gets a value indicating whether this property is limited to standard values.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    protected abstract bool IsLimitedToStandardValuesInternal { get; }

    /// <summary>
    /// Gets whether this instance can be merged with other instances.
    /// </summary>
    /// <remarks>The returned value does not change during the runtime of an application.</remarks>
    public override bool IsMergable {
      get {
        if (!this.flags[(int)Flags.IsMergable]) {
          this.flags[(int)Flags.IsMergable] = true;
          this.isMergable = this.IsMergableInternal;
        }
        return this.isMergable;
      }
    }

    /// <summary>
    /// Gets whether this instance can be merged with other instances.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    protected abstract bool IsMergableInternal { get; }

    /// <summary>
    /// Gets if this instance if modified.
    /// </summary>
    /// <returns>True if this instance is modified; otherwise, false.</returns>
    public override bool IsModified {
      get {
        if (!this.flags[(int)Flags.IsModified]) {
          this.flags[(int)Flags.IsModified] = true;
          this.isModified = this.IsModifiedInternal;
        }
        return this.isModified;
      }
    }

    /// <summary>
    /// Gets if this instance is modified.
    /// </summary>
    /// <remarks>The cached value is reset by <see cref="OnIsModifiedChanged"/>.</remarks>
    protected abstract bool IsModifiedInternal { get; }

    /// <summary>
    /// Gets if this accessor is read only.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    public override bool IsReadOnly {
      get {
        if (!this.flags[(int)Flags.IsReadOnly]) {
          this.flags[(int)Flags.IsReadOnly] = true;
          this.isReadOnly = this.IsReadOnlyInternal;
        }
        return this.isReadOnly;
      }
    }

    /// <summary>
    /// Gets if this accessor is read only.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    protected abstract bool IsReadOnlyInternal { get; }

    /// <summary>
    /// Gets the name template for the instance.
    /// </summary>
    /// <returns>A DataTemplate that is used to display this value.</returns>
    public override System.Windows.DataTemplate NameTemplate {
      get {
        if (!this.flags[(int)Flags.NameTemplate]) {
          this.flags[(int)Flags.NameTemplate] = true;
          this.nameTemplate = this.NameTemplateInternal;
        }
        return this.nameTemplate;
      }
    }

    /// <summary>
    /// Gets the name template for the instance.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    protected virtual System.Windows.DataTemplate NameTemplateInternal {
      get {
        return null;
      }
    }

    /// <summary>
    /// Returns the template key name of a <see cref="DataTemplate"/> to associate with this instance for the name's display.
    /// </summary>
    /// <returns>A key reference to a template to associate with this instance.</returns>
    public override object NameTemplateKey {
      get {
        if (!this.flags[(int)Flags.NameTemplateKey]) {
          this.flags[(int)Flags.NameTemplateKey] = true;
          this.nameTemplateKey = this.NameTemplateKeyInternal;
        }
        return this.nameTemplateKey;
      }
    }

    /// <summary>
    /// Gets the template key name of a <see cref="DataTemplate"/> to associate with this instance for the name's display.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    protected virtual object NameTemplateKeyInternal {
      get {
        return null;
      }
    }

    /// <summary>
    /// Gets the name template selector for the instance.
    /// </summary>
    /// <returns>A DataTemplateSelector that is used to display this value.</returns>
    public override System.Windows.Controls.DataTemplateSelector NameTemplateSelector {
      get {
        if (!this.flags[(int)Flags.NameTemplateSelector]) {
          this.flags[(int)Flags.NameTemplateSelector] = true;
          this.nameTemplateSelector = this.NameTemplateSelectorInternal;
        }
        return this.nameTemplateSelector;
      }
    }

    /// <summary>
    /// Gets the name template selector for the instance.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    protected virtual System.Windows.Controls.DataTemplateSelector NameTemplateSelectorInternal {
      get {
        return null;
      }
    }

    /// <summary>
    /// Called when <see cref="CanRemoveInternal"/> has been changed.
    /// </summary>
    protected void OnCanRemoveChanged() {
      this.flags[(int)Flags.CanRemove] = false;
      this.OnPropertyChanged("CanRemove");
    }

    /// <summary>
    /// Called when the reset state of this accessor has been changed.
    /// </summary>
    protected void OnCanResetChanged() {
      this.OnPropertyChanged("CanReset");
    }

    /// <summary>
    /// Called when <see cref="IsModifiedInternal"/> has been changed.
    /// </summary>
    protected void OnIsModifiedChanged() {
      this.flags[(int)Flags.IsModified] = false;
      this.OnPropertyChanged("IsModified");
    }

    /// <summary>
    /// Raised when this instance is removed.
    /// </summary>
    /// <param name="propertyDataAccessor">The instance's parent.</param>
    public override void OnRemoved(IPropertyDataAccessor propertyDataAccessor) {
    }

    /// <summary>
    /// Called when the value has been changed.
    /// </summary>
    public virtual void OnValueChanged() {
      this.flags[(int)Flags.Value] = false;
      this.flags[(int)Flags.ValueAsString] = false;
      this.OnPropertyChanged("Value");
      this.OnPropertyChanged("ValueAsString");
      this.OnValuesChanged();

      IPropertyDataAccessor parent = this.Parent;
      if (parent != null) {
        if (this.ShouldNotifyParent)
          parent.Refresh();
      }
    }

    /// <summary>
    /// Called when the values of this accessor have been changed.
    /// </summary>
    protected void OnValuesChanged() {
      this.flags[(int)Flags.Values] = false;
      this.OnPropertyChanged("Values");
    }

    /// <summary>
    /// Gets the parent property data accessor or returns null if this is a top-level property.
    /// </summary>
    public override IPropertyDataAccessor Parent {
      get {
        return null;
      }
    }

    /// <summary>
    /// Refreshes the value of the property.
    /// </summary>
    public override void Refresh() {
      this.OnValueChanged();
      this.OnIsModifiedChanged();
    }

    /// <summary>
    /// Removes this item.  By default, this method does nothing.
    /// </summary>
    public override void Remove() {
    }

    /// <summary>
    /// Gets a value indicating if the parent object should be notified when one of this accessor's properties has changed.
    /// </summary>
    /// <remarks>The parent is refreshed when the <b>Value</b> property changes.</remarks>
    protected virtual bool ShouldNotifyParent {
      get {
        return false;
      }
    }

    /// <summary>
    /// Gets the the category of a property and how it should sort relative to other properties.
    /// </summary>
    /// <returns>
    /// Returns the category of a property.
    /// </returns>
    public override PropertyGridSortImportance SortImportance {
      get {
        if (!this.flags[(int)Flags.SortImportance]) {
          this.flags[(int)Flags.SortImportance] = true;
          this.sortImportance = this.SortImportanceInternal;
        }
        return this.sortImportance;
      }
    }

    /// <summary>
    /// Gets the the category of a property and how it should sort relative to other properties.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    protected virtual PropertyGridSortImportance SortImportanceInternal {
      get {
        return PropertyGridSortImportance.Properties;
      }
    }

    /// <summary>
    /// Returns the standard values of this instance.
    /// </summary>
    /// <returns>
    /// Returns a collection of standard value objects.
    /// </returns>
    public override System.Collections.IEnumerable StandardValues {
      get {
        if (!this.flags[(int)Flags.StandardValues]) {
          this.flags[(int)Flags.StandardValues] = true;
          this.standardValues = this.StandardValuesInternal;
        }
        return this.standardValues;
      }
    }

    /// <summary>
    /// Gets a collection of standard values for the property.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    protected virtual System.Collections.IEnumerable StandardValuesInternal {
      get {
        return null;
      }
    }

    /// <summary>
    /// Returns a list of standard items this instance can be initialized to as strings.
    /// </summary>
    /// <returns>
    /// Returns a list of standard items this instance can be initialized to as strings.
    /// </returns>
    public override System.Collections.Generic.IEnumerable<string> StandardValuesAsStrings {
      get {
        if (!this.flags[(int)Flags.StandardValuesAsStrings]) {
          this.flags[(int)Flags.StandardValuesAsStrings] = true;
          this.standardValuesAsStrings = this.StandardValuesAsStringsInternal;
        }
        return this.standardValuesAsStrings;
      }
    }

    /// <summary>
    /// Gets a list of standard items this instance can be initialized to as strings.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "value")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "standardValues")]
    protected virtual System.Collections.Generic.IEnumerable<string> StandardValuesAsStringsInternal {
      get {
        System.Collections.IEnumerable standardValues = this.StandardValuesInternal;
        if (standardValues != null) {
          System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>();
          foreach (var value in standardValues) {
            string stringValue = this.ConvertToString(value);
            if (stringValue != null)
              result.Add(stringValue);
          }
          if (result.Count > 0)
            return result;
        }
        return null;
      }
    }

    /// <summary>
    /// Returns the value of the property.
    /// </summary>
    /// <returns>
    /// Returns the value of the property.
    /// </returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "value")]
	  public override object Value {
      get {
        if (!this.flags[(int)Flags.Value]) {
          this.flags[(int)Flags.Value] = true;
          this.value = this.ValueInternal;
        }
        return this.value;
      }
      set {
        PropertyDataAccessorChangingRoutedEventArgs e = new PropertyDataAccessorChangingRoutedEventArgs(PropertyGrid.PropertyChangingEvent, this, value, false);
        this.OnNotify(e);
        try {
          this.ValueInternal = e.RawValue;
          this.Refresh();
        }
        finally {
          // Fire a property changed event
          this.OnNotify(new PropertyDataAccessorChangedRoutedEventArgs(PropertyGrid.PropertyChangedEvent, this, e.RawValue, false));
        }
      }
    }

    /// <summary>
    /// Gets or sets the underlying value of the property.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "value")]
    protected abstract object ValueInternal { get; set; }

    /// <summary>
    /// Returns the value of the property as a String.
    /// </summary>
    /// <returns>
    /// Returns the value of the property as a string.
    /// </returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "value")]
	  public override string ValueAsString {
      get {
        if (!this.flags[(int)Flags.ValueAsString]) {
          this.flags[(int)Flags.ValueAsString] = true;
          this.valueAsString = this.ValueAsStringInternal;
        }
        return this.valueAsString;
      }
      set {
        PropertyDataAccessorChangingRoutedEventArgs e = new PropertyDataAccessorChangingRoutedEventArgs(PropertyGrid.PropertyChangingEvent, this, value, true);
        this.OnNotify(e);
        try {
          this.ValueAsStringInternal = e.RawValue as string;
          this.Refresh();
        }
        finally {
          // Fire a property changed event
          this.OnNotify(new PropertyDataAccessorChangedRoutedEventArgs(PropertyGrid.PropertyChangedEvent, this, e.RawValue, true));
        }
      }
    }

    /// <summary>
    /// Gets or sets the value converted to a string using the type converter.
    /// </summary>
	  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "value")]
	  protected virtual string ValueAsStringInternal {
      get {
        return this.ConvertToString(this.ValueInternal);
      }
      set {
        this.ValueInternal = this.ConvertFromString(value);
      }
    }

    /// <summary>
    /// Gets the name of the property.
    /// </summary>
    public override string ValueName {
      get {
        if (!this.flags[(int)Flags.ValueName]) {
          this.flags[(int)Flags.ValueName] = true;
          this.valueName = this.ValueNameInternal;
        }
        return this.valueName;
      }
    }

    /// <summary>
    /// Gets the name of the property.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    protected abstract string ValueNameInternal { get; }

    /// <summary>
    /// Returns the values of the property.
    /// </summary>
    /// <returns>
    /// Returns the values of the property.
    /// </returns>
    public override object[] Values {
      get {
        if (!this.flags[(int)Flags.Values]) {
          this.flags[(int)Flags.Values] = true;
          this.values = this.ValuesInternal;
        }
        return this.values;
      }
    }

    /// <summary>
    /// Gets the values of the property.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
    protected virtual object[] ValuesInternal {
      get {
        return new object[] { this.Value };
      }
    }

    /// <summary>
    /// For internal infrastructure use only.
    /// </summary>
    public override System.Windows.DataTemplate ValueTemplate {
      get {
        if (!this.flags[(int)Flags.ValueTemplate]) {
          this.flags[(int)Flags.ValueTemplate] = true;
          this.valueTemplate = this.ValueTemplateInternal;
        }
        return this.valueTemplate;
      }
    }

    /// <summary>
    /// Gets the value template for the instance.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    protected virtual System.Windows.DataTemplate ValueTemplateInternal {
      get {
        return null;
      }
    }

    /// <summary>
    /// For internal infrastructure use only.
    /// </summary>
    public override object ValueTemplateKey {
      get {
        if (!this.flags[(int)Flags.ValueTemplateKey]) {
          this.flags[(int)Flags.ValueTemplateKey] = true;
          this.valueTemplateKey = this.ValueTemplateKeyInternal;
        }
        return this.valueTemplateKey;
      }
    }

    /// <summary>
    /// Gets the template key name of a <see cref="DataTemplate"/> to associate with this instance for the value's display.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    protected virtual object ValueTemplateKeyInternal {
      get {
        return null;
      }
    }

    /// <summary>
    /// For internal infrastructure use only.
    /// </summary>
    public override System.Windows.Controls.DataTemplateSelector ValueTemplateSelector {
      get {
        if (!this.flags[(int)Flags.ValueTemplateSelector]) {
          this.flags[(int)Flags.ValueTemplateSelector] = true;
          this.valueTemplateSelector = this.ValueTemplateSelectorInternal;
        }
        return this.valueTemplateSelector;
      }
    }

    /// <summary>
    /// Gets the value template selector for the instance.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    protected virtual System.Windows.Controls.DataTemplateSelector ValueTemplateSelectorInternal {
      get {
        return null;
      }
    }

    /// <summary>
    /// Returns the type of this instance or null if it is indeterminate.
    /// </summary>
    /// <returns>
    /// Returns the type of the underlying value or null if the type is indeterminate.
    /// </returns>
    public override System.Type ValueType {
      get {
        if (!this.flags[(int)Flags.ValueType]) {
          this.flags[(int)Flags.ValueType] = true;
          this.valueType = this.ValueTypeInternal;
        }
        return this.valueType;
      }
    }

    /// <summary>
    /// Gets the type of this instance or null if it is indeterminate.
    /// </summary>
    /// <remarks>The returned value should not change between calls.</remarks>
    protected abstract System.Type ValueTypeInternal { get; }
  }
}
