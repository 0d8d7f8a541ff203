/*
 * Chooses the DataTemplate for a property's name cell. It finds the nearest IPropertyDataAccessor
 * at or above the container, picks a name editor from the grid's own editors and the built-in
 * ones, then walks a fixed precedence chain for the template and copies the editor's name styles
 * into the container's resources.
 */
namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	public class NameTemplateSelector : System.Windows.Controls.DataTemplateSelector {
		private PropertyGrid propertyGrid;
		
		public NameTemplateSelector(PropertyGrid propertyGrid) => this.PropertyGrid = propertyGrid;
		
		private PropertyGrid PropertyGrid {
			get => propertyGrid;
			set => propertyGrid = value;
		}
		
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container) {
			IPropertyDataAccessor accessor = QuaneniaSoftware.Windows.Media.VisualTreeHelperExtended.GetCurrentOrAncestor(container, typeof(IPropertyDataAccessor)) as IPropertyDataAccessor;
			if (accessor == null)
				return null;
			
			QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor editor = null;
			if (this.PropertyGrid != null) {
				// A null target is matched as if its type were object.
				System.Type targetType = (accessor.Target != null) ? accessor.Target.GetType() : typeof(object);
				string valueName = accessor.ValueName;
				System.Type valueType = accessor.ValueType;
				QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor customEditor = this.PropertyGrid.PropertyEditors.GetNameEditor(targetType, valueName, valueType);
				QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditor builtinEditor = QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors.BuiltinEditors.PropertyEditors.GetNameEditor(targetType, valueName, valueType);
				// The lower match order wins, and a tie goes to the custom editor: custom 3
				// against builtin 1 picks the builtin, while 2 against 2 picks the custom one.
				if (customEditor != null && builtinEditor != null) {
					int customMatchOrder = customEditor.GetMatchOrder(targetType, valueName, valueType);
					int builtinMatchOrder = builtinEditor.GetMatchOrder(targetType, valueName, valueType);
					editor = (customMatchOrder > builtinMatchOrder) ? builtinEditor : customEditor;
				}
				else
					editor = customEditor ?? builtinEditor;
			}
			
			// Accessor settings come first: its direct template, then its selector, then its
			// resource key. The editor's settings are consulted only while nothing has been found.
			System.Windows.DataTemplate template = accessor.NameTemplate;
			if (template == null && accessor.NameTemplateSelector != null)
				template = accessor.NameTemplateSelector.SelectTemplate(item, container);
			if (template == null && this.PropertyGrid != null && accessor.NameTemplateKey != null)
				template = this.PropertyGrid.FindResource(accessor.NameTemplateKey) as System.Windows.DataTemplate;
			
			if (editor != null) {
				if (template == null)
					template = editor.NameTemplate;
				if (template == null && editor.NameTemplateSelector != null)
					template = editor.NameTemplateSelector.SelectTemplate(item, container);
				if (template == null && this.PropertyGrid != null && editor.NameTemplateKey != null)
					template = this.PropertyGrid.FindResource(editor.NameTemplateKey) as System.Windows.DataTemplate;
			}
			
			// The last resort is the grid's default name template resource; without a grid the
			// result can remain null.
			if (template == null && this.PropertyGrid != null)
				template = this.PropertyGrid.FindResource(QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors.BuiltinEditors.DefaultNameTemplateKey) as System.Windows.DataTemplate;
			
			System.Windows.FrameworkElement element = container as System.Windows.FrameworkElement;
			// Each style is written under its key, replacing any resource with the same key
			// already on the container.
			if (editor != null && editor.NameStyles != null && element != null) {
				foreach (PropertyEditorStyle style in editor.NameStyles)
					element.Resources[style.Key] = style.Style;
			}
			
			return template;
		}
	}
}
