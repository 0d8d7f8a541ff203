#define CODE_ANALYSIS

using QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Threading;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{
    /// <summary>
    /// Provides an abstract base class for a class that produces <see cref="IDataAccessor"/> instances.
    /// </summary>
    public abstract class DataFactory : IDataFactory
    {
        private static System.Converter<Freezable, bool> isFrozenInternal;

        /// <summary>
        /// Returns the property collection for the specified value.
        /// </summary>
        /// <param name="value">The value to get the collection for.</param>
        /// <param name="options">The <see cref="DataFactoryOptions"/> to use.</param>
        /// <returns>An <see cref="IList{T}"/> of <see cref="IPropertyDataAccessor"/> instances corresponding to the properties of the object.</returns>
        protected abstract IList<IPropertyDataAccessor> GetProperties(object value, DataFactoryOptions options);

        /// <summary>
        /// Creates and returns the <see cref="IDataAccessor"/> items to be displayed in the grid.
        /// </summary>
        /// <param name="values">The values whose properties are displayed.</param>
        /// <param name="options">The <see cref="DataFactoryOptions"/> to use.</param>
        /// <returns>An <see cref="IList{T}"/> of <see cref="IDataAccessor"/> instances corresponding to the data items to be displayed in the grid.</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.CategoryParser.Parse(System.String)")]
        public virtual IList<IDataAccessor> GetDataAccessors(object[] values, DataFactoryOptions options)
        {
            IList<IPropertyDataAccessor> propertyDataAccessors = this.GetProperties(values, options);
            if (propertyDataAccessors == null || propertyDataAccessors.Count == 0)
                propertyDataAccessors = options.Properties;
            else if (options.Properties != null) {
                foreach (IPropertyDataAccessor additionalPropertyDataAccessor in options.Properties)
                    propertyDataAccessors.Add(additionalPropertyDataAccessor);
            }

            if (propertyDataAccessors == null)
                return null;

            if (propertyDataAccessors.Count == 0)
                return null;

            bool isCategorized = options.IsCategorized;
            bool areNestedCategoriesSupported = options.AreNestedCategoriesSupported;
            string miscCategoryTitle = options.MiscCategoryTitle;

            List<IDataAccessor> dataAccessors = new List<IDataAccessor>(propertyDataAccessors.Count);
            Dictionary<string, CategoryEntry> categoryEntries = null;
            List<string> categoryStack = null;
            if (isCategorized) {
                categoryEntries = new Dictionary<string, CategoryEntry>();
                foreach (IPropertyDataAccessor propertyDataAccessor in propertyDataAccessors) {
                    string categoryTitle = propertyDataAccessor.Category;

                    if (categoryTitle == null)
                        categoryTitle = CategoryEditor.MiscCategoryTitle;
                    if (categoryTitle == CategoryEditor.MiscCategoryTitle)
                        categoryTitle = miscCategoryTitle;

                    if (categoryTitle == null) {
                        dataAccessors.Add(propertyDataAccessor);
                        continue;
                    }

                    CategoryEntry categoryEntry = null;
                    if (areNestedCategoriesSupported) {
                        if (categoryStack == null)
                            categoryStack = new List<string>();
                        else
                            categoryStack.Clear();

                        foreach (string category in CategoryParser.ParseCategory(categoryTitle)) {
                            categoryStack.Add(category);
                            if (categoryEntry == null)
                                categoryEntry = this.GetCategoryEntry(categoryEntries, category, null, options);
                            else
                                categoryEntry = this.GetCategoryEntry(categoryEntry, category, categoryStack, options);
                        }
                    }
                    else
                        categoryEntry = this.GetCategoryEntry(categoryEntries, categoryTitle, null, options);

                    categoryEntry.Add(propertyDataAccessor);
                }
            }
            else
                dataAccessors.AddRange(propertyDataAccessors);

            // Append the data accessors
            if (categoryEntries != null) {
                foreach (CategoryEntry categoryEntry in categoryEntries.Values) {
                    if (categoryEntry.Item.Accessors.Count > 0)
                        dataAccessors.Add(categoryEntry.Item);
                }
            }

            return dataAccessors;
        }

        private CategoryEntry GetCategoryEntry(CategoryEntry categoryEntry, string category, List<string> categoryStack, DataFactoryOptions options)
        {
            CategoryEntry childCategoryEntry = this.GetCategoryEntry(categoryEntry.Categories, category, categoryStack, options);
            if (!categoryEntry.Item.Accessors.Contains(childCategoryEntry.Item))
                categoryEntry.Item.Accessors.Add(childCategoryEntry.Item);
            return childCategoryEntry;
        }

        private CategoryEntry GetCategoryEntry(Dictionary<string, CategoryEntry> categoryEntries, string category, List<string> categoryStack, DataFactoryOptions options)
        {
            CategoryEntry result = null;
            if (!categoryEntries.TryGetValue(category, out result)) {
                ICategoryDataAccessor categoryAccessor = this.CreateCategoryDataAccessor(category);
                result = new CategoryEntry(categoryAccessor);
                categoryEntries.Add(category, result);

                // Add every category editor that applies to the category
                if (options.CategoryEditors != null) {
                    foreach (CategoryEditor categoryEditor in options.CategoryEditors) {
                        bool usesEditor = false;
                        if (categoryStack == null) {
                            if (categoryEditor.Category == category)
                                usesEditor = true;
                            else if (categoryEditor.Category == CategoryEditor.MiscCategoryTitle && category == options.MiscCategoryTitle)
                                usesEditor = true;
                        }
                        else {
                            if (CategoryParser.IsCategoryIn(categoryEditor.Category, categoryStack))
                                usesEditor = true;
                            else if (categoryEditor.Category == CategoryEditor.MiscCategoryTitle && CategoryParser.IsCategoryIn(options.MiscCategoryTitle, categoryStack))
                                usesEditor = true;
                        }

                        if (usesEditor) {
                            ICategoryEditorDataAccessor categoryEditorAccessor = this.CreateCategoryEditorDataAccessor(categoryEditor);
                            categoryAccessor.Accessors.Add(categoryEditorAccessor);
                            result.Editors.Add(new CategoryEditorEntry(categoryEditor, categoryEditorAccessor));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Creates a new <see cref="ICategoryDataAccessor"/> instance for the specified display name.
        /// </summary>
        /// <param name="displayName">The category display name.</param>
        /// <returns>An <see cref="ICategoryDataAccessor"/> instance.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        protected virtual ICategoryDataAccessor CreateCategoryDataAccessor(string displayName)
        {
            return new CategoryDataAccessor(displayName);
        }

        /// <summary>
        /// Creates a new <see cref="ICategoryEditorDataAccessor"/> instance for the specified <see cref="CategoryEditor"/> instance.
        /// </summary>
        /// <param name="categoryEditor">The <see cref="CategoryEditor"/> to use as a basis.</param>
        /// <returns>An <see cref="ICategoryEditorDataAccessor"/> instance.</returns>
        protected virtual ICategoryEditorDataAccessor CreateCategoryEditorDataAccessor(CategoryEditor categoryEditor)
        {
            return CategoryEditorDataAccessor.FromCategoryEditor(categoryEditor);
        }

        /// <overloads>
        /// Creates a new <see cref="IPropertyDataAccessor"/> instance.
        /// </overloads>
        /// <summary>
        /// Creates a new <see cref="IPropertyDataAccessor"/> instance based on a collection property's <see cref="PropertyDescriptor"/>.
        /// </summary>
        /// <param name="parent">The parent <see cref="IPropertyDataAccessor"/> of the data accessor.</param>
        /// <param name="value">The object instance.</param>
        /// <param name="propertyDescriptor">A collection property's <see cref="PropertyDescriptor"/> to use.</param>
        /// <returns>A new <see cref="IPropertyDataAccessor"/> instance.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        protected virtual IPropertyDataAccessor CreateCollectionPropertyDataAccessor(IPropertyDataAccessor parent, object value, PropertyDescriptor propertyDescriptor)
        {
            return new CollectionPropertyDescriptorDataAccessor(parent, value, propertyDescriptor);
        }

        /// <summary>
        /// Creates a new <see cref="IPropertyDataAccessor"/> instance based on a <see cref="PropertyDescriptor"/>.
        /// </summary>
        /// <param name="parent">The parent <see cref="IPropertyDataAccessor"/> of the data accessor.</param>
        /// <param name="value">The object instance.</param>
        /// <param name="propertyDescriptor">A <see cref="PropertyDescriptor"/> to use.</param>
        /// <returns>A new <see cref="IPropertyDataAccessor"/> instance.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        protected virtual IPropertyDataAccessor CreateImmutablePropertyDataAccessor(IPropertyDataAccessor parent, object value, PropertyDescriptor propertyDescriptor)
        {
            return new ImmutablePropertyDescriptorDataAccessor(parent, propertyDescriptor);
        }

        /// <summary>
        /// Creates a new <see cref="IPropertyDataAccessor"/> instance based on two or more supplied <see cref="IPropertyDataAccessor"/> instances.
        /// </summary>
        /// <param name="parent">The parent <see cref="IPropertyDataAccessor"/> of the data accessor.</param>
        /// <param name="propertyDataAccessors">An <see cref="IList{T}"/> of <see cref="IPropertyDataAccessor"/> instances to use.</param>
        /// <returns>A new <see cref="IPropertyDataAccessor"/> instance.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        protected virtual IPropertyDataAccessor CreateMergedPropertyDataAccessor(IPropertyDataAccessor parent, IList<IPropertyDataAccessor> propertyDataAccessors)
        {
            return new MergedPropertyDataAccessor(parent, propertyDataAccessors);
        }

        /// <summary>
        /// Creates a new <see cref="IPropertyDataAccessor"/> instance based on a <see cref="PropertyDescriptor"/> for a single value.
        /// </summary>
        /// <param name="parent">The parent <see cref="IPropertyDataAccessor"/> of the data accessor.</param>
        /// <param name="value">The object instance.</param>
        /// <param name="propertyDescriptor">A <see cref="PropertyDescriptor"/> to use.</param>
        /// <returns>A new <see cref="IPropertyDataAccessor"/> instance.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        protected virtual IPropertyDataAccessor CreatePropertyDataAccessor(IPropertyDataAccessor parent, object value, PropertyDescriptor propertyDescriptor)
        {
            return new PropertyDescriptorDataAccessor(parent, value, propertyDescriptor);
        }

        /// <summary>
        /// Returns the property collection for the specified values.
        /// </summary>
        /// <param name="values">The values to get the collection for.</param>
        /// <param name="options">The <see cref="DataFactoryOptions"/> to use.</param>
        /// <returns>An <see cref="IList{T}"/> of <see cref="IPropertyDataAccessor"/> instances corresponding to the properties of the object.</returns>
        public virtual IList<IPropertyDataAccessor> GetProperties(object[] values, DataFactoryOptions options)
        {
            if (values == null)
                return null;

            if (values.Length == 0)
                return null;

            if (values.Length == 1) {
                if (IsFrozenObject(values[0]))
                    return null;
                return GetProperties(values[0], options);
            }

            Dictionary<IPropertyDataAccessor, List<IPropertyDataAccessor>> dictionary = new Dictionary<IPropertyDataAccessor, List<IPropertyDataAccessor>>(new PropertyDataAccessorEqualityComparer());
            foreach (object value in values) {
                if (IsFrozenObject(value))
                    return null;

                IList<IPropertyDataAccessor> propertyDataList = this.GetProperties(value, options);

                if (propertyDataList == null || propertyDataList.Count == 0)
                    continue;

                foreach (IPropertyDataAccessor propertyData in propertyDataList) {
                    if (propertyData == null || !propertyData.IsMergable)
                        continue;

                    List<IPropertyDataAccessor> occurances = null;
                    if (!dictionary.TryGetValue(propertyData, out occurances)) {
                        occurances = new List<IPropertyDataAccessor>(values.Length);
                        dictionary.Add(propertyData, occurances);
                    }
                    occurances.Add(propertyData);
                }
            }

            List<IPropertyDataAccessor> result = new List<IPropertyDataAccessor>(dictionary.Count);
            foreach (KeyValuePair<IPropertyDataAccessor, List<IPropertyDataAccessor>> item in dictionary) {
                if (item.Value.Count != values.Length)
                    continue;

                result.Add(this.CreateMergedPropertyDataAccessor(options.ParentAccessor as IPropertyDataAccessor, item.Value));
            }

            return result;
        }

        /// <summary>
        /// Returns a value indicating whether the specified object is frozen.
        /// </summary>
        /// <param name="value">The object to check.</param>
        /// <returns><c>true</c> if the object is frozen; otherwise <c>false</c>.</returns>
        protected static bool IsFrozenObject(object value)
        {
            Freezable freezable = value as Freezable;
            if (freezable == null)
                return false;
            if (isFrozenInternal == null)
                isFrozenInternal = new System.Converter<Freezable, bool>(IsFrozenObjectInternal);
            if (freezable.Dispatcher == null)
                return isFrozenInternal(freezable);
            if (!freezable.Dispatcher.CheckAccess()) {
                return (bool)freezable.Dispatcher.Invoke(DispatcherPriority.Normal, isFrozenInternal, freezable);
            }
            else {
                return isFrozenInternal(freezable);
            }
        }

        private static bool IsFrozenObjectInternal(Freezable freezable)
        {
            return freezable.IsFrozen;
        }

        /// <summary>Provides an entry for an editor within a category.</summary>
        private class CategoryEditorEntry
        {
            private ICategoryEditorDataAccessor dataAccessor;
            private CategoryEditor editor;
            /// <summary>Initializes a new instance of the CategoryEditorEntry class.</summary>
            public CategoryEditorEntry(CategoryEditor editor, ICategoryEditorDataAccessor dataAccessor)
            {
                this.DataAccessor = dataAccessor;
                this.Editor = editor;
            }
            /// <summary>Gets or sets the ICategoryEditorDataAccessor instance.</summary>
            public ICategoryEditorDataAccessor DataAccessor
            {
                get { return this.dataAccessor; }
                private set { this.dataAccessor = value; }
            }
            /// <summary>Gets or sets the CategoryEditor instance.</summary>
            public CategoryEditor Editor
            {
                get { return this.editor; }
                private set { this.editor = value; }
            }
        } // CategoryEditorEntry

        /// <summary>Provides an entry for a category.</summary>
        private class CategoryEntry
        {
            private Dictionary<string, CategoryEntry> categories;
            private List<CategoryEditorEntry> editors;
            private ICategoryDataAccessor item;
            /// <summary>Initializes a new instance of the CategoryEntry class.</summary>
            public CategoryEntry(ICategoryDataAccessor item)
            {
                this.Item = item;
            }

            /// <summary>Adds an IPropertyDataAccessor instance.</summary>
            public void Add(IPropertyDataAccessor item)
            {
                foreach (CategoryEditorEntry editorEntry in this.Editors) {
                    if (editorEntry.Editor.ConsumesProperty(item)) {
                        editorEntry.DataAccessor.Properties.Add(item);
                        return;
                    }
                }

                this.Item.Accessors.Add(item);
            }

            /// <summary>Gets the dictionary of child category entries.</summary>
            public Dictionary<string, CategoryEntry> Categories
            {
                get
                {
                    if (this.categories == null)
                        this.categories = new Dictionary<string, CategoryEntry>();
                    return this.categories;
                }
            }
            /// <summary>Gets the collection of supported category editors.</summary>
            public List<CategoryEditorEntry> Editors
            {
                get
                {
                    if (this.editors == null)
                        this.editors = new List<CategoryEditorEntry>();
                    return this.editors;
                }
            }
            /// <summary>Gets or sets the ICategoryDataAccessor instance.</summary>
            public ICategoryDataAccessor Item
            {
                get { return this.item; }
                private set { this.item = value; }
            }
        } // CategoryEntry

        private class PropertyDataAccessorEqualityComparer : IEqualityComparer<IPropertyDataAccessor>
        {
            public bool Equals(IPropertyDataAccessor x, IPropertyDataAccessor y)
            {
                if (x != null) {
                    if (y == null || x.ValueName != y.ValueName)
                        return false;
                    return x.ValueType == y.ValueType;
                }
                return y == null;
            }

            public int GetHashCode(IPropertyDataAccessor obj)
            {
                if (obj == null)
                    throw new System.ArgumentNullException("obj");
                string valueName = obj.ValueName;
                System.Type valueType = obj.ValueType;
                if (valueName == null && valueType == null)
                    return 0;
                if (valueName == null)
                    return valueType.GetHashCode();
                if (valueType == null)
                    return valueName.GetHashCode();
                return ((valueName.GetHashCode() << 5) + valueName.GetHashCode()) ^ valueType.GetHashCode();
            }
        }
    } // DataFactory
} // QuaneniaSoftware
