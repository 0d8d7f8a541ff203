using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	///////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Provides access to a collection property descriptor.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance")]
	public class CollectionPropertyDescriptorDataAccessor : PropertyDescriptorDataAccessor {

		/// <summary>
		/// Provides notification for changes to collections.
		/// </summary>
		private class CollectionChangeNotifier {

			private WeakReference dataAccessor;
			private INotifyCollectionChanged notifyCollectionChanged;
			private INotifyPropertyChanged notifyPropertyChanged;

			/// <summary>
			/// Initializes a new instance of the <see cref="CollectionPropertyDescriptorDataAccessor.CollectionChangeNotifier"/> class.
			/// </summary>
			private CollectionChangeNotifier(CollectionPropertyDescriptorDataAccessor collectionDataAccessor, INotifyPropertyChanged notifyPropertyChanged, INotifyCollectionChanged notifyCollectionChanged) {
				this.dataAccessor = new WeakReference(collectionDataAccessor);
				this.notifyPropertyChanged = notifyPropertyChanged;
				if (this.notifyPropertyChanged != null)
					this.notifyPropertyChanged.PropertyChanged += (PropertyChangedEventHandler)NotifyPropertyChangedPropertyChanged;
				else {
					this.notifyCollectionChanged = notifyCollectionChanged;
					if (notifyCollectionChanged != null)
						this.notifyCollectionChanged.CollectionChanged += (NotifyCollectionChangedEventHandler)CollectionChanged;
				}
			}

			/// <summary>
			/// Detaches handlers from the value's collection notifier.
			/// </summary>
			public void Detach() {
				if (this.notifyPropertyChanged != null) {
					this.notifyPropertyChanged.PropertyChanged -= (PropertyChangedEventHandler)NotifyPropertyChangedPropertyChanged;
					this.notifyPropertyChanged = null;
				}
				if (this.notifyCollectionChanged != null) {
					this.notifyCollectionChanged.CollectionChanged -= (NotifyCollectionChangedEventHandler)CollectionChanged;
					this.notifyCollectionChanged = null;
				}
			}

			/// <summary>
			/// Returns a new instance of the <see cref="CollectionPropertyDescriptorDataAccessor.CollectionChangeNotifier"/> class if available for the specified collection value.
			/// </summary>
			public static CollectionChangeNotifier Create(CollectionPropertyDescriptorDataAccessor collectionDataAccessor, object value) {
				if ((collectionDataAccessor != null) && (value != null)) {
					var notifyPropertyChanged = value as INotifyPropertyChanged;
					var notifyCollectionChanged = value as INotifyCollectionChanged;
					if ((notifyPropertyChanged != null) || (notifyCollectionChanged != null))
						return new CollectionChangeNotifier(collectionDataAccessor, notifyPropertyChanged, notifyCollectionChanged);
				}
				return null;
			}

			/// <summary>
			/// Occurs when the collection changes.
			/// </summary>
			private void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
				var dataAccessor = this.dataAccessor.Target as CollectionPropertyDescriptorDataAccessor;
				if (dataAccessor == null) {
					Detach();
					return;
				}
				dataAccessor.Refresh();
			}

			/// <summary>
			/// Occurs when a property is changed.
			/// </summary>
			private void NotifyPropertyChangedPropertyChanged(object sender, PropertyChangedEventArgs e) {
				if (string.Equals(e.PropertyName, "Item[]", StringComparison.OrdinalIgnoreCase)) {
					var dataAccessor = this.dataAccessor.Target as CollectionPropertyDescriptorDataAccessor;
					if (dataAccessor != null)
						dataAccessor.Refresh();
					else
						Detach();
				}
			}

		}

		private CollectionChangeNotifier collectionChangeNotifier;

		/// <summary>
		/// Provides an <see cref="ICollectionTypeConverter"/> implementation that uses <see cref="CollectionHelper"/>.
		/// </summary>
		private class CollectionHelperProxy : ICollectionTypeConverter {

			private static CollectionHelperProxy instance;

			/// <summary>
			/// Returns a singleton instance of the <see cref="CollectionHelperProxy"/> class.
			/// </summary>
			public static CollectionHelperProxy Instance {
				get {
					if (instance == null)
						instance = new CollectionHelperProxy();
					return instance;
				}
			}

			/// <summary>
			/// Adds an item to a collection.
			/// </summary>
			public bool AddItem(IPropertyDataAccessor propertyDataAccessor, object item) {
				if (propertyDataAccessor == null) throw new ArgumentNullException("propertyDataAccessor");
				return CollectionHelper.AddItem(propertyDataAccessor.Value, item);
			}

			/// <summary>
			/// Determines whether an item can be added to a collection.
			/// </summary>
			public bool CanAddItem(IPropertyDataAccessor propertyDataAccessor) {
				if (propertyDataAccessor == null) throw new ArgumentNullException("propertyDataAccessor");
				return CollectionHelper.CanAddItem(propertyDataAccessor.Value);
			}

			/// <summary>
			/// Creates an item in a collection.
			/// </summary>
			public object CreateItem(IPropertyDataAccessor propertyDataAccessor) {
				if (propertyDataAccessor == null) throw new ArgumentNullException("propertyDataAccessor");
				return CollectionHelper.CreateItem(propertyDataAccessor.Value);
			}

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CollectionPropertyDescriptorDataAccessor"/> class.
		/// </summary>
		/// <param name="target">The object that is the target of the data accessor.</param>
		/// <param name="propertyDescriptor">A <see cref="PropertyDescriptor"/> associated with the data accessor.</param>
		public CollectionPropertyDescriptorDataAccessor(object target, PropertyDescriptor propertyDescriptor)
			: this(null, target, propertyDescriptor) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="CollectionPropertyDescriptorDataAccessor"/> class.
		/// </summary>
		/// <param name="parent">The data accessor that owns this data accessor.</param>
		/// <param name="target">The object that is the target of the data accessor.</param>
		/// <param name="propertyDescriptor">A <see cref="PropertyDescriptor"/> associated with the data accessor.</param>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public CollectionPropertyDescriptorDataAccessor(IPropertyDataAccessor parent, object target, PropertyDescriptor propertyDescriptor) : base(parent, target, propertyDescriptor) {
			this.collectionChangeNotifier = CollectionChangeNotifier.Create(this, this.Value);
		}

		/// <summary>
		/// Adds a child to the data accessor target.
		/// </summary>
		/// <remarks>
		/// If this action is performed, it will cause the data accessor to refresh.
		/// </remarks>
		public override void AddChild() {
			var collectionTypeConverter = this.Converter as ICollectionTypeConverter;
			if (collectionTypeConverter == null)
				collectionTypeConverter = CollectionHelperProxy.Instance;

			if (collectionTypeConverter != null) {
				// Raise the ChildAdding event
				var e = new PropertyDataAccessorChildAddingRoutedEventArgs(PropertyGrid.PropertyChildAddingEvent, this, collectionTypeConverter.CreateItem(this));
				OnNotify(e);
				if (!e.Cancel) {
					collectionTypeConverter.AddItem(this, e.Item);

					// Refresh when the collection does not raise change notifications
					if (this.collectionChangeNotifier == null)
						Refresh();

					// Raise the ChildAdded event
					OnNotify(new PropertyDataAccessorChildAddedRoutedEventArgs(PropertyGrid.PropertyChildAddedEvent, this, e.Item));
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether a child can be added to the data accessor value.
		/// </summary>
		/// <value><c>true</c> if a child can be added to the data accessor value; otherwise, <c>false</c>.</value>
		public override bool CanAddChild {
			get {
				var collectionTypeConverter = this.Converter as ICollectionTypeConverter;
				if (collectionTypeConverter == null)
					collectionTypeConverter = CollectionHelperProxy.Instance;
				if (collectionTypeConverter == null)
					return false;
				return collectionTypeConverter.CanAddItem(this);
			}
		}

		/// <summary>
		/// Gets the type converter to use for this property.
		/// </summary>
		/// <value>The type converter to use for this property.</value>
		protected override TypeConverter ConverterInternal {
			get {
				// Get the value
				TypeConverter value = base.ConverterInternal;

				// Replace missing or default converters with the known collection type converter
				if ((value == null)
					|| (value.GetType() == typeof(TypeConverter))
					|| (value.GetType() == typeof(ArrayConverter))
					|| (value.GetType() == typeof(CollectionConverter))
					|| (value.GetType() == typeof(ReferenceConverter)))
					value = PropertyGrid.CollectionConverter;

				return value;
			}
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="Object"/> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing) {
			if (this.collectionChangeNotifier != null) {
				this.collectionChangeNotifier.Detach();
				this.collectionChangeNotifier = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Called when the value has changed.
		/// </summary>
		public override void OnValueChanged() {
			if (this.collectionChangeNotifier != null)
				this.collectionChangeNotifier.Detach();
			this.collectionChangeNotifier = CollectionChangeNotifier.Create(this, this.Value);
			base.OnValueChanged();
		}

		/// <summary>
		/// Called when the data accessor is removed from the parent.
		/// </summary>
		/// <param name="propertyDataAccessor">The data accessor being removed from.</param>
		public override void OnRemoved(IPropertyDataAccessor propertyDataAccessor) {
			if (this.collectionChangeNotifier == null)
				Refresh();
		}

	}

}
