namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors
{
    using System;

    /// <summary>
    /// Represents a constructor parameter for describing the name and type of a category property.
    /// </summary>
    public class CategoryEditorProperty
    {
        // Private fields
        private string propertyName;
        private Type propertyType;

        /// <summary>
        /// Initializes a new instance of the <see cref="CategoryEditorProperty"/> class.
        /// </summary>
        public CategoryEditorProperty()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CategoryEditorProperty"/> class.
        /// </summary>
        /// <param name="name">The property name.</param>
        /// <param name="type">The property type.</param>
        public CategoryEditorProperty(string name, Type type)
        {
            this.PropertyName = name;
            this.PropertyType = type;
        }

        /// <summary>
        /// Gets or sets the property name.
        /// </summary>
        /// <value>The property name.</value>
        public string PropertyName
        {
            get
            {
                return propertyName;
            }

            set
            {
                propertyName = value;
            }
        }

        /// <summary>
        /// Gets or sets the property type.
        /// </summary>
        /// <value>The property type.</value>
        public Type PropertyType
        {
            get
            {
                return propertyType;
            }

            set
            {
                propertyType = value;
            }
        }
    }
}
