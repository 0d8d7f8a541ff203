namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

    /// <summary>
    /// Provides support for building a collection of data accessors from a value instance.
    /// </summary>
	public class TypeDescriptorFactory : DataFactory {

		private static System.ComponentModel.ExpandableObjectConverter defaultTypeConverter = new System.ComponentModel.ExpandableObjectConverter();

		/// <summary>
		/// Returns the properties or sub-categories for the
		/// specified value.
		/// </summary>
		/// <param name="value">The value instance.</param>
		/// <param name="options">A <see cref="DataFactoryOptions"/>.</param>
		/// <returns>
		/// An enumerator that returns a collection of data accessors for the
		/// current value instance.
		/// </returns>
#if CODE_ANALYSIS
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
#endif
		protected override System.Collections.Generic.IList<IPropertyDataAccessor> GetProperties(object value, DataFactoryOptions options) {
			if (value == null)
				return null;

			System.Type valueType = value.GetType();

			IPropertyDataAccessor parentAccessor = options.ParentAccessor as IPropertyDataAccessor;
			bool propertiesCreateInstanceSupported = false;
			System.ComponentModel.PropertyDescriptorCollection propDescriptors = null;

			if (parentAccessor != null) {
				propertiesCreateInstanceSupported = System.ComponentModel.TypeDescriptor.GetAttributes(value)[typeof(System.ComponentModel.ImmutableObjectAttribute)].Equals(System.ComponentModel.ImmutableObjectAttribute.Yes);

				// Get the converter of the parent property
				System.ComponentModel.TypeConverter converter = parentAccessor.Converter;
				System.ComponentModel.ITypeDescriptorContext converterContext = null;

				if (converter != null) {
					// Get the converter context
					converterContext = parentAccessor as System.ComponentModel.ITypeDescriptorContext;

					if (converter.GetCreateInstanceSupported(converterContext))
						propertiesCreateInstanceSupported = true;
				}

				if (!valueType.IsPrimitive) {
					switch (options.PropertyExpandability) {
						case PropertyGridPropertyExpandability.None:
							converter = null;
							break;

						case PropertyGridPropertyExpandability.ForceSimple:
							if ((converter == null) || (converter.GetType() == typeof(System.ComponentModel.TypeConverter)))
								converter = defaultTypeConverter;
							break;

						case PropertyGridPropertyExpandability.ForceAlways:
							if ((converter == null) || (!converter.GetPropertiesSupported(converterContext)))
								converter = defaultTypeConverter;
							break;
					}
				}

				if ((converter != null) && (converter.GetPropertiesSupported(converterContext))) {
					// Get the custom properties
					propDescriptors = converter.GetProperties(converterContext, value, options.BrowsableAttributes);
				}
			}
			else {
				// Get the actual properties
				propDescriptors = System.ComponentModel.TypeDescriptor.GetProperties(value, options.BrowsableAttributes);
			}

			if ((propDescriptors == null) || (propDescriptors.Count == 0)) return null;

			var result = new System.Collections.Generic.List<IPropertyDataAccessor>(propDescriptors.Count);

			foreach (System.ComponentModel.PropertyDescriptor prop in propDescriptors) {
				if (prop == null)
					continue;

				// Make sure we should show attached properties
				if (!options.AreAttachedPropertiesBrowsable) {
					var dependencyPropertyDescriptor = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(prop);
					if ((dependencyPropertyDescriptor != null) && (dependencyPropertyDescriptor.IsAttached))
						continue;
				}

				// Make sure we should show inherited properties
				bool? areInheritedPropsBroswable = options.AreInheritedPropertiesBrowsable;
				if ((areInheritedPropsBroswable.HasValue) && (!areInheritedPropsBroswable.Value) && (prop.ComponentType != null) && (prop.ComponentType != valueType))
					continue;

				IPropertyDataAccessor accessor = null;

				if (propertiesCreateInstanceSupported) {
					// Create an accessor whose changes recreate the parent value
					accessor = this.CreateImmutablePropertyDataAccessor(parentAccessor, value, prop);
				}
				else if ((options.CollectionDisplayMode != PropertyGridCollectionDisplayMode.CollectionPropertyOnly) && (CollectionHelper.IsCollectionType(prop.PropertyType))) {
					// Create a collection accessor
					accessor = this.CreateCollectionPropertyDataAccessor(parentAccessor, value, prop);
				}
				else {
					// Create the accessor
					accessor = this.CreatePropertyDataAccessor(parentAccessor, value, prop);
				}

				if (accessor != null)
					result.Add(accessor);
			}

			return result;
		}
	}

	/// <summary>
	/// Provides support for building a collection of data accessors from a value instance.
	/// </summary>
	public class TypeReflectionFactory : DataFactory {

		private static System.ComponentModel.PropertyDescriptor CreatePropertyDescriptor(System.Type componentType, System.Reflection.PropertyInfo propertyInfo, bool isDependencyObject) {
			if (isDependencyObject) {
				var dependencyPropertyDescriptor = System.ComponentModel.DependencyPropertyDescriptor.FromName(propertyInfo.Name, componentType, componentType);
				if (dependencyPropertyDescriptor != null)
					return dependencyPropertyDescriptor;
			}

			return new ReflectionPropertyDescriptor(componentType, propertyInfo, null);
		}

		/// <summary>
		/// Gets the binding flags to apply when retrieving properties.
		/// </summary>
		/// <value>A <see cref="System.Reflection.BindingFlags"/> instance.</value>
#if CODE_ANALYSIS
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
#endif
		protected virtual System.Reflection.BindingFlags BindingFlags {
			get {
				return System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance;
			}
		}

		/// <summary>
		/// Returns a value indicating whether the specified attributes are present in the given attribute array.
		/// </summary>
		/// <param name="prop">A <see cref="System.Reflection.MemberInfo"/> indicating the target member.</param>
		/// <param name="attributes">An array of <see cref="System.Attribute"/> instances.</param>
		/// <returns>
		/// <c>true</c> if the properties in the attributes parameter were found on the <see cref="System.ComponentModel.PropertyDescriptor"/>; otherwise, <c>false</c>.
		/// </returns>
		protected static bool IsBrowsable(System.Reflection.MemberInfo prop, System.Attribute[] attributes) {
			if (prop == null)
				return false;

			// None specified
			if (attributes == null || attributes.Length == 0)
				return true;

			foreach (System.Attribute attribute in attributes) {
				if (attribute == null)
					continue;

				object[] attrCache = prop.GetCustomAttributes(attribute.GetType(), true);

				if ((attrCache != null) && (attrCache.Length > 0)) {
					// We bail early at the first false for performance
					// reasons. In other words, all attributes must match
					if (!attribute.Equals(attrCache[0]))
						return false;
				}
				else if (!attribute.IsDefaultAttribute()) {
					// An attribute that is not applied only matches when it is the default attribute
					return false;
				}
			}

			// All assertions must match
			return true;
		}

		/// <summary>
		/// Returns the properties or sub-categories for the
		/// specified value.
		/// </summary>
		/// <param name="value">The value instance.</param>
		/// <param name="options">A <see cref="DataFactoryOptions"/>.</param>
		/// <returns>
		/// An enumerator that returns a collection of data accessors for the
		/// the current value.
		/// </returns>
		protected override System.Collections.Generic.IList<IPropertyDataAccessor> GetProperties(object value, DataFactoryOptions options) {
			if (value == null)
				return null;

			System.Type valueType = value.GetType();

			var parentAccessor = options.ParentAccessor as IPropertyDataAccessor;
			bool propertiesCreateInstanceSupported = false;
			System.Reflection.BindingFlags bindingFlags = this.BindingFlags;
			System.Reflection.PropertyInfo[] valuePropertyInfoArray = null;
			bool isDependencyObject = typeof(System.Windows.DependencyObject).IsAssignableFrom(valueType);

			// Only retrieve declared properties when inherited properties are not browsable
			bool? areInheritedPropsBroswable = options.AreInheritedPropertiesBrowsable;
			if ((areInheritedPropsBroswable.HasValue) && (!areInheritedPropsBroswable.Value))
				bindingFlags |= System.Reflection.BindingFlags.DeclaredOnly;

			if (parentAccessor != null) {
				propertiesCreateInstanceSupported = System.ComponentModel.TypeDescriptor.GetAttributes(value)[typeof(System.ComponentModel.ImmutableObjectAttribute)].Equals(System.ComponentModel.ImmutableObjectAttribute.Yes);

				// Get the converter of the parent property
				System.ComponentModel.TypeConverter converter = parentAccessor.Converter;
				bool propertiesSupported = false;

				if (converter != null) {
					// Get the converter context
					System.ComponentModel.ITypeDescriptorContext converterContext = parentAccessor as System.ComponentModel.ITypeDescriptorContext;

					if (converter.GetCreateInstanceSupported(converterContext))
						propertiesCreateInstanceSupported = true;

					propertiesSupported = converter.GetPropertiesSupported(converterContext);
				}

				if (!valueType.IsPrimitive) {
					switch (options.PropertyExpandability) {
						case PropertyGridPropertyExpandability.None:
							propertiesSupported = false;
							break;

						case PropertyGridPropertyExpandability.ForceSimple:
							if ((converter == null) || (converter.GetType() == typeof(System.ComponentModel.TypeConverter)))
								propertiesSupported = true;
							break;

						case PropertyGridPropertyExpandability.ForceAlways:
							propertiesSupported = true;
							break;
					}
				}

				if (propertiesSupported) {
					// Get the custom properties
					valuePropertyInfoArray = valueType.GetProperties(bindingFlags);
				}
			}
			else {
				// Get the actual properties
				valuePropertyInfoArray = valueType.GetProperties(bindingFlags);
			}

			if ((valuePropertyInfoArray == null) || (valuePropertyInfoArray.Length == 0)) return null;

			var result = new System.Collections.Generic.List<IPropertyDataAccessor>(valuePropertyInfoArray.Length);
			foreach (System.Reflection.PropertyInfo prop in valuePropertyInfoArray) {
				// If browsable attributes are defined, make sure this prop matches
				if (!IsBrowsable(prop, options.BrowsableAttributes))
					continue;

				System.ComponentModel.PropertyDescriptor pd = CreatePropertyDescriptor(valueType, prop, isDependencyObject);
				if (pd == null)
					continue;

				IPropertyDataAccessor accessor = null;

				if (propertiesCreateInstanceSupported) {
					// Create an accessor whose changes recreate the parent value
					accessor = this.CreateImmutablePropertyDataAccessor(parentAccessor, value, pd);
				}
				else if ((options.CollectionDisplayMode != PropertyGridCollectionDisplayMode.CollectionPropertyOnly) && (CollectionHelper.IsCollectionType(prop.PropertyType))) {
					// Create a collection accessor
					accessor = this.CreateCollectionPropertyDataAccessor(parentAccessor, value, pd);
				}
				else {
					// Create the accessor
					accessor = this.CreatePropertyDataAccessor(parentAccessor, value, pd);
				}

				if (accessor != null)
					result.Add(accessor);
			}

			return result;
		}
	}

	/// <summary>
	/// A collection of data filters.
	/// </summary>
	public class DataFilterCollection : QuaneniaSoftware.Windows.LogicalChildrenCollection<IDataFilter> {

		/// <summary>
		/// Initializes a new instance of the DataFilterCollection class.
		/// </summary>
		public DataFilterCollection()
			 : base(null) {
		}

		/// <summary>
		/// Initializes a new instance of the DataFilterCollection class.
		/// </summary>
		/// <param name="parent">The logical parent.</param>
		public DataFilterCollection(QuaneniaSoftware.Windows.ILogicalParent parent)
			 : base(parent) {
		}
	}

	/// <summary>
	/// Serves as a base class for filters that filter on a data accessor using a single child data filter.
	/// </summary>
	[System.Windows.Markup.ContentProperty("DataFilter")]
	public abstract class DataFilterSingleChildBase : DataFilter {

		/// <summary>
		/// Identifies the <see cref="DataFilterSingleChildBase.DataFilter"/> dependency property.
		/// </summary>
		public static readonly System.Windows.DependencyProperty DataFilterProperty = System.Windows.DependencyProperty.Register("DataFilter", typeof(IDataFilter), typeof(DataFilterSingleChildBase), new System.Windows.FrameworkPropertyMetadata(null, DataFilterSingleChildBase.DataFilterProperty_PropertyChanged));

		private bool setDataFilterAsLogicalChild;

		/// <summary>
		/// Occurs when the DataFilter property value is changed.
		/// </summary>
		/// <param name="d">The dependency object whose property changed.</param>
		/// <param name="e">A <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> containing information about the property changed event.</param>
		private static void DataFilterProperty_PropertyChanged(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e) {
			var ctrl = (DataFilterSingleChildBase)d;
			if (ctrl.setDataFilterAsLogicalChild) {
				if (e.OldValue != null)
					ctrl.RemoveLogicalChild(e.OldValue);

				if (e.NewValue != null)
					ctrl.AddLogicalChild(e.NewValue);
			}

			ctrl.OnFilterChanged();
		}

		/// <summary>
		/// Initializes a new instance of the DataFilterSingleChildBase class.
		/// </summary>
		/// <param name="setDataFilterAsLogicalChild">A value indicating whether to add the data filter child to the logical tree.</param>
		protected DataFilterSingleChildBase(bool setDataFilterAsLogicalChild) {
			this.setDataFilterAsLogicalChild = setDataFilterAsLogicalChild;
		}

		/// <summary>
		/// Gets or sets the data filter to apply within the filter.
		/// </summary>
		/// <value>An <see cref="IDataFilter"/> instance.</value>
		public IDataFilter DataFilter {
			get { return (IDataFilter)this.GetValue(DataFilterSingleChildBase.DataFilterProperty); }
			set { this.SetValue(DataFilterSingleChildBase.DataFilterProperty, value); }
		}

		/// <summary>
		/// Gets an enumerator for the logical children of this element tree node.
		/// </summary>
		/// <value>An <see cref="System.Collections.IEnumerator"/>.</value>
		protected override System.Collections.IEnumerator LogicalChildren {
			get {
				return QuaneniaSoftware.Windows.LogicalTreeHelperExtended.Merge(base.LogicalChildren, this.DataFilter);
			}
		}
	}

	/// <summary>
	/// Filters a sequence of data accessors using empty value filters that operate on properties and sub-categories.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class EmptyAccessorFilterGroup : DataFilterSingleChildBase {

		/// <summary>
		/// Initializes a new instance of the EmptyAccessorFilterGroup class.
		/// </summary>
		public EmptyAccessorFilterGroup()
			 : base(true) {
		}

		/// <summary>
		/// Initializes a new instance of the EmptyAccessorFilterGroup class.
		/// </summary>
		/// <param name="setDataFilterAsLogicalChild">A value indicating whether to add the data filter child to the logical tree.</param>
		public EmptyAccessorFilterGroup(bool setDataFilterAsLogicalChild)
			 : base(setDataFilterAsLogicalChild) {
		}

		/// <summary>
		/// Returns a value indicating whether the properties in the filter are present in the target.
		/// </summary>
		/// <param name="dataAccessor">The <see cref="IDataAccessor"/> to filter.</param>
		/// <returns><c>true</c> if the properties in the filter are present in the target; otherwise, <c>false</c>.</returns>
		public override bool Filter(IDataAccessor dataAccessor) {
			if ((dataAccessor != null) && (this.DataFilter != null) && (this.IsEnabled)) {
				if (dataAccessor is ICategoryDataAccessor categoryAccessor) {
					// Check the child accessors
					var foundMismatch = false;
					foreach (IDataAccessor subAccessor in categoryAccessor.Accessors) {
						if (!this.DataFilter.Filter(subAccessor)) {
							foundMismatch = true;
							break;
						}
					}

					if (!foundMismatch)
						return true;

					// Check the category
					return this.DataFilter.Filter(categoryAccessor);
				}
				else if (dataAccessor is ICategoryEditorDataAccessor categoryEditorAccessor) {
					// Check properties
					var foundMismatch = false;
					foreach (IPropertyDataAccessor subAccessor in categoryEditorAccessor.Properties) {
						if (!this.DataFilter.Filter(subAccessor)) {
							foundMismatch = true;
							break;
						}
					}

					if (!foundMismatch)
						return true;

					// Check the category editor
					return this.DataFilter.Filter(categoryEditorAccessor);
				}
				else
					return this.DataFilter.Filter(dataAccessor);
			}

			return false;
		}
	}
}
