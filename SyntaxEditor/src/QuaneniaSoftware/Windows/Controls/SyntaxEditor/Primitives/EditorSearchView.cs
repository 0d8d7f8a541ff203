using QuaneniaSoftware.Text.RegularExpressions;
using QuaneniaSoftware.Text.Searching;
using QuaneniaSoftware.Text.Searching.Implementation;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {

	/// <summary>
	/// Provides a control that performs and manages searching operations within a <see cref="SyntaxEditor"/> instance.
	/// </summary>
	[TemplatePart(Name = "PART_FindWhatTextBox", Type = typeof(TextBox))]
	public class EditorSearchView : Control {

		private const string PART_FindWhatTextBox = "PART_FindWhatTextBox";

		// Routed event
		/// <summary>
		/// Occurs when the <see cref="Mode"/> property is changed.
		/// </summary>
		[Description("Occurs when the Mode property is changed.")]
		public event RoutedEventHandler ModeChanged {
			add { this.AddHandler(ModeChangedEvent, value); }
			remove { this.RemoveHandler(ModeChangedEvent, value); }
		}

		// Private internal state
		private ReadOnlyCollection<ISearchPatternProvider> searchPatternProviders;

		// Commands
		private static RoutedCommand findNextCommand;
		private static RoutedCommand replaceAllCommand;
		private static RoutedCommand replaceNextCommand;
		private static RoutedCommand setModeCommand;
		private static RoutedCommand toggleOptionsPanelExpansionCommand;

		// Dependency Properties
		/// <summary>
		/// Identifies the <see cref="IsModeToolBarVisible"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsModeToolBarVisibleProperty = DependencyProperty.Register("IsModeToolBarVisible", typeof(bool), typeof(EditorSearchView), new FrameworkPropertyMetadata(true));

		/// <summary>
		/// Identifies the <see cref="IsOptionsPanelExpanded"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsOptionsPanelExpandedProperty = DependencyProperty.Register("IsOptionsPanelExpanded", typeof(bool), typeof(EditorSearchView), new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Identifies the <see cref="Mode"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ModeProperty = DependencyProperty.Register("Mode", typeof(EditorSearchMode), typeof(EditorSearchView), new FrameworkPropertyMetadata(EditorSearchMode.Find, new PropertyChangedCallback(Mode_PropertyChanged)));

		/// <summary>
		/// Identifies the <see cref="SearchOptions"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SearchOptionsProperty = DependencyProperty.Register("SearchOptions", typeof(IEditorSearchOptions), typeof(EditorSearchView), new FrameworkPropertyMetadata(new EditorSearchOptions()));

		/// <summary>
		/// Identifies the <see cref="SearchPatternProviderFactory"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SearchPatternProviderFactoryProperty = DependencyProperty.Register("SearchPatternProviderFactory", typeof(ISearchPatternProviderFactory), typeof(EditorSearchView), new FrameworkPropertyMetadata(new DefaultSearchPatternProviderFactory(), new PropertyChangedCallback(SearchPatternProviderFactory_PropertyChanged)));

		/// <summary>
		/// Identifies the <see cref="SyntaxEditor"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SyntaxEditorProperty = DependencyProperty.Register("SyntaxEditor", typeof(SyntaxEditor), typeof(EditorSearchView), new FrameworkPropertyMetadata(null));

		// Routed Events
		/// <summary>
		/// Identifies the <see cref="ModeChangedEvent"/> routed event.
		/// </summary>
		public static readonly RoutedEvent ModeChangedEvent = EventManager.RegisterRoutedEvent("ModeChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(EditorSearchView));

		/// <summary>
		/// Initializes static members of the <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static EditorSearchView() {
			IsTabStopProperty.OverrideMetadata(typeof(EditorSearchView), new FrameworkPropertyMetadata(false));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorSearchView), new FrameworkPropertyMetadata(typeof(EditorSearchView)));
			FocusableProperty.OverrideMetadata(typeof(EditorSearchView), new FrameworkPropertyMetadata(false));

			// Register class command handlers
			CommandManager.RegisterClassCommandBinding(typeof(EditorSearchView), new CommandBinding(FindNextCommand, OnFindNextCommandExecuted, OnFindNextCommandCanExecute));
			CommandManager.RegisterClassCommandBinding(typeof(EditorSearchView), new CommandBinding(ReplaceAllCommand, OnReplaceAllCommandExecuted, OnReplaceAllCommandCanExecute));
			CommandManager.RegisterClassCommandBinding(typeof(EditorSearchView), new CommandBinding(ReplaceNextCommand, OnReplaceNextCommandExecuted, OnReplaceNextCommandCanExecute));
			CommandManager.RegisterClassCommandBinding(typeof(EditorSearchView), new CommandBinding(SetModeCommand, OnSetModeCommandExecuted));
			CommandManager.RegisterClassCommandBinding(typeof(EditorSearchView), new CommandBinding(ToggleOptionsPanelExpansionCommand, OnToggleOptionsPanelExpansionCommandExecuted));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorSearchView"/> class.
		/// </summary>
		public EditorSearchView() {
			this.InitializeSearchPatternProviders();
		}

		/// <summary>
		/// Determines whether the <see cref="FindNextCommand"/> can execute.
		/// </summary>
		private static void OnFindNextCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			// Prepare locals
			EditorSearchView view = sender as EditorSearchView;
			IEditorSearchOptions searchOptions = view.SearchOptions;

			// Calculate result
			e.CanExecute = ((view.SyntaxEditor != null) && (searchOptions != null) && (!String.IsNullOrEmpty(searchOptions.FindText)));
			e.Handled = true;
		}

		/// <summary>
		/// Executes the <see cref="FindNextCommand"/>.
		/// </summary>
		private static void OnFindNextCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
			// Get locals
			EditorSearchView view = sender as EditorSearchView;
			SyntaxEditor editor = view.SyntaxEditor;

			// Validate state
			if (editor == null) return;
			if (editor.ActiveView == null) return;

			// Find next occurance
			try {
				editor.ActiveView.Searcher.FindNext(view.SearchOptions);
			} catch (InvalidRegexPatternException ex) {
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Called when <see cref="Mode"/> property is changed.
		/// </summary>
		private static void Mode_PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
			EditorSearchView view = sender as EditorSearchView;
			view.OnModeChanged((EditorSearchMode)e.OldValue, (EditorSearchMode)e.NewValue);
		}

		/// <summary>
		/// Determines whether the <see cref="ReplaceAllCommand"/> can execute.
		/// </summary>
		private static void OnReplaceAllCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			// Prepare locals
			EditorSearchView view = sender as EditorSearchView;
			IEditorSearchOptions searchOptions = view.SearchOptions;

			// Calculate result
			e.CanExecute = ((view.SyntaxEditor != null) && (searchOptions != null) && (!String.IsNullOrEmpty(searchOptions.FindText)));
			e.Handled = true;
		}

		/// <summary>
		/// Executes the <see cref="ReplaceAllCommand"/>.
		/// </summary>
		private static void OnReplaceAllCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
			// Get locals
			EditorSearchView view = sender as EditorSearchView;
			SyntaxEditor editor = view.SyntaxEditor;

			// Validate state
			if (editor == null) return;
			if (editor.ActiveView == null) return;

			// Replace all occurances
			try {
				editor.ActiveView.Searcher.ReplaceAll(view.SearchOptions);
			} catch (InvalidRegexPatternException ex) {
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Determines whether the <see cref="ReplaceNextCommand"/> can execute.
		/// </summary>
		private static void OnReplaceNextCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			// Prepare locals
			EditorSearchView view = sender as EditorSearchView;
			IEditorSearchOptions searchOptions = view.SearchOptions;

			// Calculate result
			e.CanExecute = ((view.SyntaxEditor != null) && (searchOptions != null) && (!String.IsNullOrEmpty(searchOptions.FindText)));
			e.Handled = true;
		}

		/// <summary>
		/// Executes the <see cref="ReplaceNextCommand"/>.
		/// </summary>
		private static void OnReplaceNextCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
			// Get locals
			EditorSearchView view = sender as EditorSearchView;
			SyntaxEditor editor = view.SyntaxEditor;

			// Validate state
			if (editor == null) return;
			if (editor.ActiveView == null) return;

			// Replace the next occurance
			try {
				editor.ActiveView.Searcher.ReplaceNext(view.SearchOptions);
			} catch (InvalidRegexPatternException ex) {
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Called when <see cref="SearchPatternProviderFactory"/> property is changed.
		/// </summary>
		private static void SearchPatternProviderFactory_PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
			EditorSearchView view = sender as EditorSearchView;
			view.InitializeSearchPatternProviders();
		}

		/// <summary>
		/// Executes the <see cref="SetModeCommand"/>.
		/// </summary>
		private static void OnSetModeCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
			// Prepare locals
			EditorSearchView view = sender as EditorSearchView;
			if (!(e.Parameter is EditorSearchMode))
				return;

			EditorSearchMode mode = (EditorSearchMode)e.Parameter;

			// Update the view
			view.Mode = mode;
		}

		/// <summary>
		/// Executes the <see cref="ToggleOptionsPanelExpansionCommand"/>.
		/// </summary>
		private static void OnToggleOptionsPanelExpansionCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
			// Prepare locals
			EditorSearchView view = sender as EditorSearchView;

			// Toggle expansion state
			view.IsOptionsPanelExpanded = !view.IsOptionsPanelExpanded;
		}

		/// <summary>
		/// Initializes the search pattern providers.
		/// </summary>
		private void InitializeSearchPatternProviders() {
			// Prepare locals
			List<ISearchPatternProvider> providers = new List<ISearchPatternProvider>();

			// Get access to the pattern provider factory
			if (this.SearchPatternProviderFactory != null) {
				// Ask the factory to create the providers
				ISearchPatternProviderCollection providerCollection = this.SearchPatternProviderFactory.CreateProviders();
				if (providerCollection != null) {
					foreach (ISearchPatternProvider provider in providerCollection)
						providers.Add(provider);
				}
			}

			// Always make sure that we have at least one provider so that we can search for regular characters
			if (providers.Count == 0)
				providers.Add(QuaneniaSoftware.Text.Searching.SearchPatternProviders.Normal);

			// Set final provider collection
			this.searchPatternProviders = providers.AsReadOnly();
		}

		/// <summary>
		/// Gets the command that finds the next occurrence of the search text.
		/// </summary>
		/// <value>A command that represents the find next operation.</value>
		public static RoutedCommand FindNextCommand {
			get {
				if (findNextCommand == null) findNextCommand = new RoutedCommand("FindNext", typeof(EditorSearchView));
				return findNextCommand;
			}
		}

		/// <summary>
		/// Focuses the find what textbox.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if the keyboard focus moved to this element; otherwise, <see langword="false"/>.
		/// </returns>
		public Boolean FocusFindWhatTextBox() {
			TextBox textBox = this.GetTemplateChild(PART_FindWhatTextBox) as TextBox;
			if (textBox != null) {
				textBox.SelectAll();
				return textBox.Focus();
			}
			return false;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the mode tool bar is visible
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the mode tool bar is visible; otherwise, <see langword="false"/>.
		/// The default value is <see langword="true"/>.
		/// </value>
		public Boolean IsModeToolBarVisible {
			get { return (Boolean)this.GetValue(IsModeToolBarVisibleProperty); }
			set { this.SetValue(IsModeToolBarVisibleProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the options panel is expanded.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the options panel is expanded; otherwise, <see langword="false"/>.
		/// The default value is <see langword="false"/>.
		/// </value>
		public Boolean IsOptionsPanelExpanded {
			get { return (Boolean)this.GetValue(IsOptionsPanelExpandedProperty); }
			set { this.SetValue(IsOptionsPanelExpandedProperty, value); }
		}

		/// <summary>
		/// Gets or sets the mode of the view.
		/// </summary>
		/// <value>
		/// The search mode. The default value is <see cref="EditorSearchMode.Find"/>.
		/// </value>
		public EditorSearchMode Mode {
			get { return (EditorSearchMode)this.GetValue(ModeProperty); }
			set { this.SetValue(ModeProperty, value); }
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.UIElement.KeyDown"/> routed event.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.KeyEventArgs"/> that contains the event data.</param>
		protected override void OnKeyDown(KeyEventArgs e) {
			if (e == null) throw new ArgumentNullException("e");

			base.OnKeyDown(e);

			if (!e.Handled) {
				if (Keyboard.Modifiers == ModifierKeys.None) {
					if ((e.Key == Key.Return) && (FindNextCommand.CanExecute(null, this))) {
						FindNextCommand.Execute(null, this);
					}
				}
			}
		}

		/// <summary>
		/// Called when the <see cref="ModeProperty"/> value changes.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		/// <remarks>
		/// Classes that derive from <see cref="EditorSearchView"/> can override this method to perform actions when the mode changes.
		/// Overrides must call <c>base.OnModeChanged</c> in order to raise the related event.
		/// </remarks>
		protected virtual void OnModeChanged(EditorSearchMode oldValue, EditorSearchMode newValue) {
			PropertyChangedRoutedEventArgs<EditorSearchMode> eventArgs = new PropertyChangedRoutedEventArgs<EditorSearchMode>(ModeChangedEvent, oldValue, newValue);
			eventArgs.Source = this;
			this.RaiseEvent(eventArgs);
		}

		/// <summary>
		/// Gets the command that replaces all occurrences of the search text.
		/// </summary>
		/// <value>A command that represents the replace all operation.</value>
		public static RoutedCommand ReplaceAllCommand {
			get {
				if (replaceAllCommand == null) replaceAllCommand = new RoutedCommand("ReplaceAll", typeof(EditorSearchView));
				return replaceAllCommand;
			}
		}

		/// <summary>
		/// Gets the command that replaces the next occurrence of the search text.
		/// </summary>
		/// <value>A command that represents the replace next operation.</value>
		public static RoutedCommand ReplaceNextCommand {
			get {
				if (replaceNextCommand == null) replaceNextCommand = new RoutedCommand("ReplaceNext", typeof(EditorSearchView));
				return replaceNextCommand;
			}
		}

		/// <summary>
		/// Gets or sets the search options.
		/// </summary>
		/// <value>The search options.</value>
		public IEditorSearchOptions SearchOptions {
			get { return (IEditorSearchOptions)this.GetValue(SearchOptionsProperty); }
			set { this.SetValue(SearchOptionsProperty, value); }
		}

		/// <summary>
		/// Gets a read-only collection of <see cref="ISearchPatternProvider"/> objects controlled by the <see cref="SearchPatternProviderFactory"/>.
		/// </summary>
		/// <value>
		/// A read-only collection containing the <see cref="ISearchPatternProvider"/> items created by the <see cref="SearchPatternProviderFactory"/>.
		/// </value>
		public ReadOnlyCollection<ISearchPatternProvider> SearchPatternProviders {
			get { return this.searchPatternProviders; }
		}

		/// <summary>
		/// Gets or sets the object responsible for creating search pattern providers.
		/// </summary>
		/// <value>An <see cref="ISearchPatternProviderFactory"/>.</value>
		public ISearchPatternProviderFactory SearchPatternProviderFactory {
			get { return (ISearchPatternProviderFactory)this.GetValue(SearchPatternProviderFactoryProperty); }
			set { this.SetValue(SearchPatternProviderFactoryProperty, value); }
		}

		/// <summary>
		/// Gets the command that sets the <see cref="Mode"/> property to the <see cref="EditorSearchMode"/> passed as parameter.
		/// </summary>
		/// <value>A command that represents the set mode operation.</value>
		public static RoutedCommand SetModeCommand {
			get {
				if (setModeCommand == null) setModeCommand = new RoutedCommand("SetMode", typeof(EditorSearchView));
				return setModeCommand;
			}
		}

		/// <summary>
		/// Gets or sets the syntax editor with which this search view is associated.
		/// </summary>
		/// <value>The syntax editor with which this search view is associated.</value>
		public SyntaxEditor SyntaxEditor {
			get { return (SyntaxEditor)this.GetValue(SyntaxEditorProperty); }
			set { this.SetValue(SyntaxEditorProperty, value); }
		}

		/// <summary>
		/// Gets the command that toggles the expansion state of the options panel.
		/// </summary>
		/// <value>A command that represents the toggle options panel expansion operation.</value>
		public static RoutedCommand ToggleOptionsPanelExpansionCommand {
			get {
				if (toggleOptionsPanelExpansionCommand == null) toggleOptionsPanelExpansionCommand = new RoutedCommand("ToggleOptionsPanelExpansion", typeof(EditorSearchView));
				return toggleOptionsPanelExpansionCommand;
			}
		}

	}
}
