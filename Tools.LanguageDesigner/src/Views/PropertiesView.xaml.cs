/*
 * Hosts a property grid for editing lexical language objects and handles its show-property-dialog
 * command by running a custom editor chosen by the property's display name. Depending on the
 * property, it opens a file reference dialog, opens a pattern editor window owned by the shell
 * resolved from the view model's container, or replaces a nested object with a new one, sometimes
 * after a yes/no prompt. A nested template selector looks up value templates in resources using
 * the edited object's type name and the property name. The Patterns editor opens only when
 * TargetDataContext holds the enclosing lexical state.
 */
namespace QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.Views {

	using QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.Dialogs;
	using QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.ViewModels;
	using QuaneniaSoftware.Text.LanguageSerialization;
	using QuaneniaSoftware.Windows.Controls.PropertyGrid;
	using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;
	using QuaneniaSoftware.Windows.Media;
	using Unity;
	using System;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;

	/// <summary>
	/// Interaction logic for PropertiesView.xaml
	/// </summary>
	public partial class PropertiesView : UserControl {

		public static readonly DependencyProperty SelectedObjectsProperty = DependencyProperty.Register("SelectedObjects", typeof(Object), typeof(PropertiesView), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertiesView"/> class.
		/// </summary>
		public PropertiesView() {
			// This must run first because propGrid is created by the XAML it loads, so the
			// selector assignment below depends on it.
			InitializeComponent();

			// Set up the handling of templates
			propGrid.ValueTemplateSelector = new CustomValueTemplateSelector(propGrid);

			// Register a handler for the Show Property Dialog command
			CommandBindings.Add(new CommandBinding(PropertyGrid.ShowPropertyDialogCommand, OnShowPropertyDialogExecute));
		}
		
		/// <summary>
		/// Called when the ShowPropertyDialog command is executed.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">The event data.</param>
		private void OnShowPropertyDialogExecute(object sender, ExecutedRoutedEventArgs e) {
			// The parameter supplies the property being edited and its owning instance; any other
			// kind of parameter is ignored.
			var descriptorContext = e.Parameter as ITypeDescriptorContext;
			if (descriptorContext != null) {

				// Handle custom editors in this app
				switch (descriptorContext.PropertyDescriptor.DisplayName) {
					case "ChildLanguage":
						var transition = descriptorContext.Instance as LexicalStateTransition;
						if (transition != null) {
							var fileWindow = new FileRefWindow(transition.ChildLanguage);
							fileWindow.Owner = ViewModel.Container.Resolve<Shell>();
							// The reference changes only when the dialog returns true, so
							// cancelling keeps the old value.
							if (fileWindow.ShowDialog() == true) {
								transition.ChildLanguage = fileWindow.FileRef;
							}
						}
						break;
					case "ChildLexicalScope":
						var childScopeTransition = descriptorContext.Instance as LexicalStateTransition;
						if (childScopeTransition != null) {
							// Unlike the other cases, this prompt appears even when no child scope
							// exists yet, and No leaves the property unchanged. Yes replaces any
							// existing scope with one that already has an empty end pattern group.
							if (MessageBox.Show("Would you like to create a new child lexical scope?  Child lexical scopes are only used in transitions that occur within a lexical scope, not transitions directly in a lexical state.", "Lexical State Transition", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
								break;

							childScopeTransition.ChildLexicalScope = new DynamicLexicalScope() {
								EndLexicalPatternGroup = new DynamicLexicalPatternGroup()
							};
						}
						break;
					case "EndLexicalPatternGroup":
						var lexicalScope = descriptorContext.Instance as DynamicLexicalScope;
						if (lexicalScope != null) {
							// The prompt appears only when a group already exists, so an unset
							// group is created without asking, and Yes discards the old group.
							if ((lexicalScope.EndLexicalPatternGroup != null) && (MessageBox.Show("Would you like to create a new end lexical pattern group?", "Lexical Scope", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No))
								break;

							lexicalScope.EndLexicalPatternGroup = new DynamicLexicalPatternGroup();
						}
						break;
					case "Patterns":
						// Both the state from TargetDataContext and the group from the descriptor
						// are required; if either is missing, no window opens.
						var state = TargetDataContext as DynamicLexicalState;
						if (state == null)
							break;

						var patternGroup = descriptorContext.Instance as DynamicLexicalPatternGroup;
						if (patternGroup == null)
							break;

						var patternWindow = new DynamicLexicalPatternWindow(state, patternGroup);
						patternWindow.Owner = ViewModel.Container.Resolve<Shell>();
						// The dialog result is ignored here.
						patternWindow.ShowDialog();
						break;
					case "StartLexicalPatternGroup":
						var startGroupScope = descriptorContext.Instance as DynamicLexicalScope;
						if (startGroupScope != null) {
							if ((startGroupScope.StartLexicalPatternGroup != null) && (MessageBox.Show("Would you like to create a new start lexical pattern group?", "Lexical Scope", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No))
								break;

							startGroupScope.StartLexicalPatternGroup = new DynamicLexicalPatternGroup();
						}
						break;
					case "Transition":
						var lexicalState = descriptorContext.Instance as DynamicLexicalState;
						// A transition can belong to either a state or a scope, and the state
						// check runs first. A transition created on a state is bare, while one
						// created on a scope comes with a child scope and an empty end pattern
						// group.
						if (lexicalState != null) {
							if ((lexicalState.Transition != null) && (MessageBox.Show("Would you like to create a new lexical state transition?", "Lexical State Transition", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No))
								break;

							lexicalState.Transition = new LexicalStateTransition();
						}
						else {
							var transitionScope = descriptorContext.Instance as DynamicLexicalScope;
							if (transitionScope != null) {
								if ((transitionScope.Transition != null) && (MessageBox.Show("Would you like to create a new lexical state transition?", "Lexical State Transition", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No))
									break;

								transitionScope.Transition = new LexicalStateTransition() {
									ChildLexicalScope = new DynamicLexicalScope() {
										EndLexicalPatternGroup = new DynamicLexicalPatternGroup()
									}
								};
							}
						}
						break;
				}

			}
		}

		/// <summary>
		/// Gets/sets the selected object(s).
		/// </summary>
		public Object SelectedObjects {
			get { return GetValue(SelectedObjectsProperty); }
			set { SetValue(SelectedObjectsProperty, value); }
		}

		/// <summary>
		/// Gets or sets the target data context (used to make sure dynamic value templates can be selected that rely on other objects in the tree).
		/// </summary>
		public Object TargetDataContext { get; set; }
		
		/// <summary>
		/// Gets a reference to the view model.
		/// </summary>
		public PropertiesViewModel ViewModel {
			get { return this.DataContext as PropertiesViewModel; }
		}

		/// <summary>
		/// Builds the resource key from the edited object's type name, the property name and
		/// "TemplateKey". For example, the Transition property of a DynamicLexicalScope looks for
		/// "DynamicLexicalScopeTransitionTemplateKey". When no resource matches, the base selection
		/// is used.
		/// </summary>
		private class CustomValueTemplateSelector : ValueTemplateSelector {
			private FrameworkElement parent;

			public CustomValueTemplateSelector(PropertyGrid propertyGrid) : base(propertyGrid) {
				parent = propertyGrid;
			}

			public override DataTemplate SelectTemplate(Object item, DependencyObject container) {
				if (parent != null) {
					// Walks up from the container to find the data accessor for the row being
					// templated.
					var dataAccessor = VisualTreeHelperExtended.GetCurrentOrAncestor(container, typeof(IPropertyDataAccessor)) as IPropertyDataAccessor;
					if ((dataAccessor != null) && (dataAccessor.Target != null) && (!String.IsNullOrEmpty(dataAccessor.ValueName))) {
						var targetType = dataAccessor.Target.GetType();
						// For a multi-selection array, the first non-null element supplies the
						// type name. An array holding only nulls keeps the array type's own name.
						if (targetType.IsArray) {
							foreach (var subItem in (dataAccessor.Target as Array)) {
								if (subItem != null) {
									targetType = subItem.GetType();
									break;
								}
							}
						}

						var key = String.Format("{0}{1}TemplateKey", targetType.Name, dataAccessor.ValueName);
						// TryFindResource searches upward from the grid through resource scopes
						// and returns null rather than throwing when the key is absent.
						var template = parent.TryFindResource(key) as DataTemplate;
						if (template != null)
							return template;
					}
				}

				return base.SelectTemplate(item, container);
			}
		}

	}

}
