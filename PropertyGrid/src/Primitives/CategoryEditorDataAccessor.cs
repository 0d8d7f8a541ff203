using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{
	/// <summary>
	/// Represents an <see cref="IDataAccessor"/> that supports property category elements.
	/// </summary>
	public class CategoryEditorDataAccessor : DataAccessorBase, ICategoryEditorDataAccessor, IWeakEventListener
	{
	    private string description;
	    private string displayName;
		private PropertyDataAccessorCollection properties;
	    private Dictionary<IDataAccessorNotifier, bool> propertyMap;

		/// <summary>
		/// Initializes a new instance of the <see cref="CategoryEditorDataAccessor"/> class.
		/// </summary>
        public CategoryEditorDataAccessor(string displayName, string description)
		{
		    this.displayName = displayName;
		    this.description = description;
		}

	    /// <summary>
        /// Gets or sets a <see cref="DataTemplate"/> for displaying a value in the editor stack.
        /// </summary>
        /// <value>A <see cref="DataTemplate"/> for displaying a value in the editor stack.</value>
        public DataTemplate EditorTemplate { get; set; }

        /// <summary>
        /// Gets or sets a key that uniquely identifies a <see cref="DataTemplate"/> for displaying a value in the editor stack.
        /// </summary>
        /// <value>A key object that uniquely identifies a <see cref="DataTemplate"/> for displaying a value in the editor stack.</value>
        public object EditorTemplateKey { get; set; }

	    /// <summary>
		/// Gets the collection of property accessors for the category.
		/// </summary>
		/// <value>A <see cref="PropertyDataAccessorCollection"/>.</value>
        public PropertyDataAccessorCollection Properties
        {
            get
            {
                if ((properties == null))
                {
                    properties = new PropertyDataAccessorCollection();
                    properties.CollectionChanged += properties_CollectionChanged;
                }

                return properties;
            }
        }

		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		bool System.Windows.IWeakEventListener.ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (typeof(DataAccessorNotifierEventManager) == managerType)
            {
                var args = e as RoutedEventArgs;
                if (args != null)
                    OnNotify(args);

                return true;
            }

            return false;
        }

        private void properties_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdatePropertyMap();
        }

	    private void UpdatePropertyMap()
	    {
	        if (propertyMap != null)
	        {
                foreach (IDataAccessorNotifier accessor in propertyMap.Keys.ToArray())
                {
                    propertyMap[accessor] = false;
                }
	        }

            if ((properties != null) && (properties.Count > 0))
            {
                // Attach to new elements in the collection
                foreach (var item in properties)
                {
                    var notifier = item as IDataAccessorNotifier;
                    if (notifier != null)
                    {
                        if (propertyMap == null)
                            propertyMap = new Dictionary<IDataAccessorNotifier, bool>();

                        if (!propertyMap.ContainsKey(notifier))
                        {
                            DataAccessorNotifierEventManager.AddListener(notifier, this);
                        }

                        propertyMap[notifier] = true;
                    }
                }
            }

            if (propertyMap == null)
                return;

            // Find all unused properties
            foreach (IDataAccessorNotifier accessor in propertyMap.Keys.ToArray())
            {
                if (!propertyMap[accessor])
                {
                    DataAccessorNotifierEventManager.RemoveListener(accessor, this);
                    propertyMap.Remove(accessor);
                }
            }
	    }

		/// <summary>
		/// Gets the description of the element being accessed.
		/// </summary>
		/// <value>A <see cref="string"/> containing the description of the element being accessed.</value>
		public override string Description
		{
			get { return description; }
		}

		/// <summary>
		/// Gets the display name of the element being accessed.
		/// </summary>
		/// <value>A <see cref="string"/> containing the display name of the element being accessed.</value>
		public override string DisplayName
		{
			get { return displayName; }
		}

        /// <summary>
        /// Creates a new <see cref="CategoryEditorDataAccessor"/> from a <see cref="CategoryEditor"/>.
        /// </summary>
        /// <returns>A new <see cref="CategoryEditorDataAccessor"/> instance corresponding to the <see cref="CategoryEditor"/>.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public static CategoryEditorDataAccessor FromCategoryEditor(CategoryEditor editor)
        {
            if (editor == null)
                throw new ArgumentNullException("editor");

            return new CategoryEditorDataAccessor(editor.DisplayName, editor.Description)
            {
                EditorTemplate = editor.EditorTemplate,
                EditorTemplateKey = editor.EditorTemplateKey
            };
        }

		/// <summary>
		/// Gets how this data accessor should be sorted relative to others that support sorting.
		/// </summary>
		/// <value>A <see cref="PropertyGridSortImportance"/> indicating how this data accessor should be sorted relative to others that support sorting.</value>
		public override PropertyGridSortImportance SortImportance
		{
			get { return PropertyGridSortImportance.CategoryEditor; }
		}
	}
}
