/*
 * Picks the DataTemplate used to edit a property value, starting from the nearest
 * IPropertyDataAccessor at or above the container. It first chooses an editor by comparing the
 * grid's own editor collection with the shared built-in collection. It then falls back through
 * templates set on the accessor, then those on the chosen editor, then the default value template
 * key. Before the template is returned, the chosen editor's value styles are copied into the
 * container's resources. When the grid passed to the constructor is null, no editor is chosen and
 * only the accessor's own template and selector are consulted.
 */
namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors;
    using QuaneniaSoftware.Windows.Media;

    /// <summary>
    /// Selects the correct editor template for a given value.
    /// </summary>
    public class ValueTemplateSelector : DataTemplateSelector
    {
        // Private fields
        private PropertyGrid propertyGrid;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueTemplateSelector"/> class.
        /// </summary>
        /// <param name="propertyGrid">The associated <see cref="PropertyGrid"/>.</param>
        public ValueTemplateSelector(PropertyGrid propertyGrid)
        {
            this.PropertyGrid = propertyGrid;
        }

        /// <summary>
        /// Gets the associated <see cref="PropertyGrid"/>.
        /// </summary>
        /// <value>The associated <see cref="PropertyGrid"/>.</value>
        private PropertyGrid PropertyGrid
        {
            get
            {
                return propertyGrid;
            }

            set
            {
                propertyGrid = value;
            }
        }

        /// <summary>
        /// When overridden in a derived class, returns a <see cref="System.Windows.DataTemplate"></see> based on custom logic.
        /// </summary>
        /// <param name="item">The data object for which to select the template.</param>
        /// <param name="container">The data-bound object.</param>
        /// <returns>Returns a <see cref="System.Windows.DataTemplate"></see> or null. The default value is null.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Walks from the container up to the first element (itself included) implementing
            // IPropertyDataAccessor; without one there is no property to describe, so null lets
            // WPF fall back to its default behaviour.
            var accessor = VisualTreeHelperExtended.GetCurrentOrAncestor(container, typeof(IPropertyDataAccessor)) as IPropertyDataAccessor;
            if (accessor == null)
                return null;

            PropertyEditor valueEditor = null;

            if (this.PropertyGrid != null)
            {
                // A null target is matched as if the property were declared on object.
                Type declaringType = (accessor.Target != null ? accessor.Target.GetType() : typeof(object));

                string name = accessor.ValueName;
                Type type = accessor.ValueType;

                PropertyEditor editorInstance = this.PropertyGrid.PropertyEditors.GetValueEditor(declaringType, name, type);
                PropertyEditor defaultEditorInstance = BuiltinEditors.PropertyEditors.GetValueEditor(declaringType, name, type);
                // Both collections are queried because the grid's editors and the built-in ones
                // may each match the same property.
                if ((editorInstance != null) && (defaultEditorInstance != null))
                {
                    // The smaller match order wins, and a tie goes to the grid's editor; for
                    // example, grid order 2 against built-in order 1 picks the built-in editor.
                    int editorMatchOrder = editorInstance.GetMatchOrder(declaringType, name, type);
                    int defaultEditorMatchOrder = defaultEditorInstance.GetMatchOrder(declaringType, name, type);
                    valueEditor = (editorMatchOrder <= defaultEditorMatchOrder ? editorInstance : defaultEditorInstance);
                }
                else
                    valueEditor = (editorInstance ?? defaultEditorInstance);
            }

            // Accessor settings outrank the editor: explicit template, then its selector, then its
            // resource key, each step running only while no template has been found yet.
            DataTemplate template = accessor.ValueTemplate;

            if ((template == null) && (accessor.ValueTemplateSelector != null))
                template = accessor.ValueTemplateSelector.SelectTemplate(item, container);

            if ((template == null) && (this.PropertyGrid != null) && (accessor.ValueTemplateKey != null))
                template = this.PropertyGrid.FindResource(accessor.ValueTemplateKey) as DataTemplate;

            if (valueEditor != null)
            {
                if (template == null)
                    template = valueEditor.ValueTemplate;

                if ((template == null) && (valueEditor.ValueTemplateSelector != null))
                    template = valueEditor.ValueTemplateSelector.SelectTemplate(item, container);

                if ((template == null) && (this.PropertyGrid != null) && (valueEditor.ValueTemplateKey != null))
                    template = this.PropertyGrid.FindResource(valueEditor.ValueTemplateKey) as DataTemplate;
            }

            // Last resort is BuiltinEditors.DefaultValueTemplateKey, which the static constructor
            // sets to the dynamic value template unless it is reassigned.
            if ((template == null) && (this.PropertyGrid != null))
                template = this.PropertyGrid.FindResource(BuiltinEditors.DefaultValueTemplateKey) as DataTemplate;

            // Apply any styles that are specified
            var frameworkElement = container as FrameworkElement;
            // Styles are applied even when the template came from the accessor; each entry
            // overwrites any container resource with the same key.
            if ((valueEditor != null) && (valueEditor.ValueStyles != null) && (frameworkElement != null))
            {
                foreach (var valueStyle in valueEditor.ValueStyles)
                    frameworkElement.Resources[valueStyle.Key] = valueStyle.Style;
            }

            return template;
        }
    }
}
