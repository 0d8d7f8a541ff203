using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using QuaneniaSoftware.Windows.Media;


namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Represents a managed PropertyGrid item.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	[TemplatePart(Name = "PART_HeaderContainer", Type = typeof(UIElement))]
	[StyleTypedProperty(Property = "ItemContainerStyle", StyleTargetType = typeof(PropertyGridDataAccessorItem))]
	[DesignTimeVisible(false)]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public class PropertyGridDataAccessorItem : TreeListViewItem, ICategoryDataAccessor, ICategoryEditorDataAccessor, IDataErrorInfo, INotifyPropertyChanged, IPropertyDataAccessor, System.ComponentModel.ITypeDescriptorContext, IWeakEventListener {

		private const string headerContainerPartName = "PART_HeaderContainer";
		private PropertyGeneratorMetadata? propertyGeneratorMetadata;
		private DisposableListCollectionView? itemsSource;
		private ICategoryDataAccessor? categoryDataAccessor;
		private ICategoryEditorDataAccessor? categoryEditorDataAccessor;
		private IPropertyDataAccessor? propertyDataAccessor;
		private bool refreshItemsSource;
		private SortDescriptionCollection? sortDescriptions;
		private UIElement? headerContainer;

		/// <summary>Identifies the <see cref="CategoryDepth"/> dependency property key.</summary>
		private static readonly DependencyPropertyKey categoryDepthPropertyKey = DependencyProperty.RegisterReadOnly("CategoryDepth", typeof(Int32), typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(0));

		/// <summary>Identifies the <see cref="DataAccessorType"/> dependency property key.</summary>
		private static readonly DependencyPropertyKey dataAccessorTypePropertyKey = DependencyProperty.RegisterReadOnly("DataAccessorType", typeof(DataAccessorType), typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(DataAccessorType.None));

		/// <summary>Identifies the <see cref="IsKeyboardFocusWithinHeader"/> dependency property key.</summary>
		private static readonly DependencyPropertyKey isKeyboardFocusWithinHeaderPropertyKey = DependencyProperty.RegisterReadOnly("IsKeyboardFocusWithinHeader", typeof(Boolean), typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(false));

		/// <summary>Identifies the <see cref="SubPropertyDepth"/> dependency property key.</summary>
		private static readonly DependencyPropertyKey subPropertyDepthPropertyKey = DependencyProperty.RegisterReadOnly("SubPropertyDepth", typeof(Int32), typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(0));


		/// <summary>Identifies the <see cref="AreSortDescriptionsInherited"/> dependency property.</summary>
		public static readonly DependencyProperty AreSortDescriptionsInheritedProperty = DependencyProperty.Register("AreSortDescriptionsInherited", typeof(Boolean), typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(
			(Boolean)true,
			new PropertyChangedCallback(OnAreSortDescriptionsInheritedPropertyChanged)
		));

		/// <summary>Identifies the <see cref="CategoryDepth"/> dependency property.</summary>
		public static readonly DependencyProperty CategoryDepthProperty = categoryDepthPropertyKey.DependencyProperty;

		/// <summary>Identifies the <see cref="CategoryIndentationWidth"/> dependency property.</summary>
		public static readonly DependencyProperty CategoryIndentationWidthProperty = DependencyProperty.Register("CategoryIndentationWidth", typeof(Double), typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(
			0.0
		));

		/// <summary>Identifies the <see cref="CollapsedVisibility"/> dependency property.</summary>
		public static readonly DependencyProperty CollapsedVisibilityProperty = DependencyProperty.RegisterAttached("CollapsedVisibility", typeof(Visibility), typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(
			Visibility.Collapsed
		));
		
		/// <summary>Identifies the <see cref="DataAccessorType"/> dependency property.</summary>
		public static readonly DependencyProperty DataAccessorTypeProperty = dataAccessorTypePropertyKey.DependencyProperty;

		/// <summary>Identifies the <see cref="IsKeyboardFocusWithinHeader"/> dependency property.</summary>
		public static readonly DependencyProperty IsKeyboardFocusWithinHeaderProperty = isKeyboardFocusWithinHeaderPropertyKey.DependencyProperty;

		/// <summary>Identifies the <see cref="SortComparer"/> dependency property.</summary>
		public static readonly DependencyProperty SortComparerProperty = PropertyGrid.SortComparerProperty.AddOwner(typeof(PropertyGridDataAccessorItem),
			new FrameworkPropertyMetadata(
				(IComparer)null,
				FrameworkPropertyMetadataOptions.Inherits,
				new PropertyChangedCallback(OnSortComparerPropertyChanged)
			)
		);

		/// <summary>Identifies the <see cref="SubPropertyDepth"/> dependency property.</summary>
		public static readonly DependencyProperty SubPropertyDepthProperty = subPropertyDepthPropertyKey.DependencyProperty;

		/// <summary>Identifies the <see cref="SubPropertyIndentationWidth"/> dependency property.</summary>
		public static readonly DependencyProperty SubPropertyIndentationWidthProperty = DependencyProperty.Register("SubPropertyIndentationWidth", typeof(Double), typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(
			0.0
		));


		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static PropertyGridDataAccessorItem() {
			// Override default style key
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(typeof(PropertyGridDataAccessorItem)));
			// Override DataContext property to enable inheritance
			DataContextProperty.AddOwner(typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, new PropertyChangedCallback(OnDataContextPropertyChanged)));
			// Override IsTabStop property
			IsTabStopProperty.OverrideMetadata(typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(true));

			#region Attached Property Overrides

			PropertyGrid.AreAttachedPropertiesBrowsableProperty.OverrideMetadata(typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(
				(PropertyChangedCallback)OnAreAttachedPropertiesBrowsablePropertyChanged,
				new CoerceValueCallback(CoerceAreAttachedPropertiesBrowsablePropertyValue) // Default value must be inherited at this item level
			));

			PropertyGrid.AreInheritedPropertiesBrowsableProperty.OverrideMetadata(typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(
				(PropertyChangedCallback)OnAreInheritedPropertiesBrowsablePropertyChanged,
				new CoerceValueCallback(CoerceAreInheritedPropertiesBrowsablePropertyValue) // Default value must be inherited at this item level
			));

			PropertyGrid.BrowsableAttributesProperty.OverrideMetadata(typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(
				(PropertyChangedCallback)OnBrowsableAttributesPropertyChanged,
				new CoerceValueCallback(CoerceBrowsableAttributesPropertyValue) // Default value must be inherited at this item level
			));

			PropertyGrid.CollectionDisplayModeProperty.OverrideMetadata(typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(
				(PropertyChangedCallback)OnCollectionDisplayModePropertyChanged,
				new CoerceValueCallback(CoerceCollectionDisplayModePropertyValue) // Default value must be inherited at this item level
			));

			PropertyGrid.DataFactoryProperty.OverrideMetadata(typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(
				(PropertyChangedCallback)OnDataFactoryPropertyChanged,
				new CoerceValueCallback(CoerceDataFactoryPropertyValue) // Default value must be inherited at this item level
			));

			PropertyGrid.PropertyExpandabilityProperty.OverrideMetadata(typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(
				(PropertyChangedCallback)OnPropertyExpandabilityPropertyChanged,
				new CoerceValueCallback(CoercePropertyExpandabilityPropertyValue) // Default value must be inherited at this item level
			));

			#endregion
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyGridDataAccessorItem"/> class.
		/// </summary>
		public PropertyGridDataAccessorItem() {
			this.refreshItemsSource = true;

			// Hook Loaded
			this.Loaded += new RoutedEventHandler(OnLoaded);
		}

		#region ICategoryDataAccessor Interface

		/// <summary>
		/// Returns the collection of <see cref="IDataAccessor"/> child objects.
		/// </summary>
		public DataAccessorCollection? Accessors => (this.categoryDataAccessor != null ? this.categoryDataAccessor.Accessors : null);

		#endregion

		#region ICategoryEditorDataAccessor Interface

		/// <summary>
		/// Returns the <see cref="DataTemplate"/> to use for the category's editor.
		/// </summary>
		public DataTemplate? EditorTemplate {
			get {
				if ((this.categoryEditorDataAccessor != null) && (this.categoryEditorDataAccessor.EditorTemplate != null))
					return this.categoryEditorDataAccessor.EditorTemplate;

				// Fall back to the resource key
				object? editorTemplateKey = this.EditorTemplateKey;
				return (editorTemplateKey != null ? this.TryFindResource(editorTemplateKey) as DataTemplate : null);
			}
		}

		/// <summary>
		/// Gets the resource key for the category's default editor <see cref="DataTemplate"/>.
		/// </summary>
		public object? EditorTemplateKey => (this.categoryEditorDataAccessor != null ? this.categoryEditorDataAccessor.EditorTemplateKey : null);

		/// <summary>
		/// Returns the collection of <see cref="IPropertyDataAccessor"/> child objects.
		/// </summary>
		public PropertyDataAccessorCollection? Properties => (this.categoryEditorDataAccessor != null ? this.categoryEditorDataAccessor.Properties : null);

		#endregion

		#region IDataAccessor Interface

		/// <summary>
		/// Gets the description of the current object.
		/// </summary>
		public string? Description {
			get {
				if (this.categoryDataAccessor != null)
					return this.categoryDataAccessor.Description;
				else if (this.categoryEditorDataAccessor != null)
					return this.categoryEditorDataAccessor.Description;
				else if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.Description;
				else
					return string.Empty;
			}
		}

		/// <summary>
		/// Gets the display name of the current object.
		/// </summary>
		public string? DisplayName {
			get {
				if (this.categoryDataAccessor != null)
					return this.categoryDataAccessor.DisplayName;
				else if (this.categoryEditorDataAccessor != null)
					return this.categoryEditorDataAccessor.DisplayName;
				else if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.DisplayName;
				else
					return string.Empty;
			}
		}

		/// <summary>
		/// Gets the sort importance of the current <see cref="IDataAccessor"/>.
		/// </summary>
		public PropertyGridSortImportance SortImportance {
			get {
				if (this.categoryDataAccessor != null)
					return this.categoryDataAccessor.SortImportance;
				else if (this.categoryEditorDataAccessor != null)
					return this.categoryEditorDataAccessor.SortImportance;
				else if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.SortImportance;
				else
					return PropertyGridSortImportance.Properties;
			}
		}

		#endregion

		#region IDataErrorInfo Interface

		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		string? IDataErrorInfo.Error {
			get {
				if (this.propertyDataAccessor is IDataErrorInfo possiblePropertyAccessor)
					return possiblePropertyAccessor.Error;
				else
					return null;
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		string? IDataErrorInfo.this[string columnName] {
			get {
				if (this.propertyDataAccessor is IDataErrorInfo possiblePropertyAccessor)
					return possiblePropertyAccessor[columnName];
				else
					return null;
			}
		}

		#endregion

		#region INotifyPropertyChanged Interface

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler? PropertyChanged;
		#endregion

		#region IPropertyDataAccessor Interface

		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		void IPropertyDataAccessor.AddChild() {
			this.propertyDataAccessor?.AddChild();
		}

		/// <summary>
		/// Gets a value indicating whether the object can have <see cref="IDataAccessor"/> children added via the <see cref="IPropertyDataAccessor.AddChild"/> method.
		/// </summary>
		public bool CanAddChild => (this.propertyDataAccessor != null ? this.propertyDataAccessor.CanAddChild : false);

		/// <summary>
		/// Gets a value indicating whether this property's value can be removed.
		/// </summary>
		public bool CanRemove => (this.propertyDataAccessor != null ? this.propertyDataAccessor.CanRemove : false);

		/// <summary>
		/// Gets a value indicating whether this property's value can be reset to its default value.
		/// </summary>
		public bool CanReset => (this.propertyDataAccessor != null ? this.propertyDataAccessor.CanReset : false);

		/// <summary>
		/// Gets a value indicating the property category.
		/// </summary>
		public string? Category => (this.propertyDataAccessor != null ? this.propertyDataAccessor.Category : String.Empty);

		/// <summary>
		/// Gets the type converter for this property.
		/// </summary>
		public TypeConverter? Converter => (this.propertyDataAccessor != null ? this.propertyDataAccessor.Converter : null);

		/// <summary>
		/// Gets a value indicating if the property in limited to standard values.
		/// </summary>
		public bool IsLimitedToStandardValues => (this.propertyDataAccessor != null ? this.propertyDataAccessor.IsLimitedToStandardValues : false);

		/// <summary>
		/// Gets a value indicating whether this item's values are merged with the other instances of the item.
		/// </summary>
		public bool IsMergable => false;

		/// <summary>
		/// Gets a value indicating whether this property's value has been modified.
		/// </summary>
		public bool IsModified => (this.propertyDataAccessor != null ? this.propertyDataAccessor.IsModified : false);

		/// <summary>
		/// Gets a value indicating whether to allow editing.
		/// </summary>
		public bool IsReadOnly => (this.propertyDataAccessor != null ? this.propertyDataAccessor.IsReadOnly : false);

		/// <summary>
		/// Gets the name <see cref="DataTemplate"/> to use.
		/// </summary>
		/// <remarks>This is <c>null</c> if <see cref="NameTemplateKey"/> is not <c>null</c>.</remarks>
		public DataTemplate? NameTemplate => (this.propertyDataAccessor != null ? this.propertyDataAccessor.NameTemplate : null);

		/// <summary>
		/// Gets the name resource key for the <see cref="DataTemplate"/> to use.
		/// </summary>
		/// <remarks>This is <c>null</c> if <see cref="NameTemplate"/> is not <c>null</c>.</remarks>
		public object? NameTemplateKey => (this.propertyDataAccessor != null ? this.propertyDataAccessor.NameTemplateKey : null);

		/// <summary>
		/// Gets the logic for selecting the name <see cref="DataTemplate"/>.
		/// </summary>
		public DataTemplateSelector? NameTemplateSelector => (this.propertyDataAccessor != null ? this.propertyDataAccessor.NameTemplateSelector : null);

		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "propertyDataAccessor")]
		void IPropertyDataAccessor.OnRemoved(IPropertyDataAccessor propertyDataAccessor) {
			if (this.propertyDataAccessor != null)
				this.propertyDataAccessor.OnRemoved(propertyDataAccessor);
		}

		/// <summary>
		/// Gets the parent <see cref="IDataAccessor"/>.
		/// </summary>
		IPropertyDataAccessor? IPropertyDataAccessor.Parent => (this.propertyDataAccessor != null ? this.propertyDataAccessor.Parent : null);

		/// <summary>
		/// Refreshes the data.
		/// </summary>
		public void Refresh() {
			this.propertyDataAccessor?.Refresh();
		}

		/// <summary>
		/// Removes the value.
		/// </summary>
		public void Remove() {
			this.propertyDataAccessor?.Remove();
		}

		/// <summary>
		/// Resets the value.
		/// </summary>
		public void Reset() {
			this.propertyDataAccessor?.Reset();
		}

		/// <summary>
		/// Gets a collection of standard values for the data type.
		/// </summary>
		public IEnumerable? StandardValues => (this.propertyDataAccessor != null ? this.propertyDataAccessor.StandardValues : null);

		/// <summary>
		/// Gets a collection of standard values for the data type returned as a collection of strings.
		/// </summary>
		/// <remarks>
		/// <para>This must simply call <see cref="IPropertyDataAccessor.Converter"/> with each item object in the <see cref="IPropertyDataAccessor.StandardValues"/> as the sourceValue.</para>
		/// <para>All standard values that do not produce a valid <see cref="IPropertyDataAccessor.Converter"/> result should be excluded from the returned collection.</para>
		/// <para>If <see cref="IPropertyDataAccessor.Converter"/> is <c>null</c>, attempt to call <see cref="Object.ToString"/> as a fall-back.</para>
		/// </remarks>
		public IEnumerable<String>? StandardValuesAsStrings => (this.propertyDataAccessor != null ? this.propertyDataAccessor.StandardValuesAsStrings : null);

		/// <summary>
		/// Gets the source object to which this item is bound.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		object? IPropertyDataAccessor.Target => (this.propertyDataAccessor != null ? this.propertyDataAccessor.Target : null);

		/// <summary>
		/// Gets or sets the value to be displayed or edited.
		/// </summary>
		public object? Value {
			get => (this.propertyDataAccessor != null ? this.propertyDataAccessor.Value : null);
			set {
				if (this.propertyDataAccessor != null) {
					this.propertyDataAccessor.Value = value;
					OnPropertyChanged("ValueAsString");
					OnPropertyChanged("Value");
				}
			}
		}

		/// <summary>
		/// Gets the value as a string to be displayed.
		/// </summary>
		public string? ValueAsString {
			get => (this.propertyDataAccessor != null ? this.propertyDataAccessor.ValueAsString : null);
			set {
				if (this.propertyDataAccessor != null) {
					this.propertyDataAccessor.ValueAsString = value;
					OnPropertyChanged("ValueAsString");
					OnPropertyChanged("Value");
				}
			}
		}

		/// <summary>
		/// Gets the name of the value as a string.
		/// </summary>
		public string? ValueName => (this.propertyDataAccessor != null ? this.propertyDataAccessor.ValueName : String.Empty);

		/// <summary>
		/// Gets an array of values.
		/// </summary>
		public object?[]? Values => (this.propertyDataAccessor != null ? this.propertyDataAccessor.Values : null);

		/// <summary>
		/// Gets the value <see cref="DataTemplate"/> to use.
		/// </summary>
		/// <remarks>This is <c>null</c> if <see cref="ValueTemplateKey"/> is not <c>null</c>.</remarks>
		public DataTemplate? ValueTemplate => (this.propertyDataAccessor != null ? this.propertyDataAccessor.ValueTemplate : null);

		/// <summary>
		/// Gets the value resource key for the <see cref="DataTemplate"/> to use.
		/// </summary>
		/// <remarks>This is <c>null</c> if <see cref="ValueTemplate"/> is not <c>null</c>.</remarks>
		public object? ValueTemplateKey => (this.propertyDataAccessor != null ? this.propertyDataAccessor.ValueTemplateKey : null);

		/// <summary>
		/// Gets the logic for selecting the value <see cref="DataTemplate"/>.
		/// </summary>
		public DataTemplateSelector? ValueTemplateSelector => (this.propertyDataAccessor != null ? this.propertyDataAccessor.ValueTemplateSelector : null);

		/// <summary>
		/// Gets the type of the value.
		/// </summary>
		public Type? ValueType => (this.propertyDataAccessor != null ? this.propertyDataAccessor.ValueType : null);

		#endregion

		/// <summary>
		/// Gets the service object of the specified type.
		/// </summary>
		/// <param name="serviceType">An object that specifies the type of service object to get.</param>
		/// <returns>A service object of type <paramref name="serviceType"/>, or <c>null</c> if there is no service object of type <paramref name="serviceType"/>.</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		object? IServiceProvider.GetService(Type serviceType) {
			var serviceProvider = (this.categoryDataAccessor as IServiceProvider) ?? (this.categoryEditorDataAccessor as IServiceProvider) ?? (this.propertyDataAccessor as IServiceProvider);
			return (serviceProvider != null ? serviceProvider.GetService(serviceType) : null);
		}

		#region ITypeDescriptorContext Interface

		/// <summary>
		/// Gets the container representing this <see cref="System.ComponentModel.TypeDescriptor"/> request.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		System.ComponentModel.IContainer? System.ComponentModel.ITypeDescriptorContext.Container {
			get {
				var context = (this.categoryDataAccessor as System.ComponentModel.ITypeDescriptorContext) ?? (this.categoryEditorDataAccessor as System.ComponentModel.ITypeDescriptorContext) ?? (this.propertyDataAccessor as System.ComponentModel.ITypeDescriptorContext);
				return (context != null ? context.Container : null);
			}
		}

		/// <summary>
		/// Gets the object that is connected with this type descriptor request.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		object? System.ComponentModel.ITypeDescriptorContext.Instance {
			get {
				var context = (this.categoryDataAccessor as System.ComponentModel.ITypeDescriptorContext) ?? (this.categoryEditorDataAccessor as System.ComponentModel.ITypeDescriptorContext) ?? (this.propertyDataAccessor as System.ComponentModel.ITypeDescriptorContext);
				return (context != null ? context.Instance : null);
			}
		}

		/// <summary>
		/// Raises the <see cref="System.ComponentModel.Design.IComponentChangeService"/> notification that a component has been changed.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		void System.ComponentModel.ITypeDescriptorContext.OnComponentChanged() {
			var context = (this.categoryDataAccessor as System.ComponentModel.ITypeDescriptorContext) ?? (this.categoryEditorDataAccessor as System.ComponentModel.ITypeDescriptorContext) ?? (this.propertyDataAccessor as System.ComponentModel.ITypeDescriptorContext);
			if (context != null)
				context.OnComponentChanged();
		}

		/// <summary>
		/// Raises the <see cref="System.ComponentModel.Design.IComponentChangeService"/> notification that a component is about to be changed.
		/// </summary>
		/// <returns><c>true</c> if this object can be changed; otherwise <c>false</c>.</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		bool System.ComponentModel.ITypeDescriptorContext.OnComponentChanging() {
			var context = (this.categoryDataAccessor as System.ComponentModel.ITypeDescriptorContext) ?? (this.categoryEditorDataAccessor as System.ComponentModel.ITypeDescriptorContext) ?? (this.propertyDataAccessor as System.ComponentModel.ITypeDescriptorContext);
			return (context != null ? context.OnComponentChanging() : true);
		}

		/// <summary>
		/// Gets the <see cref="PropertyDescriptor"/> that is associated with the property type descriptor request.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		PropertyDescriptor? System.ComponentModel.ITypeDescriptorContext.PropertyDescriptor {
			get {
				var context = (this.categoryDataAccessor as System.ComponentModel.ITypeDescriptorContext) ?? (this.categoryEditorDataAccessor as System.ComponentModel.ITypeDescriptorContext) ?? (this.propertyDataAccessor as System.ComponentModel.ITypeDescriptorContext);
				return (context != null ? context.PropertyDescriptor : null);
			}
		}

		#endregion

		/// <summary>
		/// Receives an event.
		/// </summary>
		/// <param name="managerType">The <see cref="Type"/> of the calling manager. Never <c>null</c>.</param>
		/// <param name="sender">The object that delivered the event.</param>
		/// <param name="e">The event data.</param>
		/// <returns><c>true</c> if the listener handled the event; otherwise, <c>false</c>.</returns>
		public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e) {
			if (typeof(DataAccessorNotifierEventManager) == managerType) {
				// Bubble the event from this item
				if (e is RoutedEventArgs bubblableArgs) {
					bubblableArgs.Source = this;
					RaiseEvent(bubblableArgs);
				}
			}
			else if (typeof(PropertyChangedEventManager) == managerType) {
				if (e is PropertyChangedEventArgs propertyChangedEventArgs) {
					// Refresh the items source when the editor template changes
					if (propertyChangedEventArgs.PropertyName == "EditorTemplate") {
						this.refreshItemsSource = true;
						this.UpdateItemsSource();
					}

					this.OnPropertyChanged(propertyChangedEventArgs);
				}
			}
			else
				return false;

			return true;
		}

		/// <summary>
		/// Recursively clears the child item containers and the items source.
		/// </summary>
		internal void ClearItemContainers() {
			// Recursively clear each child container
			for (int index = 0; index < this.Items.Count; index++) {
				var childItem = this.ItemContainerGenerator.ContainerFromIndex(index) as PropertyGridDataAccessorItem;
				if (childItem != null)
					childItem.ClearItemContainers();
			}

			// Clear the items source
			this.UpdateItemsSourceCallback(null);
		}

		private static object? CoerceAreAttachedPropertiesBrowsablePropertyValue(DependencyObject dependencyObject, object? baseValue) {
			var item = dependencyObject as PropertyGridDataAccessorItem;

			// Check for the item's PropertyGeneratorMetadata
			if ((item != null) && (item.PropertyGeneratorMetadata != null))
				// Ensure the value is using the default value (not locally set)
				if (DependencyPropertyHelper.GetValueSource(item, PropertyGrid.AreAttachedPropertiesBrowsableProperty).BaseValueSource == BaseValueSource.Default)
					return item.PropertyGeneratorMetadata.AreAttachedPropertiesBrowsable;

			return baseValue;
		}


		private static object? CoerceAreInheritedPropertiesBrowsablePropertyValue(DependencyObject dependencyObject, object? baseValue) {
			var item = dependencyObject as PropertyGridDataAccessorItem;

			// Check for the item's PropertyGeneratorMetadata
			if ((item != null) && (item.PropertyGeneratorMetadata != null))
				// Ensure the value is using the default value (not locally set)
				if (DependencyPropertyHelper.GetValueSource(item, PropertyGrid.AreInheritedPropertiesBrowsableProperty).BaseValueSource == BaseValueSource.Default)
					return item.PropertyGeneratorMetadata.AreInheritedPropertiesBrowsable;

			return baseValue;
		}

		private static object? CoerceBrowsableAttributesPropertyValue(DependencyObject dependencyObject, object? baseValue) {
			var item = dependencyObject as PropertyGridDataAccessorItem;

			// Check for the item's PropertyGeneratorMetadata
			if ((item != null) && (item.PropertyGeneratorMetadata != null))
				// Ensure the value is using the default value (not locally set)
				if (DependencyPropertyHelper.GetValueSource(item, PropertyGrid.BrowsableAttributesProperty).BaseValueSource == BaseValueSource.Default)
					return item.PropertyGeneratorMetadata.BrowsableAttributes;

			return baseValue;
		}

		private static object? CoerceCollectionDisplayModePropertyValue(DependencyObject dependencyObject, object? baseValue) {
			var item = dependencyObject as PropertyGridDataAccessorItem;

			// Check for the item's PropertyGeneratorMetadata
			if ((item != null) && (item.PropertyGeneratorMetadata != null))
				// Ensure the value is using the default value (not locally set)
				if (DependencyPropertyHelper.GetValueSource(item, PropertyGrid.CollectionDisplayModeProperty).BaseValueSource == BaseValueSource.Default)
					return item.PropertyGeneratorMetadata.CollectionDisplayMode;

			return baseValue;
		}

		private static object? CoerceDataFactoryPropertyValue(DependencyObject dependencyObject, object? baseValue) {
			var item = dependencyObject as PropertyGridDataAccessorItem;

			// Check for the item's PropertyGeneratorMetadata
			if ((item != null) && (item.PropertyGeneratorMetadata != null))
				// Ensure the value is using the default value (not locally set)
				if (DependencyPropertyHelper.GetValueSource(item, PropertyGrid.DataFactoryProperty).BaseValueSource == BaseValueSource.Default)
					return item.PropertyGeneratorMetadata.DataFactory;

			return baseValue;
		}

		private static object? CoercePropertyExpandabilityPropertyValue(DependencyObject dependencyObject, object? baseValue) {
			var item = dependencyObject as PropertyGridDataAccessorItem;

			// Check for the item's PropertyGeneratorMetadata
			if ((item != null) && (item.PropertyGeneratorMetadata != null))
				// Ensure the value is using the default value (not locally set)
				if (DependencyPropertyHelper.GetValueSource(item, PropertyGrid.PropertyExpandabilityProperty).BaseValueSource == BaseValueSource.Default)
					return item.PropertyGeneratorMetadata.PropertyExpandability;

			return baseValue;
		}

		private DataFactoryOptions CreateDataFactoryOptions() {
			return new DataFactoryOptions() {
				AreAttachedPropertiesBrowsable = this.AreAttachedPropertiesBrowsable,
				AreInheritedPropertiesBrowsable = this.AreInheritedPropertiesBrowsable,
				BrowsableAttributes = this.BrowsableAttributes.ToArray(),
				CollectionDisplayMode = this.CollectionDisplayMode,
				ParentAccessor = this,
				PropertyExpandability = this.PropertyExpandability,
			};
		}

		private UIElement? HeaderContainer {
			get { return this.headerContainer; }
			set { this.headerContainer = value; }
		}

		private static void OnAreAttachedPropertiesBrowsablePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridDataAccessorItem)dependencyObject;
			item.refreshItemsSource = true;
			item.UpdateItemsSource();
		}

		private static void OnAreInheritedPropertiesBrowsablePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridDataAccessorItem)dependencyObject;
			item.refreshItemsSource = true;
			item.UpdateItemsSource();
		}

		private static void OnAreSortDescriptionsInheritedPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridDataAccessorItem)dependencyObject;
			item.UpdateSortDescriptions();
		}

		private static void OnBrowsableAttributesPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridDataAccessorItem)dependencyObject;
			item.refreshItemsSource = true;
			item.UpdateItemsSource();
		}

		private static void OnCollectionDisplayModePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
			var item = dependencyObject as PropertyGridDataAccessorItem;
			if (item == null)
				return;

			item.refreshItemsSource = true;
			item.UpdateItemsSource();
		}

		private static void OnDataContextPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridDataAccessorItem)dependencyObject;

			// Unhook the previous data context
			if (item.categoryDataAccessor is IDataAccessorNotifier)
				DataAccessorNotifierEventManager.RemoveListener((IDataAccessorNotifier)item.categoryDataAccessor, item);
			if (item.categoryEditorDataAccessor is IDataAccessorNotifier)
				DataAccessorNotifierEventManager.RemoveListener((IDataAccessorNotifier)item.categoryEditorDataAccessor, item);
			if (item.propertyDataAccessor is IDataAccessorNotifier)
				DataAccessorNotifierEventManager.RemoveListener((IDataAccessorNotifier)item.propertyDataAccessor, item);
			if (item.propertyDataAccessor is INotifyPropertyChanged)
				PropertyChangedEventManager.RemoveListener((INotifyPropertyChanged)item.propertyDataAccessor, item, String.Empty);

			// Clear the cached data context
			item.categoryDataAccessor = null;
			item.categoryEditorDataAccessor = null;
			item.propertyDataAccessor = null;

			// If the context is a category data accessor, set the item type to category
			item.categoryDataAccessor = item.DataContext as ICategoryDataAccessor;
			if (item.categoryDataAccessor != null) {
				item.DataAccessorType = DataAccessorType.Category;
				if (item.categoryDataAccessor is IDataAccessorNotifier)
					DataAccessorNotifierEventManager.AddListener((IDataAccessorNotifier)item.categoryDataAccessor, item);
			}
			else {
				// .. else if the context is a category editor data accessor, set the item type to category editor
				item.categoryEditorDataAccessor = item.DataContext as ICategoryEditorDataAccessor;
				if (item.categoryEditorDataAccessor != null) {
					item.DataAccessorType = DataAccessorType.CategoryEditor;
					if (item.categoryEditorDataAccessor is IDataAccessorNotifier)
						DataAccessorNotifierEventManager.AddListener((IDataAccessorNotifier)item.categoryEditorDataAccessor, item);
				}
				else {
					// .. else if the context is a property data accessor, set the item type to property
					item.propertyDataAccessor = item.DataContext as IPropertyDataAccessor;
					if (item.propertyDataAccessor != null) {
						item.DataAccessorType = DataAccessorType.Property;
						if (item.propertyDataAccessor is IDataAccessorNotifier)
							DataAccessorNotifierEventManager.AddListener((IDataAccessorNotifier)item.propertyDataAccessor, item);
						if (item.propertyDataAccessor is INotifyPropertyChanged)
							PropertyChangedEventManager.AddListener((INotifyPropertyChanged)item.propertyDataAccessor, item, String.Empty);
					}
					// .. else if there is no context available, set the item type to none
					else {
						item.DataAccessorType = DataAccessorType.None;
					}
				}
			}

			item.refreshItemsSource = true;
			item.UpdateItemsSource();
		}

		private static void OnDataFactoryPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
			var item = dependencyObject as PropertyGridDataAccessorItem;
			if (item == null)
				return;

			item.refreshItemsSource = true;
			item.UpdateItemsSource();
		}

		private static void OnPropertyExpandabilityPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
			var item = dependencyObject as PropertyGridDataAccessorItem;
			if (item == null)
				return;

			item.refreshItemsSource = true;
			item.UpdateItemsSource();
		}

		private bool OnFilteringCallback(object item) {
			if (!(item is IDataAccessor accessor))
				return true; // Item is not an IDataAccessor

			IDataFilter? filter = this.DataFilter;
			if (this.AreEmptyAccessorsFiltered)
				filter = new EmptyAccessorFilterGroup(false) { DataFilter = filter };
			else if (filter == null)
				return true;

			return !filter.Filter(accessor);
		}

		private static void OnSortComparerPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
			var item = dependencyObject as PropertyGridDataAccessorItem;

			// Update the sort descriptions
			item?.UpdateSortDescriptions();
		}

		private void HeaderContainer_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e) {
			this.UpdateIsKeyboardFocusWithinHeader();
		}

		private void OnHeaderContainerPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e) {
			// Set focus on beginning the right mouse click interaction
			if (!this.HeaderContainer!.IsKeyboardFocusWithin)
				this.Focus();
		}

		private void OnLoaded(object? sender, RoutedEventArgs e) {
			// Update the items source
			this.UpdateItemsSource();
		}

		private void OnPropertyChanged(string propertyName) {
			this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		private void OnPropertyDataAccessorPropertyChanged(object? sender, PropertyChangedEventArgs e) {
			this.OnPropertyChanged(e);
		}

		private void OnSortDescriptionsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e) {
			this.UpdateSortDescriptions();
		}

		/// <summary>
		/// Gets or sets the <see cref="PropertyGeneratorMetadata"/> for this <see cref="PropertyGridDataAccessorItem"/>.
		/// </summary>
		internal PropertyGeneratorMetadata? PropertyGeneratorMetadata {
			get => this.propertyGeneratorMetadata;
			set {
				if (this.propertyGeneratorMetadata == value) return;

				// Set the new value
				this.propertyGeneratorMetadata = value;

				// Coerce all necessary properties to propagate their current values
				this.CoerceValue(PropertyGrid.AreAttachedPropertiesBrowsableProperty);
				this.CoerceValue(PropertyGrid.AreInheritedPropertiesBrowsableProperty);
				this.CoerceValue(PropertyGrid.BrowsableAttributesProperty);
				this.CoerceValue(PropertyGrid.CollectionDisplayModeProperty);
				this.CoerceValue(PropertyGrid.DataFactoryProperty);
				this.CoerceValue(PropertyGrid.PropertyExpandabilityProperty);
			}
		}

		/// <summary>
		/// Gets the <see cref="PropertyGrid"/> that owns this <see cref="PropertyGridDataAccessorItem"/>.
		/// </summary>
		private PropertyGrid? PropertyGrid => VisualTreeHelperExtended.GetAncestor(this, typeof(PropertyGrid)) as PropertyGrid;

		private void SetItemsSource(object? value) {
			if (value == null)
				this.ClearValue(ItemsControl.ItemsSourceProperty);

			else {
				var binding = new Binding();
				binding.Source = value;
				this.SetBinding(ItemsControl.ItemsSourceProperty, binding);
			}
		}

		private void UpdateIsKeyboardFocusWithinHeader() {
			bool isKeyboardFocusWithinHeader = this.IsKeyboardFocused;
			if ((!isKeyboardFocusWithinHeader) && (this.HeaderContainer != null))
				isKeyboardFocusWithinHeader = this.HeaderContainer.IsKeyboardFocusWithin;

			this.IsKeyboardFocusWithinHeader = isKeyboardFocusWithinHeader;

			// Select the item when focus moves into its header
			if ((isKeyboardFocusWithinHeader) && (!this.IsSelected))
				this.IsSelected = true;
		}

		private void UpdateSortDescriptions() {
			// Ensure item is valid
			if (this.itemsSource == null)
				return;

			using (this.itemsSource.DeferRefresh()) {
				if (this.SortComparer != null) {
					// Enforce the IComparer
					this.itemsSource.CustomSort = this.SortComparer;
				}
				else {
					this.itemsSource.SortDescriptions.Clear();

					if (this.AreSortDescriptionsInherited) {
						// Add the SortDescriptions of the owning PropertyGrid
						var propertyGrid = this.PropertyGrid;
						if (propertyGrid != null) {
							foreach (SortDescription sortDescription in propertyGrid.SortDescriptions)
								this.itemsSource.SortDescriptions.Add(sortDescription);
						}
					}

					// Add the local SortDescriptions
					if (this.sortDescriptions != null) {
						foreach (SortDescription sortDescription in this.sortDescriptions)
							this.itemsSource.SortDescriptions.Add(sortDescription);
					}
				}
			}
		}

		private void UpdateItemsSource() {
			this.UpdateItemsSource(false);
		}

		internal void UpdateItemsSource(bool force) {
			// Only update when forced, or when loaded and a refresh is pending
			if ((!force) && ((!this.IsLoaded) || (!this.refreshItemsSource)))
				return;

			// Set to false before continuing to prevent logical recursion in this method
			this.refreshItemsSource = false;

			if (this.DataAccessorType == DataAccessorType.Property) {
				// Properties get their child accessors via the data factory
				UpdateItemsSourceData updateData = default;
				updateData.dataFactory = this.DataFactory;
				updateData.dataFactoryOptions = this.CreateDataFactoryOptions();
				updateData.values = this.Values;

				if (this.IsAsynchronous)
					ThreadPool.QueueUserWorkItem(new WaitCallback(this.UpdateItemsSourceCallback), updateData);
				else
					this.UpdateItemsSourceCallback(updateData);
			}
			else if (this.DataAccessorType == DataAccessorType.Category)
				// Categories use their accessors
				this.UpdateItemsSourceCallback(this.Accessors);

			else
				// Other items have no children
				this.UpdateItemsSourceCallback(null);
		}

		private void UpdateItemsSourceCallback(object? state) {
			IList<IDataAccessor>? dataAccessors = null;

			if (state != null) {
				dataAccessors = state as IList<IDataAccessor>;
				if ((dataAccessors == null) && (state is UpdateItemsSourceData)) {
					var updateData = (UpdateItemsSourceData)state;
					if (updateData.dataFactory != null)
						dataAccessors = updateData.dataFactory.GetDataAccessors(updateData.values, updateData.dataFactoryOptions);
				}
			}

			var action = new Action<IList<IDataAccessor>?>(this.SetItemsSourceWithDataAccessors);

			if (this.Dispatcher.CheckAccess())
				action(dataAccessors);
			else
				// Background thread, update on the UI thread
				this.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, action, dataAccessors);
		}

		private void SetItemsSourceWithDataAccessors(IList<IDataAccessor>? dataAccessors) {
			// Dispose the old view
			if (this.itemsSource != null) {
				this.itemsSource.Dispose();
				this.itemsSource = null;
			}

			if (dataAccessors != null) {
				this.itemsSource = new DisposableListCollectionView((IList)dataAccessors);
				using (this.itemsSource.DeferRefresh()) {
					// Set the filtering delegate
					this.itemsSource.Filter = new Predicate<object>(this.OnFilteringCallback);
					// Refresh the sort descriptions
					UpdateSortDescriptions();
				}
			}

			// Set or clear the ItemsSource
			this.SetItemsSource(this.itemsSource);
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="Properties"/> collection should include attached properties.
		/// </summary>
		protected bool AreAttachedPropertiesBrowsable => PropertyGrid.GetAreAttachedPropertiesBrowsable(this);

		/// <summary>
		/// Gets a value indicating whether to filter empty accessors (those with no browsable child items).
		/// </summary>
		protected bool AreEmptyAccessorsFiltered => PropertyGrid.GetAreEmptyAccessorsFiltered(this);

		/// <summary>
		/// Gets a value indicating whether inherited properties should be included in the <see cref="Properties"/> collection.
		/// </summary>
		protected bool AreInheritedPropertiesBrowsable => PropertyGrid.GetAreInheritedPropertiesBrowsable(this);

		/// <summary>
		/// Gets or sets a value indicating whether to inherit the parent's sort descriptions.
		/// </summary>
		public bool AreSortDescriptionsInherited {
			get { return (bool)GetValue(AreSortDescriptionsInheritedProperty); }
			set { SetValue(AreSortDescriptionsInheritedProperty, value); }
		}

		/// <summary>
		/// Gets the set of <see cref="Attribute"/> classes that are applicable
		/// to determine browsability.
		/// </summary>
		protected IEnumerable<Attribute> BrowsableAttributes => PropertyGrid.GetBrowsableAttributes(this);

		/// <summary>
		/// Gets the category indentation depth.
		/// </summary>
		public Int32 CategoryDepth {
			get { return (Int32)GetValue(CategoryDepthProperty); }
			protected set { SetValue(categoryDepthPropertyKey, value); }
		}

		/// <summary>
		/// Gets the indentation width as depicted by settable padding.
		/// </summary>
		public double CategoryIndentationWidth {
			get { return (Double)GetValue(CategoryIndentationWidthProperty); }
			set { SetValue(CategoryIndentationWidthProperty, value); }
		}

		/// <summary>
		/// Clears the specified container as being used for the specified item.
		/// </summary>
		/// <param name="element">The container element to clear.</param>
		/// <param name="item">The specified item; may be <c>null</c>.</param>
		protected override void ClearContainerForItemOverride(DependencyObject element, object item) {
			var container = element as PropertyGridDataAccessorItem;
			if ((container != null) && (element != item))
				// Recursively clear each child container
				container.ClearItemContainers();
			base.ClearContainerForItemOverride(element, item);
		}

		/// <summary>
		/// Gets or sets the appropriate collapsed visibility for the property item's user interface.
		/// </summary>
		public Visibility CollapsedVisibility {
			get => (Visibility)GetValue(CollapsedVisibilityProperty);
			set => SetValue(CollapsedVisibilityProperty, value);
		}

		/// <summary>
		/// Gets the collection display mode.
		/// </summary>
		protected PropertyGridCollectionDisplayMode CollectionDisplayMode => PropertyGrid.GetCollectionDisplayMode(this);

		/// <summary>
		/// Gets the type of data, category, property, etc., which this data accessor represents.
		/// </summary>
		public DataAccessorType DataAccessorType {
			get { return (DataAccessorType)GetValue(DataAccessorTypeProperty); }
			protected set { SetValue(dataAccessorTypePropertyKey, value); }
		}

		/// <summary>
		/// Gets the data factory.
		/// </summary>
		protected IDataFactory? DataFactory => PropertyGrid.GetDataFactory(this);

		/// <summary>
		/// Gets the data filter.
		/// </summary>
		protected IDataFilter? DataFilter => PropertyGrid.GetDataFilter(this);

		/// <summary>
		/// Creates a new <see cref="PropertyGridDataAccessorItem"/> for use as a container item.
		/// </summary>
		/// <returns>A new <see cref="PropertyGridDataAccessorItem"/>.</returns>
		protected override DependencyObject GetContainerForItemOverride() => new PropertyGridDataAccessorItem();

		/// <summary>
		/// Returns whether the item is asynchronous or not.
		/// </summary>
		protected bool IsAsynchronous => PropertyGrid.GetIsAsynchronous(this);

		/// <summary>
		/// Returns if a specified item is or is eligible to be a <see cref="PropertyGridDataAccessorItem"/>.
		/// </summary>
		/// <param name="item">The specified item to check.</param>
		/// <returns><c>true</c> if the specified item is or is eligible to be a <see cref="PropertyGridDataAccessorItem"/>; otherwise, <c>false</c>.</returns>
		protected override bool IsItemItsOwnContainerOverride(object item) => (item is PropertyGridDataAccessorItem);

		/// <summary>
		/// Gets a value indicating whether the item has keyboard focus within the item header.
		/// </summary>
		public bool IsKeyboardFocusWithinHeader {
			get { return (Boolean)GetValue(IsKeyboardFocusWithinHeaderProperty); }
			protected set { SetValue(isKeyboardFocusWithinHeaderPropertyKey, value); }
		}

		/// <summary>
		/// Called when the Template's tree has been generated.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();

			// Attempt to find the template part
			this.HeaderContainer = this.GetTemplateChild(headerContainerPartName) as UIElement;

			if (this.HeaderContainer != null) {
				// Hook events
				this.HeaderContainer.IsKeyboardFocusWithinChanged += new DependencyPropertyChangedEventHandler(HeaderContainer_IsKeyboardFocusWithinChanged);
				this.HeaderContainer.PreviewMouseRightButtonDown += new MouseButtonEventHandler(OnHeaderContainerPreviewMouseRightButtonDown);

				// Update the IsKeyboardFocusWithinHeader value
				this.UpdateIsKeyboardFocusWithinHeader();
			}
		}

		/// <summary>
		/// Called before the <see cref="ContextMenu"/> that is associated with the item opens.
		/// </summary>
		/// <param name="e">The data for the event.</param>
		protected override void OnContextMenuOpening(ContextMenuEventArgs e) {
			var propertyGrid = this.PropertyGrid;

			// Only build the menu if the default context menu is enabled
			if (PropertyGrid.GetIsItemDefaultContextMenuEnabled(this)) {
				// Item -----------
				ContextMenu menu = new ContextMenu();
				MenuItem menuItem = new MenuItem();
				menuItem.Command = PropertyGrid.ResetPropertyValueCommand;
				menuItem.CommandParameter = this;
				menu.Items.Add(menuItem);
				menu.Items.Add(new Separator());

				// PropertyGrid -----
				menuItem = new MenuItem();
				menuItem.Command = PropertyGrid.ToggleSummaryVisibilityCommand;
				if (propertyGrid != null) {
					Binding binding = new Binding("IsSummaryVisible");
					binding.Source = propertyGrid;
					menuItem.SetBinding(MenuItem.IsCheckedProperty, binding);
				}
				menu.Items.Add(menuItem);
				// ------------
				this.ContextMenu = menu;
			}
			// Disable the context menu
			else
				this.ContextMenu = null;

			if (propertyGrid != null)
				propertyGrid.OnItemContextMenuOpening(this, e);

			base.OnContextMenuOpening(e);
		}

		/// <summary>
		/// Called when the <see cref="UIElement.IsKeyboardFocused"/> property changes.
		/// </summary>
		/// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> that contains information about what changed.</param>
		protected override void OnIsKeyboardFocusedChanged(DependencyPropertyChangedEventArgs e) {
			this.UpdateIsKeyboardFocusWithinHeader();
			base.OnIsKeyboardFocusedChanged(e);
		}

		/// <summary>
		/// Called when an unhandled <see cref="Keyboard.KeyDownEvent"/> attached event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event.
		/// </summary>
		/// <param name="e">The <see cref="KeyEventArgs"/> that contains the event data.</param>
		protected override void OnKeyDown(KeyEventArgs e) {
			if (e == null)
				throw new ArgumentNullException("e");

			if (!e.Handled) {
				switch (e.Key) {
					case Key.Add:
					case Key.Subtract:
						// Don't let the base class process these keys
						return;
				}
			}

			base.OnKeyDown(e);
		}

		/// <summary>
		/// Invoked when an unhandled <see cref="UIElement.PreviewTextInput"/> attached event reaches this element, and may route the text input to a registered text input focus delegate.
		/// </summary>
		/// <param name="e">The arguments associated with the event.</param>
		protected override void OnPreviewTextInput(TextCompositionEventArgs e) {
			base.OnPreviewTextInput(e);

			// Item must be focused
			if (!this.IsKeyboardFocused)
				return;

			// Only handle a preview text input if the DataAccessorType is Property and delegates are registered
			if ((this.DataAccessorType != DataAccessorType.Property) || (PropertyGrid.TextInputFocusDelegates.Count == 0))
				return;

			UIElement? headerContainer = this.HeaderContainer;
			if (headerContainer == null)
				return;

			// Get the first focusable element in the header
			UIElement? focusableElement = VisualTreeHelperExtended.GetFirstFocusableDescendant(headerContainer);
			if ((focusableElement == null) || focusableElement.IsKeyboardFocusWithin || (this.PropertyGrid == null))
				return;

			// Iterate through inheritance levels to find a registered delegate
			Action<UIElement, TextCompositionEventArgs>? textInputFocusDelegate = null;
			Type? elementType = focusableElement.GetType();
			while (elementType != null) {
				if (PropertyGrid.TextInputFocusDelegates.TryGetValue(elementType, out textInputFocusDelegate))
					break;

				elementType = elementType.BaseType;
			}

			// Invoke the delegate
			if (textInputFocusDelegate != null)
				textInputFocusDelegate(focusableElement, e);
		}

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="PropertyChangedEventArgs"/> that contains event data.</param>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) {
			PropertyChanged?.Invoke(this, e);
		}

		/// <summary>
		/// Called when the <see cref="ControlTemplate"/> has changed.
		/// </summary>
		/// <param name="oldTemplate">The old value of the <see cref="Control.Template"/> property.</param>
		/// <param name="newTemplate">The new value of the <see cref="Control.Template"/> property.</param>
		protected override void OnTemplateChanged(ControlTemplate oldTemplate, ControlTemplate newTemplate) {
			base.OnTemplateChanged(oldTemplate, newTemplate);

			if (this.HeaderContainer is not null) {
				// Unhook events
				this.HeaderContainer.IsKeyboardFocusWithinChanged -= new DependencyPropertyChangedEventHandler(HeaderContainer_IsKeyboardFocusWithinChanged);
				this.HeaderContainer.PreviewMouseRightButtonDown -= new MouseButtonEventHandler(OnHeaderContainerPreviewMouseRightButtonDown);
				// Clear the header container
				this.HeaderContainer = null;
			}
		}

		/// <summary>
		/// Called when the parent of a <see cref="System.Windows.Media.Visual"/> changes.
		/// </summary>
		/// <param name="oldParent">The old parent element. May be <c>null</c> to indicate that the <paramref name="oldParent"/> was <c>null</c>.</param>
		protected override void OnVisualParentChanged(DependencyObject oldParent) {
			this.UpdateCategoryDepth();
			this.UpdateSubPropertyDepth();
			base.OnVisualParentChanged(oldParent);
		}

		/// <summary>
		/// Prepares the specified element to display the specified item.
		/// </summary>
		/// <param name="element">The container that is being used to display an item.</param>
		/// <param name="item">The item that is being displayed.</param>
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
			var container = element as PropertyGridDataAccessorItem;

			// Propagate settings applicable to all item accessors, even those that were not set at a PropertyGrid level
			if (container != null) {
				if ((DependencyPropertyHelper.GetValueSource(this, PropertyGrid.AreAttachedPropertiesBrowsableProperty).BaseValueSource == BaseValueSource.Default)
					&& (DependencyPropertyHelper.GetValueSource(this, PropertyGrid.AreInheritedPropertiesBrowsableProperty).BaseValueSource == BaseValueSource.Default)
					&& (DependencyPropertyHelper.GetValueSource(this, PropertyGrid.BrowsableAttributesProperty).BaseValueSource == BaseValueSource.Default)
					&& (DependencyPropertyHelper.GetValueSource(this, PropertyGrid.CollectionDisplayModeProperty).BaseValueSource == BaseValueSource.Default)
					&& (DependencyPropertyHelper.GetValueSource(this, PropertyGrid.DataFactoryProperty).BaseValueSource == BaseValueSource.Default)
					&& (DependencyPropertyHelper.GetValueSource(this, PropertyGrid.PropertyExpandabilityProperty).BaseValueSource == BaseValueSource.Default)) {
					// No settings were set on this item, so propagate its PropertyGeneratorMetadata down
					container.PropertyGeneratorMetadata = this.PropertyGeneratorMetadata;
				}
				else {
					// Create a PropertyGeneratorMetadata from the current settings
					container.PropertyGeneratorMetadata = new PropertyGeneratorMetadata() {
						AreAttachedPropertiesBrowsable = this.AreAttachedPropertiesBrowsable,
						AreInheritedPropertiesBrowsable = this.AreInheritedPropertiesBrowsable,
						BrowsableAttributes = this.BrowsableAttributes,
						CollectionDisplayMode = this.CollectionDisplayMode,
						DataFactory = this.DataFactory,
						PropertyExpandability = this.PropertyExpandability,
					};
				}

				// Update the item
				container.UpdateItemsSource(true);
			}

			base.PrepareContainerForItemOverride(element, item);
		}

		/// <summary>
		/// Gets the property expandability.
		/// </summary>
		protected PropertyGridPropertyExpandability PropertyExpandability => PropertyGrid.GetPropertyExpandability(this);

		/// <summary>
		/// Gets or sets the <see cref="IComparer"/> to use to compare items in the <see cref="ItemCollection"/>.
		/// </summary>
		public IComparer? SortComparer {
			get { return (IComparer)GetValue(SortComparerProperty); }
			set { SetValue(SortComparerProperty, value); }
		}

		/// <summary>
		/// Gets the <see cref="SortDescription"/> collection to use to sort items in the <see cref="ItemCollection"/>.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public SortDescriptionCollection SortDescriptions {
			get {
				if (this.sortDescriptions == null) {
					this.sortDescriptions = new SortDescriptionCollection();
					((INotifyCollectionChanged)this.sortDescriptions).CollectionChanged += new NotifyCollectionChangedEventHandler(OnSortDescriptionsCollectionChanged);
				}
				return this.sortDescriptions!;
			}
		}

		/// <summary>
		/// Gets the sub-property indentation depth.
		/// </summary>
		public Int32 SubPropertyDepth {
			get { return (Int32)GetValue(SubPropertyDepthProperty); }
			protected set { SetValue(subPropertyDepthPropertyKey, value); }
		}

		/// <summary>
		/// Gets the sub-property indentation width.
		/// </summary>
		public Double SubPropertyIndentationWidth {
			get { return (Double)GetValue(SubPropertyIndentationWidthProperty); }
			set { SetValue(SubPropertyIndentationWidthProperty, value); }
		}

		/// <summary>
		/// Updates the category depth.
		/// </summary>
		protected virtual void UpdateCategoryDepth() {
			// Attempt to get next item in visual tree hierarchy
			if (VisualTreeHelperExtended.GetAncestor(this, typeof(PropertyGridDataAccessorItem)) is PropertyGridDataAccessorItem categoryItem) {
				if (this.DataAccessorType != DataAccessorType.Category)
					CategoryDepth = categoryItem.CategoryDepth;
				else
					CategoryDepth = categoryItem.CategoryDepth + 1;
			}
			else
				this.ClearValue(PropertyGridDataAccessorItem.categoryDepthPropertyKey);
		}

		/// <summary>
		/// Updates the sub property depth.
		/// </summary>
		protected virtual void UpdateSubPropertyDepth() {
			if (this.DataAccessorType == DataAccessorType.Property) {
				// Attempt to get next sub property item in visual tree hierarchy
				if (VisualTreeHelperExtended.GetAncestor(this, typeof(PropertyGridDataAccessorItem)) is PropertyGridDataAccessorItem subPropertyContainer) {
					if (DataAccessorType.Property == subPropertyContainer.DataAccessorType)
						SubPropertyDepth = subPropertyContainer.SubPropertyDepth + 1;
				}
			}
			else
				this.ClearValue(subPropertyDepthPropertyKey);
		}

		private struct UpdateItemsSourceData {

			public IDataFactory? dataFactory;
			public DataFactoryOptions dataFactoryOptions;
			public object?[]? values;

		}

	}
}
