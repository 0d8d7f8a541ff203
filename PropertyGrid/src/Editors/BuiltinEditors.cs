namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Media;
    using Primitives;

    /// <summary>
    /// A set of <see cref="PropertyEditorBase"/> instances with definitions for standard templates.
    /// </summary>
    public static class BuiltinEditors
    {
        // Private fields
        private static ComponentResourceKey propertyEditorsModifierKey;
        private static ComponentResourceKey textBlockNameTemplateKey;
        private static ComponentResourceKey brushValueTemplateKey;
        private static ComponentResourceKey checkBoxValueTemplateKey;
        private static ComponentResourceKey comboBoxStringValueTemplateKey;
        private static ComponentResourceKey comboBoxValueTemplateKey;
        private static ComponentResourceKey dialogTextBoxValueTemplateKey;
        private static ComponentResourceKey dynamicStringValueTemplateKey;
        private static ComponentResourceKey dynamicValueTemplateKey;
        private static ComponentResourceKey radioButtonListStringValueTemplateKey;
        private static ComponentResourceKey radioButtonListValueTemplateKey;
        private static ComponentResourceKey textBoxValueTemplateKey;
        private static ComponentResourceKey threeStateCheckBoxValueTemplateKey;
        private static ResourceKey nameTemplateKey;
        private static ResourceKey valueTemplateKey;
        private static PropertyEditorCollection propertyEditors;

        /// <summary>
        /// Initializes the <see cref="BuiltinEditors"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static BuiltinEditors()
        {
            // Set up defaults
            DefaultNameTemplateKey = TextBlockNameTemplateKey;
            DefaultValueTemplateKey = DynamicValueTemplateKey;

            // Build the default editor collection
            PropertyEditors = new PropertyEditorCollection();
            PropertyEditors.Add(new PropertyEditor(typeof(bool), CheckBoxValueTemplateKey));
            PropertyEditors.Add(new PropertyEditor(typeof(bool?), ThreeStateCheckBoxValueTemplateKey));
            PropertyEditors.Add(new PropertyEditor(typeof(Brush), BrushValueTemplateKey));
            PropertyEditors.Add(new PropertyEditor(typeof(System.Array), TextBoxValueTemplateKey));
            PropertyEditors.Add(new PropertyEditor(typeof(System.Collections.ICollection), TextBoxValueTemplateKey));
            PropertyEditors.Add(new PropertyEditor(typeof(System.Collections.Generic.ICollection<>), TextBoxValueTemplateKey));
        }

        /// <summary>
        /// Gets the resource key for the value editor modifier.
        /// </summary>
        /// <value>The resource key for the value editor modifier.</value>
        public static ResourceKey PropertyEditorsModifierKey
        {
            get
            {
                if (propertyEditorsModifierKey == null)
                    propertyEditorsModifierKey = new ComponentResourceKey(typeof(PropertyGrid), "PropertyEditorsModifier");
                return propertyEditorsModifierKey;
            }
        }

        /// <summary>
        /// Gets the resource key for the default property name template.
        /// </summary>
        /// <value>The resource key for the default property name template.</value>
        public static ResourceKey TextBlockNameTemplateKey
        {
            get
            {
                if (textBlockNameTemplateKey == null)
                    textBlockNameTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "TextBlockNameTemplate");
                return textBlockNameTemplateKey;
            }
        }

        /// <summary>
        /// Gets the resource key for the <see cref="Brush"/> editor template.
        /// </summary>
        /// <value>The resource key for the <see cref="Brush"/> editor template.</value>
        public static ResourceKey BrushValueTemplateKey
        {
            get
            {
                if (brushValueTemplateKey == null)
                    brushValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "BrushValueTemplate");
                return brushValueTemplateKey;
            }
        }

        /// <summary>
        /// Gets the resource key for the <see cref="CheckBox"/> editor template.
        /// </summary>
        /// <value>The resource key for the <see cref="CheckBox"/> editor template.</value>
        public static ResourceKey CheckBoxValueTemplateKey
        {
            get
            {
                if (checkBoxValueTemplateKey == null)
                    checkBoxValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "CheckBoxValueTemplate");
                return checkBoxValueTemplateKey;
            }
        }

        /// <summary>
        /// Gets the resource key for the <see cref="ComboBox"/> editor template for string values.
        /// </summary>
        /// <value>The resource key for the <see cref="ComboBox"/> editor template.</value>
        public static ResourceKey ComboBoxStringValueTemplateKey
        {
            get
            {
                if (comboBoxStringValueTemplateKey == null)
                    comboBoxStringValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "ComboBoxStringValueTemplate");
                return comboBoxStringValueTemplateKey;
            }
        }

        /// <summary>
        /// Gets the resource key for the <see cref="ComboBox"/> editor template.
        /// </summary>
        /// <value>The resource key for the <see cref="ComboBox"/> editor template.</value>
        public static ResourceKey ComboBoxValueTemplateKey
        {
            get
            {
                if (comboBoxValueTemplateKey == null)
                    comboBoxValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "ComboBoxValueTemplate");
                return comboBoxValueTemplateKey;
            }
        }

        /// <summary>
        /// Gets the resource key for the dialog text box editor template.
        /// </summary>
        /// <value>The resource key for the dialog <see cref="DynamicDialogTextBox"/> editor template.</value>
        public static ResourceKey DialogTextBoxValueTemplateKey
        {
            get
            {
                if (dialogTextBoxValueTemplateKey == null)
                    dialogTextBoxValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "DialogTextBoxValueTemplate");
                return dialogTextBoxValueTemplateKey;
            }
        }

        /// <summary>
        /// Gets the resource key for the dynamic string editor template.
        /// </summary>
        /// <value>The resource key for the dynamic string editor template.</value>
        public static ResourceKey DynamicStringValueTemplateKey
        {
            get
            {
                if (dynamicStringValueTemplateKey == null)
                    dynamicStringValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "DynamicStringValueTemplate");
                return dynamicStringValueTemplateKey;
            }
        }

        /// <summary>
        /// Gets the resource key for the dynamic editor template.
        /// </summary>
        /// <value>The resource key for the dynamic editor template.</value>
        public static ResourceKey DynamicValueTemplateKey
        {
            get
            {
                if (dynamicValueTemplateKey == null)
                    dynamicValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "DynamicValueTemplate");
                return dynamicValueTemplateKey;
            }
        }

        /// <summary>
        /// Gets the resource key for the <see cref="RadioButton"/> editor template for strings.
        /// </summary>
        /// <value>The resource key for the <see cref="RadioButtonList"/> editor template.</value>
        public static ResourceKey RadioButtonListStringValueTemplateKey
        {
            get
            {
                if (radioButtonListStringValueTemplateKey == null)
                    radioButtonListStringValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "RadioButtonListStringValueTemplate");
                return radioButtonListStringValueTemplateKey;
            }
        }

        /// <summary>
        /// Gets the resource key for the <see cref="RadioButton"/> editor template.
        /// </summary>
        /// <value>The resource key for the <see cref="RadioButtonList"/> editor template.</value>
        public static ResourceKey RadioButtonListValueTemplateKey
        {
            get
            {
                if (radioButtonListValueTemplateKey == null)
                    radioButtonListValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "RadioButtonListValueTemplate");
                return radioButtonListValueTemplateKey;
            }
        }

        /// <summary>
        /// Gets the resource key for the <see cref="TextBox"/> editor template.
        /// </summary>
        /// <value>The resource key for the <see cref="TextBox"/> editor template.</value>
        public static ResourceKey TextBoxValueTemplateKey
        {
            get
            {
                if (textBoxValueTemplateKey == null)
                    textBoxValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "TextBoxValueTemplate");
                return textBoxValueTemplateKey;
            }
        }

        /// <summary>
        /// Gets the resource key for the <see cref="CheckBox"/> with three-state support editor template.
        /// </summary>
        /// <value>The resource key for the <see cref="CheckBox"/> with three-state support editor template.</value>
        public static ResourceKey ThreeStateCheckBoxValueTemplateKey
        {
            get
            {
                if (threeStateCheckBoxValueTemplateKey == null)
                    threeStateCheckBoxValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "ThreeStateCheckBoxValueTemplate");
                return threeStateCheckBoxValueTemplateKey;
            }
        }
        /// <summary>
        /// Gets or sets the key for the context value <see cref="DataTemplate"/> to fall back on.
        /// </summary>
        /// <value>The key for the context <see cref="DataTemplate"/>.</value>
        /// <remarks>This template is fallback for when no other template can be found, including the property's value type.</remarks>
        public static ResourceKey DefaultNameTemplateKey
        {
            get { return nameTemplateKey; }
            set { nameTemplateKey = value; }
        }

        /// <summary>
        /// Gets or sets the key for the default value <see cref="DataTemplate"/> to fall back on.
        /// </summary>
        /// <value>The key for the default value <see cref="DataTemplate"/>.</value>
        /// <remarks>This template is fallback for when no other template can be found, including the property's value type.</remarks>
        public static ResourceKey DefaultValueTemplateKey
        {
            get { return valueTemplateKey; }
            set { valueTemplateKey = value; }
        }

        /// <summary>
        /// Gets or sets the collection of <see cref="PropertyEditorBase"/> mappings for common types of properties.
        /// </summary>
        /// <value>A <see cref="PropertyEditorCollection"/> collection.</value>
        public static PropertyEditorCollection PropertyEditors
        {
            get
            {
                return propertyEditors;
            }
            private set
            {
                propertyEditors = value;
            }
        }
    }
}
