namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {
    using QuaneniaSoftware.Products.PropertyGrid;
    using QuaneniaSoftware.Windows;
    using QuaneniaSoftware.Windows.Controls;
    using QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors;
    using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;
    using QuaneniaSoftware.Windows.Media.Animation;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Threading;

    /// <summary>
    /// Represents a control that can be used to dynamically view and edit the properties of one or more objects at run time.
    /// </summary>
	[StyleTypedProperty(Property = "ValueCellContainerStyle", StyleTargetType = typeof(QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.TreeListViewCell))]
	[StyleTypedProperty(Property = "ItemContainerStyle", StyleTargetType = typeof(QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.PropertyGridDataAccessorItem))]
	[StyleTypedProperty(Property = "NameCellContainerStyle", StyleTargetType = typeof(QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.TreeListViewCell))]
	[ContentProperty("Properties")]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	public class PropertyGrid : TreeListView, ILogicalParent {
		
		private CategoryEditorCollection categoryEditors;

		private DisposableListCollectionView collectionView;

		/// <summary>
		/// Identifies the <see cref="DefaultBrowsableAttributes"/> value.
		/// </summary>
		[SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
		public static readonly IEnumerable<Attribute> DefaultBrowsableAttributes = new Attribute[] { BrowsableAttribute.Yes };

		/// <summary>
		/// Identifies the <see cref="DefaultMiscCategoryTitle"/> value.
		/// </summary>
		public static readonly string DefaultMiscCategoryTitle = SR.GetString(SRName.DefaultMiscCategoryTitle);

		/// <summary>
		/// Identifies the <see cref="DefaultSummaryTransitionDuration"/> value.
		/// </summary>
		public static readonly Duration DefaultSummaryTransitionDuration = new Duration(TimeSpan.FromMilliseconds(500));

		private bool isLoaded;

		private bool isUpdating;

		private PropertyDataAccessorCollection properties;
		
		private PropertyEditorCollection propertyEditors;

		private SortDescriptionCollection sortDescriptions;

		private bool isSelectedObjectsUpdating;

		private int pendingRefreshCount;

		private long updateItemsSourceStamp;

		private int updateCount;

		private static SortDescription defaultSortDescription1 = new SortDescription("SortImportance", ListSortDirection.Ascending);

		private static SortDescription defaultSortDescription2 = new SortDescription("DisplayName", ListSortDirection.Ascending);

		/// <summary>
		/// Identifies the <see cref="ItemContextMenuOpeningEvent"/> routed event.
		/// </summary>
		public static readonly RoutedEvent ItemContextMenuOpeningEvent = EventManager.RegisterRoutedEvent("ItemContextMenuOpening", RoutingStrategy.Bubble, typeof(EventHandler<ContextMenuItemRoutedEventArgs>), typeof(PropertyGrid));
		
		/// <summary>
		/// Identifies the <see cref="PropertyChangedEvent"/> routed event.
		/// </summary>
		public static readonly RoutedEvent PropertyChangedEvent = EventManager.RegisterRoutedEvent("PropertyChanged", RoutingStrategy.Bubble, typeof(EventHandler<PropertyDataAccessorChangedRoutedEventArgs>), typeof(PropertyGrid));
		/// <summary>
		/// Identifies the <see cref="PropertyChangingEvent"/> routed event.
		/// </summary>
		public static readonly RoutedEvent PropertyChangingEvent = EventManager.RegisterRoutedEvent("PropertyChanging", RoutingStrategy.Bubble, typeof(EventHandler<PropertyDataAccessorChangingRoutedEventArgs>), typeof(PropertyGrid));
		/// <summary>
		/// Identifies the <see cref="PropertyChildAddedEvent"/> routed event.
		/// </summary>
		public static readonly RoutedEvent PropertyChildAddedEvent = EventManager.RegisterRoutedEvent("PropertyChildAdded", RoutingStrategy.Bubble, typeof(EventHandler<PropertyDataAccessorChildAddedRoutedEventArgs>), typeof(PropertyGrid));
		/// <summary>
		/// Identifies the <see cref="PropertyChildAddingEvent"/> routed event.
		/// </summary>
		public static readonly RoutedEvent PropertyChildAddingEvent = EventManager.RegisterRoutedEvent("PropertyChildAdding", RoutingStrategy.Bubble, typeof(EventHandler<PropertyDataAccessorChildAddingRoutedEventArgs>), typeof(PropertyGrid));
		/// <summary>
		/// Identifies the <see cref="PropertyChildRemovedEvent"/> routed event.
		/// </summary>
		public static readonly RoutedEvent PropertyChildRemovedEvent = EventManager.RegisterRoutedEvent("PropertyChildRemoved", RoutingStrategy.Bubble, typeof(EventHandler<PropertyDataAccessorChildRemovedRoutedEventArgs>), typeof(PropertyGrid));
		/// <summary>
		/// Identifies the <see cref="PropertyChildRemovingEvent"/> routed event.
		/// </summary>
		public static readonly RoutedEvent PropertyChildRemovingEvent = EventManager.RegisterRoutedEvent("PropertyChildRemoving", RoutingStrategy.Bubble, typeof(EventHandler<PropertyDataAccessorChildRemovingRoutedEventArgs>), typeof(PropertyGrid));
		/// <summary>
		/// Identifies the <see cref="SelectedObjectsChangedEvent"/> routed event.
		/// </summary>
		public static readonly RoutedEvent SelectedObjectsChangedEvent = EventManager.RegisterRoutedEvent("SelectedObjectsChanged", RoutingStrategy.Bubble, typeof(EventHandler<IEnumerablePropertyChangedRoutedEventArgs>), typeof(PropertyGrid));

		/// <summary>
		/// Occurs when a PropertyGrid item should display a context menu.
		/// </summary>
		[Description("Occurs when a PropertyGrid item should display a context menu.")]
		public event EventHandler<ContextMenuItemRoutedEventArgs> ItemContextMenuOpening { add { AddHandler(ItemContextMenuOpeningEvent, value); } remove { RemoveHandler(ItemContextMenuOpeningEvent, value); } }
		
		/// <summary>
		/// Occurs when an associated IPropertyDataAccessor is changed.
		/// </summary>
		[Description("Occurs when an associated IPropertyDataAccessor is changed.")]
		public event EventHandler<PropertyDataAccessorChangedRoutedEventArgs> PropertyChanged { add { AddHandler(PropertyChangedEvent, value); } remove { RemoveHandler(PropertyChangedEvent, value); } }
		/// <summary>
		/// Occurs when an associated IPropertyDataAccessor is changing.
		/// </summary>
		[Description("Occurs when an associated IPropertyDataAccessor is changing.")]
		public event EventHandler<PropertyDataAccessorChangingRoutedEventArgs> PropertyChanging { add { AddHandler(PropertyChangingEvent, value); } remove { RemoveHandler(PropertyChangingEvent, value); } }
		/// <summary>
		/// Occurs when a child was added to an associated IPropertyDataAccessor.
		/// </summary>
		[Description("Occurs when a child was added to an associated IPropertyDataAccessor.")]
		public event EventHandler<PropertyDataAccessorChildAddedRoutedEventArgs> PropertyChildAdded { add { AddHandler(PropertyChildAddedEvent, value); } remove { RemoveHandler(PropertyChildAddedEvent, value); } }
		/// <summary>
		/// Occurs when a child is being added to an associated IPropertyDataAccessor.
		/// </summary>
		[Description("Occurs when a child is being added to an associated IPropertyDataAccessor.")]
		public event EventHandler<PropertyDataAccessorChildAddingRoutedEventArgs> PropertyChildAdding { add { AddHandler(PropertyChildAddingEvent, value); } remove { RemoveHandler(PropertyChildAddingEvent, value); } }
		/// <summary>
		/// Occurs when a child was removed from an associated IPropertyDataAccessor.
		/// </summary>
		[Description("Occurs when a child was removed from an associated IPropertyDataAccessor.")]
		public event EventHandler<PropertyDataAccessorChildRemovedRoutedEventArgs> PropertyChildRemoved { add { AddHandler(PropertyChildRemovedEvent, value); } remove { RemoveHandler(PropertyChildRemovedEvent, value); } }
		/// <summary>
		/// Occurs when a child is being removed from an associated IPropertyDataAccessor.
		/// </summary>
		[Description("Occurs when a child is being removed from an associated IPropertyDataAccessor.")]
		public event EventHandler<PropertyDataAccessorChildRemovingRoutedEventArgs> PropertyChildRemoving { add { AddHandler(PropertyChildRemovingEvent, value); } remove { RemoveHandler(PropertyChildRemovingEvent, value); } }
		/// <summary>
		/// Occurs when the SelectedObjects property is changed.
		/// </summary>
		[Description("Occurs when the SelectedObjects property is changed.")]
		public event EventHandler<IEnumerablePropertyChangedRoutedEventArgs> SelectedObjectsChanged { add { AddHandler(SelectedObjectsChangedEvent, value); } remove { RemoveHandler(SelectedObjectsChangedEvent, value); } }
		
		/// <summary>
		/// Gets the command that can add a property child.
		/// </summary>
		/// <value>The command that can add a property child.</value>
		public static RoutedCommand AddPropertyChildCommand { get { return addPropertyChildCommand; } }
		
		/// <summary>
		/// Gets the command that can remove a property child.
		/// </summary>
		/// <value>The command that can remove a property child.</value>
		public static RoutedCommand RemovePropertyChildCommand { get { return removePropertyChildCommand; } }
		
		
		/// <summary>
		/// Gets the command that can reset a property's value.
		/// </summary>
		/// <value>The command that can reset a property's value.</value>
		public static RoutedUICommand ResetPropertyValueCommand { get { return resetPropertyValueCommand; } }
		
		/// <summary>
		/// Gets the command that can reset a property's value.
		/// </summary>
		/// <value>The command that can reset a property's value.</value>
		[Obsolete("This command is obsolete, use ResetPropertyValueCommand instead.")]
		public static RoutedUICommand ResetPropertyValue { get { return resetPropertyValueCommand; } }
		
		/// <summary>
		/// Gets the command that can show a property's dialog.
		/// </summary>
		/// <value>The command that can show a property's dialog.</value>
		public static RoutedCommand ShowPropertyDialogCommand { get { return showPropertyDialogCommand; } }
		
		/// <summary>
		/// Gets the command that can toggle the summary visibility.
		/// </summary>
		/// <value>The command that can toggle the summary visibility.</value>
		public static RoutedUICommand ToggleSummaryVisibilityCommand { get { return toggleSummaryVisibilityCommand; } }
		
		/// <summary>
		/// Gets the command that can toggle the summary visibility.
		/// </summary>
		/// <value>The command that can toggle the summary visibility.</value>
		[Obsolete("This command is obsolete, use ToggleSummaryVisibilityCommand instead.")]
		public static RoutedUICommand ToggleSummaryVisibility { get { return toggleSummaryVisibilityCommand; } }

		/// <summary>
		/// Identifies the <see cref="AreAttachedPropertiesBrowsable"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AreAttachedPropertiesBrowsableProperty = DependencyProperty.RegisterAttached("AreAttachedPropertiesBrowsable", typeof(bool), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(true, OnAreAttachedPropertiesBrowsablePropertyChanged));

		/// <summary>
		/// Identifies the <see cref="AreCategoriesAutoExpanded"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AreCategoriesAutoExpandedProperty = DependencyProperty.RegisterAttached("AreCategoriesAutoExpanded", typeof(bool), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Identifies the <see cref="AreDefaultColumnsResizable"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AreDefaultColumnsResizableProperty = DependencyProperty.Register("AreDefaultColumnsResizable", typeof(bool), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(true));

		/// <summary>
		/// Identifies the <see cref="AreDefaultSortDescriptionsEnabled"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AreDefaultSortDescriptionsEnabledProperty = DependencyProperty.Register("AreDefaultSortDescriptionsEnabled", typeof(bool), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(true, OnAreDefaultSortDescriptionsEnabledPropertyChanged));

		/// <summary>
		/// Identifies the <see cref="AreEmptyAccessorsFiltered"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AreEmptyAccessorsFilteredProperty = DependencyProperty.RegisterAttached("AreEmptyAccessorsFiltered", typeof(bool), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits, OnAreEmptyAccessorsFilteredPropertyChanged));

		/// <summary>
		/// Identifies the <see cref="AreInheritedPropertiesBrowsable"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AreInheritedPropertiesBrowsableProperty = DependencyProperty.RegisterAttached("AreInheritedPropertiesBrowsable", typeof(bool), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(true, OnAreInheritedPropertiesBrowsablePropertyChanged));

		/// <summary>
		/// Identifies the <see cref="AreNestedCategoriesSupported"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AreNestedCategoriesSupportedProperty = DependencyProperty.Register("AreNestedCategoriesSupported", typeof(bool), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(false, OnAreNestedCategoriesSupportedPropertyChanged));

		/// <summary>
		/// Identifies the <see cref="BrowsableAttributes"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty BrowsableAttributesProperty = DependencyProperty.RegisterAttached("BrowsableAttributes", typeof(IEnumerable<Attribute>), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(DefaultBrowsableAttributes, OnBrowsableAttributesPropertyChanged));

		/// <summary>
		/// Identifies the <see cref="CollectionDisplayModeProperty"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CollectionDisplayModeProperty = DependencyProperty.RegisterAttached("CollectionDisplayMode", typeof(PropertyGridCollectionDisplayMode), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(PropertyGridCollectionDisplayMode.Default, FrameworkPropertyMetadataOptions.Inherits, OnCollectionDisplayModePropertyChanged));

		/// <summary>
		/// Identifies the <see cref="DataFactory"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty DataFactoryProperty = DependencyProperty.RegisterAttached("DataFactory", typeof(IDataFactory), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(null, OnDataFactoryPropertyChanged, CoerceDataFactoryProperty));

		/// <summary>
		/// Identifies the <see cref="DataFilter"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty DataFilterProperty = DependencyProperty.RegisterAttached("DataFilter", typeof(IDataFilter), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, OnDataFilterPropertyChanged));

		/// <summary>
		/// Identifies the <see cref="EmptyTemplate"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty EmptyTemplateProperty = DependencyProperty.Register("EmptyTemplate", typeof(DataTemplate), typeof(PropertyGrid),
			new FrameworkPropertyMetadata((System.Windows.PropertyChangedCallback)null));

		/// <summary>
		/// Identifies the <see cref="EmptyTemplateSelector"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty EmptyTemplateSelectorProperty = DependencyProperty.Register("EmptyTemplateSelector", typeof(DataTemplateSelector), typeof(PropertyGrid),
			new FrameworkPropertyMetadata((System.Windows.PropertyChangedCallback)null));

		/// <summary>
		/// Identifies the <see cref="IsAsynchronous"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsAsynchronousProperty = DependencyProperty.RegisterAttached("IsAsynchronous", typeof(bool), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Identifies the <see cref="IsCategorized"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsCategorizedProperty = DependencyProperty.Register("IsCategorized", typeof(bool), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsCategorizedPropertyChanged));

		/// <summary>
		/// Identifies the <see cref="IsItemDefaultContextMenuEnabled"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsItemDefaultContextMenuEnabledProperty = DependencyProperty.RegisterAttached("IsItemDefaultContextMenuEnabled", typeof(bool), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Identifies the <see cref="IsItemsSourceAutoUpdated"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsItemsSourceAutoUpdatedProperty = DependencyProperty.Register("IsItemsSourceAutoUpdated", typeof(bool), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(true));

		/// <summary>
		/// Identifies the <see cref="IsReadOnly"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.RegisterAttached("IsReadOnly", typeof(bool), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// Identifies the <see cref="IsSummaryResizableProperty"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsSummaryResizableProperty = DependencyProperty.Register("IsSummaryResizable", typeof(bool), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(true));

		/// <summary>
		/// Identifies the <see cref="IsSummaryVisibleProperty"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsSummaryVisibleProperty = DependencyProperty.Register("IsSummaryVisible", typeof(bool), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(true));

		/// <summary>
		/// Identifies the <see cref="MiscCategoryTitleProperty"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MiscCategoryTitleProperty = DependencyProperty.Register("MiscCategoryTitle", typeof(string), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(DefaultMiscCategoryTitle, OnMiscCategoryTitlePropertyChanged));

		/// <summary>
		/// Identifies the <see cref="ModifiedPropertyDisplayModeProperty"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ModifiedPropertyDisplayModeProperty = DependencyProperty.Register("ModifiedPropertyDisplayMode", typeof(ModifiedPropertyDisplayMode), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(ModifiedPropertyDisplayMode.BoldValue));

		/// <summary>
		/// Identifies the <see cref="NameCellContainerStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty NameCellContainerStyleProperty = DependencyProperty.Register("NameCellContainerStyle", typeof(Style), typeof(PropertyGrid),
			new FrameworkPropertyMetadata((System.Windows.PropertyChangedCallback)null));

		/// <summary>
		/// Identifies the <see cref="NameTemplateSelector"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty NameTemplateSelectorProperty = DependencyProperty.Register("NameTemplateSelector", typeof(DataTemplateSelector), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(null, null, CoerceNameTemplateSelectorProperty));

		/// <summary>
		/// Identifies the <see cref="PropertyExpandability"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty PropertyExpandabilityProperty = DependencyProperty.RegisterAttached("PropertyExpandability", typeof(PropertyGridPropertyExpandability), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(PropertyGridPropertyExpandability.Default, OnPropertyExpandabilityPropertyChanged));

		/// <summary>
		/// Identifies the <see cref="SelectedObject"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SelectedObjectProperty = DependencyProperty.Register("SelectedObject", typeof(object), typeof(PropertyGrid),
			new FrameworkPropertyMetadata((object)null, OnSelectedObjectPropertyChanged));

		/// <summary>
		/// Identifies the <see cref="SelectedObjectsProperty"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SelectedObjectsProperty = DependencyProperty.Register("SelectedObjects", typeof(IEnumerable), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(null, OnSelectedObjectsPropertyChanged));

		/// <summary>
		/// Identifies the <see cref="SortComparerProperty"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SortComparerProperty = DependencyProperty.RegisterAttached("SortComparer", typeof(IComparer), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, OnSortComparerPropertyChanged));

		/// <summary>
		/// Identifies the <see cref="SummaryCanAutoSizeProperty"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SummaryCanAutoSizeProperty = DependencyProperty.Register("SummaryCanAutoSize", typeof(bool), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Identifies the <see cref="SummaryHeightProperty"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SummaryHeightProperty = DependencyProperty.Register("SummaryHeight", typeof(double), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(75d));

		/// <summary>
		/// Identifies the <see cref="SummaryTemplateProperty"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SummaryTemplateProperty = DependencyProperty.Register("SummaryTemplate", typeof(DataTemplate), typeof(PropertyGrid),
			new FrameworkPropertyMetadata((System.Windows.PropertyChangedCallback)null));

		/// <summary>
		/// Identifies the <see cref="SummaryTemplateSelectorProperty"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SummaryTemplateSelectorProperty = DependencyProperty.Register("SummaryTemplateSelector", typeof(DataTemplateSelector), typeof(PropertyGrid),
			new FrameworkPropertyMetadata((System.Windows.PropertyChangedCallback)null));

		/// <summary>
		/// Identifies the <see cref="SummaryTransitionDurationProperty"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SummaryTransitionDurationProperty = DependencyProperty.Register("SummaryTransitionDuration", typeof(Duration), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(DefaultSummaryTransitionDuration));

		/// <summary>
		/// Identifies the <see cref="SummaryTransitionSelector"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SummaryTransitionSelectorProperty = DependencyProperty.Register("SummaryTransitionSelector", typeof(TransitionSelector), typeof(PropertyGrid),
			new FrameworkPropertyMetadata((System.Windows.PropertyChangedCallback)null));

		/// <summary>
		/// Identifies the <see cref="ValueCellContainerStyle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ValueCellContainerStyleProperty = DependencyProperty.Register("ValueCellContainerStyle", typeof(Style), typeof(PropertyGrid),
			new FrameworkPropertyMetadata((System.Windows.PropertyChangedCallback)null));

		/// <summary>
		/// Identifies the <see cref="ValueTemplateSelector"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ValueTemplateSelectorProperty = DependencyProperty.Register("ValueTemplateSelector", typeof(DataTemplateSelector), typeof(PropertyGrid),
			new FrameworkPropertyMetadata(null, null, CoerceValueTemplateSelectorProperty));

		private static RoutedCommand addPropertyChildCommand = new RoutedCommand("AddPropertyChild", typeof(PropertyGrid));
		private static RoutedCommand removePropertyChildCommand = new RoutedCommand("RemovePropertyChild", typeof(PropertyGrid));
		private static RoutedUICommand resetPropertyValueCommand = new RoutedUICommand(SR.GetString(SRName.UIPropertyGridContextMenuResetPropertyValueText), "ResetPropertyValue", typeof(PropertyGrid));
		private static RoutedCommand showPropertyDialogCommand = new RoutedCommand("ShowPropertyDialog", typeof(PropertyGrid));
		private static RoutedUICommand toggleSummaryVisibilityCommand = new RoutedUICommand(SR.GetString(SRName.UIPropertyGridContextMenuToggleSummaryVisibilityText), "ToggleSummaryVisibility", typeof(PropertyGrid));

		private static TypeConverter collectionConverter = new ExpandableCollectionConverter();

		/// <summary>
		/// Gets or sets the TypeConverter that is used to convert a collection of objects into IDataAccessor objects.
		/// </summary>
		public static TypeConverter CollectionConverter { get { return collectionConverter; } set { collectionConverter = value; } }

		private static Dictionary<Type, Action<UIElement, TextCompositionEventArgs>> textInputFocusDelegates = new Dictionary<Type, Action<UIElement, TextCompositionEventArgs>>();

		/// <summary>
		/// Gets a collection of delegates that manage TextComposition events so UI elements can receive keyboard focus (useful for boolean editors and such within a PropertyGrid).
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
		public static Dictionary<Type, Action<UIElement, TextCompositionEventArgs>> TextInputFocusDelegates { get { return textInputFocusDelegates; } private set { textInputFocusDelegates = value; } }

		private static Action<UIElement, TextCompositionEventArgs> textBoxTextInputFocusDelegate = delegate(UIElement sender, TextCompositionEventArgs e) {
			TextBox typedSender = sender as TextBox;
			if (typedSender != null) {
				if ((!typedSender.IsEnabled) || (typedSender.IsReadOnly))
					return;
				typedSender.Focus();
				typedSender.SelectAll();
			}
		};

		private static Action<UIElement, TextCompositionEventArgs> toggleButtonTextInputFocusDelegate = delegate(UIElement sender, TextCompositionEventArgs e) {
			ToggleButton typedSender = sender as ToggleButton;
			if (typedSender != null) {
				if (!typedSender.IsEnabled)
					return;

				typedSender.Focus();

				if (e != null) {
					if (" " == e.Text) {
						e.Handled = true;

						bool? isChecked = typedSender.IsChecked;
						if ((isChecked.GetValueOrDefault()) && (isChecked.HasValue))
							typedSender.IsChecked = !typedSender.IsThreeState ? new bool?(false) : new bool?();
						else
							typedSender.IsChecked = new bool?(typedSender.IsChecked.HasValue);
					}
				}
			}
		};

		private static Action<UIElement, TextCompositionEventArgs> uiElementTextInputFocusDelegate = delegate(UIElement sender, TextCompositionEventArgs e) {
			if (sender == null)
				return;

			if (sender.IsEnabled)
				sender.Focus();
		};

		/// <summary>
		/// Initializes the <see cref="PropertyGrid"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		static PropertyGrid() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PropertyGrid), new FrameworkPropertyMetadata(typeof(PropertyGrid)));

			CommandManager.RegisterClassCommandBinding(typeof(PropertyGrid), new CommandBinding(AddPropertyChildCommand, OnAddPropertyChildCommand, CanExecuteAddPropertyChildCommand));
			CommandManager.RegisterClassCommandBinding(typeof(PropertyGrid), new CommandBinding(RemovePropertyChildCommand, OnRemovePropertyChildCommand, CanExecuteRemovePropertyChildCommand));
			CommandManager.RegisterClassCommandBinding(typeof(PropertyGrid), new CommandBinding(ResetPropertyValueCommand, OnResetPropertyValueCommand, CanExecuteResetPropertyValueCommand));
			CommandManager.RegisterClassCommandBinding(typeof(PropertyGrid), new CommandBinding(ToggleSummaryVisibilityCommand, OnToggleSummaryVisibilityCommand));

			EventManager.RegisterClassHandler(typeof(PropertyGrid), ItemContextMenuOpeningEvent, new EventHandler<ContextMenuItemRoutedEventArgs>(OnItemContextMenuOpeningEvent));
			EventManager.RegisterClassHandler(typeof(PropertyGrid), PropertyChangedEvent, new EventHandler<PropertyDataAccessorChangedRoutedEventArgs>(OnPropertyChangedEvent));
			EventManager.RegisterClassHandler(typeof(PropertyGrid), PropertyChangingEvent, new EventHandler<PropertyDataAccessorChangingRoutedEventArgs>(OnPropertyChangingEvent));
			EventManager.RegisterClassHandler(typeof(PropertyGrid), PropertyChildAddedEvent, new EventHandler<PropertyDataAccessorChildAddedRoutedEventArgs>(OnPropertyChildAddedEvent));
			EventManager.RegisterClassHandler(typeof(PropertyGrid), PropertyChildAddingEvent, new EventHandler<PropertyDataAccessorChildAddingRoutedEventArgs>(OnPropertyChildAddingEvent));
			EventManager.RegisterClassHandler(typeof(PropertyGrid), PropertyChildRemovedEvent, new EventHandler<PropertyDataAccessorChildRemovedRoutedEventArgs>(OnPropertyChildRemovedEvent));
			EventManager.RegisterClassHandler(typeof(PropertyGrid), PropertyChildRemovingEvent, new EventHandler<PropertyDataAccessorChildRemovingRoutedEventArgs>(OnPropertyChildRemovingEvent));

			TextInputFocusDelegates = new Dictionary<Type, Action<UIElement, TextCompositionEventArgs>>();
			TextInputFocusDelegates.Add(typeof(TextBox), textBoxTextInputFocusDelegate);
			TextInputFocusDelegates.Add(typeof(ToggleButton), toggleButtonTextInputFocusDelegate);
			TextInputFocusDelegates.Add(typeof(UIElement), uiElementTextInputFocusDelegate);
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyGrid"/> class.
		/// </summary>
		public PropertyGrid() {
				categoryEditors = new CategoryEditorCollection();
				categoryEditors.CollectionChanged += OnCategoryEditorsCollectionChanged;

				propertyEditors = new PropertyEditorCollection();
				propertyEditors.CollectionChanged += OnPropertyEditorsCollectionChanged;

				properties = new PropertyDataAccessorCollection(this);
				properties.CollectionChanged += OnPropertiesCollectionChanged;

				InitializeColumns();
				InitializeSortDescriptions();
				isUpdating = true;

				Loaded += OnLoaded;

				CoerceValue(DataFactoryProperty);
				CoerceValue(NameTemplateSelectorProperty);
				CoerceValue(ValueTemplateSelectorProperty);
		}
		void ILogicalParent.AddLogicalChild(object child) { AddLogicalChild(child); }
		void ILogicalParent.RemoveLogicalChild(object child) { RemoveLogicalChild(child); }

		/// <summary>
		/// Updates the generated PropertyGridDataAccessorItem objects if the IsItemsSourceAutoUpdated property is <c>true</c>.
		/// </summary>
		private void AutoUpdateItemsSource() {
			// Check if ItemsSource updates should be performed automatically
			if (IsItemsSourceAutoUpdated)
				UpdateItemsSource();
		}

		private static void CanExecuteAddPropertyChildCommand(object source, CanExecuteRoutedEventArgs e) {
			PropertyGrid typedSource = source as PropertyGrid;
			if (typedSource != null)
				typedSource.CanExecuteAddPropertyChild(e);
		}

		private static void CanExecuteRemovePropertyChildCommand(object source, CanExecuteRoutedEventArgs e) {
			PropertyGrid typedSource = source as PropertyGrid;
			if (typedSource != null)
				typedSource.CanExecuteRemovePropertyChild(e);
		}

		private static void CanExecuteResetPropertyValueCommand(object source, CanExecuteRoutedEventArgs e) {
			PropertyGrid typedSource = source as PropertyGrid;
			if (typedSource != null)
				typedSource.CanExecuteResetPropertyValue(e);
		}

		private static object CoerceDataFactoryProperty(DependencyObject o, object basevalue) {
			if ((basevalue == null) && (o is PropertyGrid))
				return new TypeDescriptorFactory();

			return basevalue;
		}

		private static object CoerceNameTemplateSelectorProperty(DependencyObject o, object basevalue) {
			return (basevalue ?? new NameTemplateSelector(o as PropertyGrid));
		}

		private static object CoerceValueTemplateSelectorProperty(DependencyObject o, object basevalue) {
			return (basevalue ?? new ValueTemplateSelector(o as PropertyGrid));
		}

		/// <summary>
		/// Converts an IEnumerable into an array of objects.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		internal static object[] ConvertToArray(IEnumerable value) {
			if (value != null) {
				List<object> list = new List<object>();

				foreach (object item in value)
						list.Add(item);

				return list.ToArray();
			}
			return null;
		}

		internal static A[] ConvertToArray<A>(IEnumerable<A> value) {
			if (value != null) {
				List<A> list = new List<A>();

				foreach (A item in value)
						list.Add(item);

				return list.ToArray();
			}
			return null;
		}

		private DataFactoryOptions CreateDataFactoryOptions() {
			return new DataFactoryOptions() {
				AreAttachedPropertiesBrowsable = this.AreAttachedPropertiesBrowsable,
				AreInheritedPropertiesBrowsable = this.AreInheritedPropertiesBrowsable,
				AreNestedCategoriesSupported = this.AreNestedCategoriesSupported,
				BrowsableAttributes = ConvertToArray(this.BrowsableAttributes),
				CategoryEditors = this.CategoryEditors.ToArray(),
				CollectionDisplayMode = this.CollectionDisplayMode,
				IsCategorized = this.IsCategorized,
				MiscCategoryTitle = this.MiscCategoryTitle,
				ParentAccessor = null,
				Properties = this.Properties.ToArray(),
				PropertyExpandability = this.PropertyExpandability,
			};
		}

		private static void OnAddPropertyChildCommand(object source, ExecutedRoutedEventArgs e) {
			PropertyGrid typedSource = source as PropertyGrid;
			if (typedSource != null)
				typedSource.OnAddPropertyChild(e);
		}

		private static void OnAreAttachedPropertiesBrowsablePropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) {
			PropertyGrid typedObject = o as PropertyGrid;
			if (typedObject != null) {
				typedObject.isUpdating = true;
				typedObject.AutoUpdateItemsSource();
			}
		}

		private static void OnAreDefaultSortDescriptionsEnabledPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) {
			PropertyGrid typedObject = o as PropertyGrid;
			if (typedObject != null) {
				typedObject.BeginUpdate();
				try {
					typedObject.SortDescriptions.Remove(defaultSortDescription1);
					typedObject.SortDescriptions.Remove(defaultSortDescription2);
					if ((bool)e.NewValue) {
						typedObject.SortDescriptions.Insert(0, defaultSortDescription2);
						typedObject.SortDescriptions.Insert(0, defaultSortDescription1);
					}
				} finally {
					typedObject.EndUpdate();
				}
			}
		}
		private static void OnAreEmptyAccessorsFilteredPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) {
			PropertyGrid typedObject = o as PropertyGrid;
			if (typedObject != null)
				typedObject.QueueRefresh();
		}

		private static void OnAreInheritedPropertiesBrowsablePropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) {
			PropertyGrid typedObject = o as PropertyGrid;
			if (typedObject != null) {
				typedObject.isUpdating = true;
				typedObject.AutoUpdateItemsSource();
			}
		}

		private static void OnAreNestedCategoriesSupportedPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) {
			PropertyGrid typedObject = o as PropertyGrid;
			if (typedObject != null) {
				typedObject.isUpdating = true;
				typedObject.AutoUpdateItemsSource();
			}
		}

		private void OnCategoryEditorsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			isUpdating = true;
			AutoUpdateItemsSource();
		}

		private static void OnBrowsableAttributesPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) {
			PropertyGrid typedObject = o as PropertyGrid;
			if (typedObject != null) {
				typedObject.isUpdating = true;
				typedObject.AutoUpdateItemsSource();
			}
		}

		private static void OnCollectionDisplayModePropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) {
			PropertyGrid typedObject = o as PropertyGrid;
			if (typedObject != null) {
				typedObject.isUpdating = true;
				typedObject.AutoUpdateItemsSource();
			}
		}

		private static void OnDataFactoryPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) {
			PropertyGrid typedObject = o as PropertyGrid;
			if (typedObject != null) {
				typedObject.isUpdating = true;
				typedObject.AutoUpdateItemsSource();
			}
		}

		private bool DataFilterCallback(object item) {
			IDataAccessor accessor = item as IDataAccessor;
			if (accessor == null)
				return true;

			IDataFilter filter = DataFilter;
			if (AreEmptyAccessorsFiltered)
				filter = new EmptyAccessorFilterGroup(false) { DataFilter = filter };
			else if (DataFilter == null)
				return true;

			return !filter.Filter(accessor);
		}

		private void OnDataFilterChanged(object sender, RoutedEventArgs e) {
			QueueRefresh();
		}

		private static void OnDataFilterPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) {
			PropertyGrid typedObject = o as PropertyGrid;
			if (typedObject != null) {
				IDataFilter filter = e.OldValue as IDataFilter;
				if (filter != null) {
					filter.FilterChanged -= new EventHandler<RoutedEventArgs>(typedObject.OnDataFilterChanged);
					typedObject.RemoveLogicalChild(filter);
				}

				filter = e.NewValue as IDataFilter;
				if (filter != null) {
					typedObject.AddLogicalChild(filter);
					filter.FilterChanged += new EventHandler<RoutedEventArgs>(typedObject.OnDataFilterChanged);
				}

				typedObject.QueueRefresh();
			}
		}

		private static void OnIsCategorizedPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) {
			PropertyGrid typedObject = (PropertyGrid)o;
			typedObject.isUpdating = true;
			typedObject.AutoUpdateItemsSource();
		}

		private static void OnItemContextMenuOpeningEvent(object sender, ContextMenuItemRoutedEventArgs e) {
			PropertyGrid typedSender = (PropertyGrid)sender;
			typedSender.OnItemContextMenuOpening(e);
		}

		internal void OnItemContextMenuOpening(PropertyGridDataAccessorItem item, ContextMenuEventArgs e) {
			if (item == null)
				throw new ArgumentNullException("item");

			// Raise the ItemContextMenuOpening event
			ContextMenuItemRoutedEventArgs itemArgs = new ContextMenuItemRoutedEventArgs(item.ContextMenu, ItemContextMenuOpeningEvent, item);
			this.RaiseEvent(itemArgs);
			e.Handled = itemArgs.Handled;

			if (item.ContextMenu == itemArgs.Item)
				return;
			item.ContextMenu = itemArgs.Item;
		}

		private void OnLoaded(object sender, RoutedEventArgs e) {
			if (!isLoaded) {
				isLoaded = true;
				AutoUpdateItemsSource();
			}
		}

		private static void OnMiscCategoryTitlePropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) {
			PropertyGrid typedObject = (PropertyGrid)o;
			typedObject.isUpdating = true;
			typedObject.AutoUpdateItemsSource();
		}

		private static void OnPropertyChangedEvent(object sender, PropertyDataAccessorChangedRoutedEventArgs e) {
			PropertyGrid typedSender = (PropertyGrid)sender;
			typedSender.OnPropertyChanged(e);
		}

		private static void OnPropertyChangingEvent(object sender, PropertyDataAccessorChangingRoutedEventArgs e) {
			PropertyGrid typedSender = (PropertyGrid)sender;
			typedSender.OnPropertyChanging(e);
		}

		private static void OnPropertyChildAddedEvent(object sender, PropertyDataAccessorChildAddedRoutedEventArgs e) {
			PropertyGrid typedSender = (PropertyGrid)sender;
			typedSender.OnPropertyChildAdded(e);
		}

		private static void OnPropertyChildAddingEvent(object sender, PropertyDataAccessorChildAddingRoutedEventArgs e) {
			PropertyGrid typedSender = (PropertyGrid)sender;
			typedSender.OnPropertyChildAdding(e);
		}

		private static void OnPropertyChildRemovedEvent(object sender, PropertyDataAccessorChildRemovedRoutedEventArgs e) {
			PropertyGrid typedSender = (PropertyGrid)sender;
			typedSender.OnPropertyChildRemoved(e);
		}

		private static void OnPropertyChildRemovingEvent(object sender, PropertyDataAccessorChildRemovingRoutedEventArgs e) {
			PropertyGrid typedSender = (PropertyGrid)sender;
			typedSender.OnPropertyChildRemoving(e);
		}

		private void OnPropertyEditorsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			isUpdating = true;
			AutoUpdateItemsSource();
		}

		private static void OnPropertyExpandabilityPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) {
			PropertyGrid typedObject = o as PropertyGrid;
			if (typedObject != null) {
				typedObject.isUpdating = true;
				typedObject.AutoUpdateItemsSource();
			}
		}

		private void OnPropertiesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			isUpdating = true;
			AutoUpdateItemsSource();
		}

		private static void OnRemovePropertyChildCommand(object source, ExecutedRoutedEventArgs e) {
			PropertyGrid typedSource = source as PropertyGrid;
			if (typedSource != null)
				typedSource.OnRemovePropertyChild(e);
		}

		private static void OnResetPropertyValueCommand(object source, ExecutedRoutedEventArgs e) {
			PropertyGrid typedSource = source as PropertyGrid;
			if (typedSource != null)
				typedSource.OnResetPropertyValue(e);
		}

		private static void OnSelectedObjectPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) {
			PropertyGrid typedO = (PropertyGrid)o;
			if (typedO.isSelectedObjectsUpdating)
				return;

			try {
				typedO.isSelectedObjectsUpdating = true;

				if (e.NewValue == null) {
					if (typedO.SelectedObjects != null)
						typedO.SelectedObjects = null;
				} else
					typedO.SelectedObjects = new object[] { e.NewValue };
			} finally {
				typedO.isSelectedObjectsUpdating = false;
			}
		}

		private void OnSelectedObjectsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			isUpdating = true;
			AutoUpdateItemsSource();
		}

		private static void OnSelectedObjectsPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) {
			PropertyGrid typedO = (PropertyGrid)o;
			if (!typedO.isSelectedObjectsUpdating) {
				try {
					typedO.isSelectedObjectsUpdating = true;

					object newSelectedObject = null;
					IEnumerable newSelectedObjects = e.NewValue as IEnumerable;
					if (newSelectedObjects != null)
						foreach (object obj in newSelectedObjects)
							newSelectedObject = obj;

					typedO.SelectedObject = newSelectedObject;
				} finally {
					typedO.isSelectedObjectsUpdating = false;
				}

				typedO.OnSelectedObjectsChanged(e.OldValue as IEnumerable, e.NewValue as IEnumerable);
			}

			INotifyCollectionChanged inpcc = e.OldValue as INotifyCollectionChanged;
			if (inpcc != null)
				inpcc.CollectionChanged -= typedO.OnSelectedObjectsCollectionChanged;

			inpcc = e.NewValue as INotifyCollectionChanged;
			if (inpcc != null)
				inpcc.CollectionChanged += typedO.OnSelectedObjectsCollectionChanged;

			// Refresh the generated PropertyGridItem objects
			typedO.isUpdating = true;
			typedO.AutoUpdateItemsSource();
		}

		private static void OnSortComparerPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) {
			PropertyGrid typedObject = o as PropertyGrid;
			if (typedObject != null)
				typedObject.ApplySort();
		}

		private void OnSortDescriptionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			ApplySort();
		}

		private static void OnToggleSummaryVisibilityCommand(object source, ExecutedRoutedEventArgs e) {
			PropertyGrid typedSource = source as PropertyGrid;
			if (typedSource != null)
				typedSource.OnToggleSummaryVisibility(e);
		}

		/// <summary>
		/// Queues a refresh of the collection view.
		/// </summary>
		private void QueueRefresh() {
			if ((!isLoaded) || (updateCount != 0) || (collectionView == null))
				return;

			pendingRefreshCount++;
			Dispatcher.BeginInvoke(
				DispatcherPriority.Background,
				new DispatcherOperationCallback(this.OnQueuedRefresh),
				null);
		}

		/// <summary>
		/// Called when a queued refresh of the collection view can be performed.
		/// </summary>
		/// <param name="state">Asynchronous state.</param>
		/// <returns>Always <c>null</c>.</returns>
		private object OnQueuedRefresh(object state) {
			if (pendingRefreshCount != 0) {
				pendingRefreshCount = 0;
				if ((isLoaded) && (updateCount == 0) && (collectionView != null))
					collectionView.Refresh();
			}
			return null;
		}

		/// <summary>
		/// Sets the binding for the ItemsSource property.
		/// </summary>
		/// <param name="value">A value.</param>
		private void SetItemsSourceBinding(object value) {
			if (value == null) {
				this.ClearValue(ItemsControl.ItemsSourceProperty);
				return;
			}

			Binding binding = new Binding();
			binding.Source = value;
			this.SetBinding(ItemsControl.ItemsSourceProperty, binding);
		}

		/// <summary>
		/// Initializes the columns collection.
		/// </summary>
		private void InitializeColumns() {
			TreeListViewColumnCollection columns = new TreeListViewColumnCollection();

			TreeListViewColumn nameColumn = new TreeListViewColumn() {
				Header = SR.GetString(SRName.PropertyGridNameColumnHeader),
				MinWidth = 25,
			};
			BindingOperations.SetBinding(nameColumn, TreeListViewColumn.IsResizableProperty, new Binding("AreDefaultColumnsResizable") { Source = this });
			BindingOperations.SetBinding(nameColumn, TreeListViewColumn.CellContainerStyleProperty, new Binding("NameCellContainerStyle") { Source = this });
			BindingOperations.SetBinding(nameColumn, TreeListViewColumn.CellTemplateSelectorProperty, new Binding("NameTemplateSelector") { Source = this });
			columns.Add(nameColumn);

			TreeListViewColumn valueColumn = new TreeListViewColumn() {
				Header = SR.GetString(SRName.PropertyGridValueColumnHeader),
				MinWidth = 25,
				IsResizable = false,
			};
			BindingOperations.SetBinding(valueColumn, TreeListViewColumn.CellContainerStyleProperty, new Binding("ValueCellContainerStyle") { Source = this });
			BindingOperations.SetBinding(valueColumn, TreeListViewColumn.CellTemplateSelectorProperty, new Binding("ValueTemplateSelector") { Source = this });
			columns.Add(valueColumn);

			Columns = columns;
		}

		/// <summary>
		/// Initializes the sort descriptions collection.
		/// </summary>
		private void InitializeSortDescriptions() {
			sortDescriptions = new SortDescriptionCollection();
			if (AreDefaultSortDescriptionsEnabled) {
				sortDescriptions.Add(defaultSortDescription1);
				sortDescriptions.Add(defaultSortDescription2);
			}

			((INotifyCollectionChanged)sortDescriptions).CollectionChanged += OnSortDescriptionsCollectionChanged;
		}

		/// <summary>
		/// Applies the sort to the items.
		/// </summary>
		private void ApplySort() {
			// Immediately return if collection has not yet been loaded
			if (collectionView == null)
				return;

			// Process the current sort
			using (collectionView.DeferRefresh()) {
				if (this.SortComparer != null) {
					// Assign the comparer to the CustomSort property of the collection view
					collectionView.CustomSort = this.SortComparer;
				} else {
					// Manually add each of the sort descriptions
					collectionView.SortDescriptions.Clear();
					foreach (SortDescription sortDescription in SortDescriptions)
						collectionView.SortDescriptions.Add(sortDescription);
				}
			}
		}

		/// <summary>
		/// Updates the ItemsSource binding when loaded, an update is pending and the update count is zero.
		/// </summary>
		private void UpdateItemsSource() {
			if ((!isLoaded) || (!isUpdating))
				return;

			if (updateCount != 0)
				return;

			isUpdating = false;

			UpdateItemsSourceData data = new UpdateItemsSourceData();
			data.DataFactory = DataFactory;
			data.Options = this.CreateDataFactoryOptions();
			data.SelectedObjects = ConvertToArray(SelectedObjects);
			updateItemsSourceStamp = (updateItemsSourceStamp == long.MaxValue ? 0L : updateItemsSourceStamp) + 1L;
			data.UpdateStamp = updateItemsSourceStamp;

			if (IsAsynchronous)
				ThreadPool.QueueUserWorkItem(this.OnUpdateItemsSource, data);
			else
				this.OnUpdateItemsSource(data);
		}

		/// <summary>
		/// Called when a thread can start updating the ItemsSource.
		/// </summary>
		/// <param name="state">Asynchronous state.</param>
		private void OnUpdateItemsSource(object state) {
			long stateUpdateItemsSourceStamp = -1L;
			IList<IDataAccessor> accessors = null;

			if (state is UpdateItemsSourceData) {
				UpdateItemsSourceData stateLocal = (UpdateItemsSourceData)state;
				stateUpdateItemsSourceStamp = stateLocal.UpdateStamp;

				// Quit if a newer update has been requested
				if (updateItemsSourceStamp != stateUpdateItemsSourceStamp)
					return;

				if (stateLocal.DataFactory != null)
					accessors = stateLocal.DataFactory.GetDataAccessors(stateLocal.SelectedObjects, stateLocal.Options);
			}

			Action<IList<IDataAccessor>> onEnterMain = new Action<IList<IDataAccessor>>(delegate(IList<IDataAccessor> list) {
				if ((stateUpdateItemsSourceStamp != -1L) && (updateItemsSourceStamp != stateUpdateItemsSourceStamp))
					return;

				if (collectionView != null) {
					collectionView.Dispose();
					collectionView = null;
				}

				if (list != null) {
					collectionView = new DisposableListCollectionView((IList)list);
					IDisposable disposable = collectionView.DeferRefresh();
					try {
						collectionView.Filter = new Predicate<object>(this.DataFilterCallback);
						ApplySort();
					} finally {
						disposable.Dispose();
					}
				}

				this.SetItemsSourceBinding(this.collectionView);
			});

			if (this.Dispatcher.CheckAccess())
				onEnterMain(accessors);
			else
				this.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, onEnterMain, accessors);
		}

		/// <summary>
		/// Gets or sets a value indicating whether attached properties are browsable.
		/// </summary>
		/// <value><c>true</c> if attached properties are browsable; otherwise, <c>false</c>.</value>
		public bool AreAttachedPropertiesBrowsable {
			get { return (bool)GetValue(AreAttachedPropertiesBrowsableProperty); }
			set { SetValue(AreAttachedPropertiesBrowsableProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether categories should be auto-expanded.
		/// </summary>
		/// <value><c>true</c> if categories should be auto-expanded; otherwise, <c>false</c>.</value>
		public bool AreCategoriesAutoExpanded {
			get { return (bool)GetValue(AreCategoriesAutoExpandedProperty); }
			set { SetValue(AreCategoriesAutoExpandedProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the default residable columns generated are resizable.
		/// </summary>
		/// <value><c>true</c> if the default residable columns generated are resizable; otherwise, <c>false</c>.</value>
		public bool AreDefaultColumnsResizable {
			get { return (bool)GetValue(AreDefaultColumnsResizableProperty); }
			set { SetValue(AreDefaultColumnsResizableProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether default sort descriptions have been enabled.
		/// </summary>
		/// <value><c>true</c> if default sort descriptions are enabled; otherwise, <c>false</c>.</value>
		public bool AreDefaultSortDescriptionsEnabled {
			get { return (bool)GetValue(AreDefaultSortDescriptionsEnabledProperty); }
			set { SetValue(AreDefaultSortDescriptionsEnabledProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether accessors with no children should be filtered in most circumstances.
		/// </summary>
		/// <value><c>true</c> if accessors with no children should be filtered in most circumstances.; otherwise, <c>false</c>.</value>
		public bool AreEmptyAccessorsFiltered {
			get { return (bool)GetValue(AreEmptyAccessorsFilteredProperty); }
			set { SetValue(AreEmptyAccessorsFilteredProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether inherited properties are browsable.
		/// </summary>
		/// <value><c>true</c> if inherited properties are browsable; otherwise, <c>false</c>.</value>
		public bool AreInheritedPropertiesBrowsable {
			get { return (bool)GetValue(AreInheritedPropertiesBrowsableProperty); }
			set { SetValue(AreInheritedPropertiesBrowsableProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether nested categories are supported.
		/// </summary>
		/// <value><c>true</c> if nested categories are supported; otherwise, <c>false</c>.</value>
		public bool AreNestedCategoriesSupported {
			get { return (bool)GetValue(AreNestedCategoriesSupportedProperty); }
			set { SetValue(AreNestedCategoriesSupportedProperty, value); }
		}

		/// <summary>
		/// Prevents the items from updating until <see cref="EndUpdate"/> is called.
		/// </summary>
		public void BeginUpdate() {
			updateCount = Math.Min(int.MaxValue - 1, updateCount + 1);
		}

		/// <summary>
		/// Gets or sets the attributes that can be browsed at run time.
		/// </summary>
		/// <value>The attributes that can be browsed at run time.</value>
		public IEnumerable<Attribute> BrowsableAttributes {
			get { return (IEnumerable<Attribute>)GetValue(BrowsableAttributesProperty); }
			set { SetValue(BrowsableAttributesProperty, value); }
		}

		/// <summary>
		/// Called when the command is executed.
		/// </summary>
		/// <param name="e">A <see cref="ExecutedRoutedEventArgs"/> object.</param>
		protected virtual void CanExecuteAddPropertyChild(CanExecuteRoutedEventArgs e) {
			if (e == null)
				throw new ArgumentNullException("e");

			if (this.IsReadOnly) {
				e.CanExecute = false;
				e.Handled = true;
				return;
			}

			IPropertyDataAccessor accessor = e.Parameter as IPropertyDataAccessor;
			if (accessor == null) {
				// Do not handle; a parent grid may be able to handle it, such as when working with design time services
				return;
			}

			e.Handled = true;
			e.CanExecute = accessor.CanAddChild;
		}

		/// <summary>
		/// Called when the command is executed.
		/// </summary>
		/// <param name="e">A <see cref="ExecutedRoutedEventArgs"/> object.</param>
		protected virtual void CanExecuteRemovePropertyChild(CanExecuteRoutedEventArgs e) {
			if (e == null)
				throw new ArgumentNullException("e");

			if (this.IsReadOnly) {
				e.CanExecute = false;
				e.Handled = true;
				return;
			}

			IPropertyDataAccessor accessor = e.Parameter as IPropertyDataAccessor;
			if (accessor == null) {
				// Do not handle; a parent grid may be able to handle it, such as when working with design time services
				return;
			}

			e.Handled = true;
			e.CanExecute = accessor.CanRemove;
		}

		/// <summary>
		/// Called when the command is executed.
		/// </summary>
		/// <param name="e">A <see cref="ExecutedRoutedEventArgs"/> object.</param>
		protected virtual void CanExecuteResetPropertyValue(CanExecuteRoutedEventArgs e) {
			if (e == null)
				throw new ArgumentNullException("e");

			if (this.IsReadOnly) {
				e.CanExecute = false;
				e.Handled = true;
				return;
			}

			IPropertyDataAccessor accessor = e.Parameter as IPropertyDataAccessor;
			if (accessor == null) {
				// Do not handle; the CanExecuteResetPropertyValue method of a parent grid may be able to handle it, such as when working with design time services
				return;
			}

			e.Handled = true;
			e.CanExecute = ((accessor.IsReadOnly) ? false : accessor.CanReset);
		}

		/// <summary>
		/// Gets the collection of <see cref="CategoryEditor"/> objects.
		/// </summary>
		/// <value>The <see cref="CategoryEditorCollection"/>.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CategoryEditorCollection CategoryEditors { get { return categoryEditors; } }

		/// <summary>
		/// Clears the object associated with the property grid.
		/// </summary>
		public void Cleanup() {
			for (int i = 0; i < Items.Count; i++) {
				PropertyGridDataAccessorItem node = this.ItemContainerGenerator.ContainerFromIndex(i) as PropertyGridDataAccessorItem;
				if (node != null)
					node.ClearItemContainers();
			}

			OnUpdateItemsSource(null);
		}

		/// <summary>
		/// Called when the <see cref="ContainerForItemOverride" /> operation is reversed.
		/// </summary>
		/// <param name="element">The container element.</param>
		/// <param name="item">The item.</param>
		protected override void ClearContainerForItemOverride(DependencyObject element, object item) {
			if ((element != item) && (element is PropertyGridDataAccessorItem))
				((PropertyGridDataAccessorItem)element).ClearItemContainers();

			base.ClearContainerForItemOverride(element, item);
		}

		/// <summary>
		/// Gets or sets the <see cref="PropertyGridCollectionDisplayMode"/>.
		/// </summary>
		/// <value>The <see cref="PropertyGridCollectionDisplayMode"/>.</value>
		public PropertyGridCollectionDisplayMode CollectionDisplayMode {
			get { return (PropertyGridCollectionDisplayMode)GetValue(CollectionDisplayModeProperty); }
			set { SetValue(CollectionDisplayModeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="IDataFactory"/> used for generating <see cref="IDataAccessor"/> objects when the <see cref="SelectedObjects"/> property is set.
		/// </summary>
		/// <value>The <see cref="IDataFactory"/> used for generating <see cref="IDataAccessor"/> objects when the <see cref="SelectedObjects"/> property is set.</value>
		public IDataFactory DataFactory {
			get { return (IDataFactory)GetValue(DataFactoryProperty); }
			set { SetValue(DataFactoryProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="IDataFilter"/> used for filtering data accessor objects.
		/// </summary>
		/// <value>The <see cref="IDataFilter"/> used for filtering data accessor objects.</value>
		public IDataFilter DataFilter {
			get { return (IDataFilter)GetValue(DataFilterProperty); }
			set { SetValue(DataFilterProperty, value); }
		}

		/// <summary>
		/// Gets or sets a <see cref="DataTemplate" /> that defines the visualization for an empty <c>PropertyGrid</c>.
		/// </summary>
		/// <value>A <c>DataTemplate</c> that defines the visualization for an empty <c>PropertyGrid</c>.</value>
		public DataTemplate EmptyTemplate {
			get { return (DataTemplate)GetValue(EmptyTemplateProperty); }
			set { SetValue(EmptyTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets a <see cref="DataTemplateSelector" /> that defines the visualization for an empty <c>PropertyGrid</c>.
		/// </summary>
		/// <value>A <c>DataTemplateSelector</c> that defines the visualization for an empty <c>PropertyGrid</c>.</value>
		public DataTemplateSelector EmptyTemplateSelector {
			get { return (DataTemplateSelector)GetValue(EmptyTemplateSelectorProperty); }
			set { SetValue(EmptyTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Enables updates of the items again.
		/// </summary>
		public void EndUpdate() {
			if (updateCount <= 0)
				return;

			updateCount = Math.Max(0, updateCount - 1);

			if (updateCount == 0)
				AutoUpdateItemsSource();
		}

		/// <summary>
		/// Gets a value indicating whether attached properties are browsable.
		/// </summary>
		/// <value><c>true</c> if attached properties are browsable; otherwise, <c>false</c>.</value>
		[AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
		public static bool GetAreAttachedPropertiesBrowsable(DependencyObject obj) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			return (bool)obj.GetValue(AreAttachedPropertiesBrowsableProperty);
		}

		/// <summary>
		/// Gets a value indicating whether categories should be auto-expanded.
		/// </summary>
		/// <value><c>true</c> if categories should be auto-expanded; otherwise, <c>false</c>.</value>
		[AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
		public static bool GetAreCategoriesAutoExpanded(DependencyObject obj) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			return (bool)obj.GetValue(AreCategoriesAutoExpandedProperty);
		}

		/// <summary>
		/// Gets a value indicating whether accessors with no children should be filtered in most circumstances.
		/// </summary>
		/// <value><c>true</c> if accessors with no children should be filtered in most circumstances.; otherwise, <c>false</c>.</value>
		[AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
		public static bool GetAreEmptyAccessorsFiltered(DependencyObject obj) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			return (bool)obj.GetValue(AreEmptyAccessorsFilteredProperty);
		}

		/// <summary>
		/// Gets a value indicating whether inherited properties are browsable.
		/// </summary>
		/// <value><c>true</c> if inherited properties are browsable; otherwise, <c>false</c>.</value>
		[AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
		public static bool GetAreInheritedPropertiesBrowsable(DependencyObject obj) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			return (bool)obj.GetValue(AreInheritedPropertiesBrowsableProperty);
		}

		/// <summary>
		/// Gets the attributes that can be browsed at run time.
		/// </summary>
		/// <value>The attributes that can be browsed at run time.</value>
		[AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
		public static IEnumerable<Attribute> GetBrowsableAttributes(DependencyObject obj) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			return (IEnumerable<Attribute>)obj.GetValue(BrowsableAttributesProperty);
		}

		/// <summary>
		/// Gets the <see cref="PropertyGridCollectionDisplayMode"/>.
		/// </summary>
		/// <value>The <see cref="PropertyGridCollectionDisplayMode"/>.</value>
		[AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
		public static PropertyGridCollectionDisplayMode GetCollectionDisplayMode(DependencyObject obj) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			return (PropertyGridCollectionDisplayMode)obj.GetValue(CollectionDisplayModeProperty);
		}

		/// <summary>
		/// Gets the container object for the associated item.
		/// </summary>
		/// <returns>A container for the associated item.</returns>
		protected override DependencyObject GetContainerForItemOverride() {
			return new Primitives.PropertyGridDataAccessorItem();
		}

		/// <summary>
		/// Gets the value of the <see cref="DataFactoryProperty"/> attached property.
		/// </summary>
		/// <returns>The value of the <see cref="DataFactoryProperty"/> attached property.</returns>
		[AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
		public static IDataFactory GetDataFactory(DependencyObject obj) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			return (IDataFactory)obj.GetValue(DataFactoryProperty);
		}

		/// <summary>
		/// Gets the value of the <see cref="DataFilterProperty"/> attached property.
		/// </summary>
		/// <returns>The value of the <see cref="DataFilterProperty"/> attached property.</returns>
		[AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
		public static IDataFilter GetDataFilter(DependencyObject obj) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			return (IDataFilter)obj.GetValue(DataFilterProperty);
		}

		/// <summary>
		/// Gets a value indicating whether an asynchronous operation will be used for updating the <see cref="PropertyGrid"/> contents.
		/// </summary>
		/// <value>
		/// Gets a value indicating whether an asynchronous operation will be used for updating the <see cref="PropertyGrid"/> contents.
		/// </value>
		[AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
		public static bool GetIsAsynchronous(DependencyObject obj) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			return (bool)obj.GetValue(IsAsynchronousProperty);
		}

		/// <summary>
		/// Gets a value indicating whether the item generated by this attached property supports its default context menu.
		/// </summary>
		/// <value><c>true</c> to support the default context menu; otherwise, <c>false</c>.</value>
		[AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
		public static bool GetIsItemDefaultContextMenuEnabled(DependencyObject obj) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			return (bool)obj.GetValue(IsItemDefaultContextMenuEnabledProperty);
		}

		/// <summary>
		/// Gets a value indicating whether the associated object is read-only.
		/// </summary>
		[AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
		public static bool GetIsReadOnly(DependencyObject obj) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			return (bool)obj.GetValue(IsReadOnlyProperty);
		}

		/// <summary>
		/// Gets the value of the <see cref="PropertyExpandabilityProperty"/> attached property.
		/// </summary>
		/// <returns>The value of the <see cref="PropertyExpandabilityProperty"/> attached property.</returns>
		[AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
		public static PropertyGridPropertyExpandability GetPropertyExpandability(DependencyObject obj) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			return (PropertyGridPropertyExpandability)obj.GetValue(PropertyExpandabilityProperty);
		}

		/// <summary>
		/// Gets or sets a value indicating whether an asynchronous operation will be used for updating the <see cref="PropertyGrid"/> contents.
		/// </summary>
		/// <value>
		/// Gets a value indicating whether an asynchronous operation will be used for updating the <see cref="PropertyGrid"/> contents.
		/// </value>
		public bool IsAsynchronous {
			get { return (bool)GetValue(IsAsynchronousProperty); }
			set { SetValue(IsAsynchronousProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the property grid is categorized.
		/// </summary>
		/// <value>
		///   <c>true</c> if the property grid is categorized; otherwise, <c>false</c>.
		/// </value>
		public bool IsCategorized {
			get { return (bool)GetValue(IsCategorizedProperty); }
			set { SetValue(IsCategorizedProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the item generated by this attached property supports its default context menu.
		/// </summary>
		/// <value><c>true</c> if the default context menu is enabled; otherwise, <c>false</c>.</value>
		public bool IsItemDefaultContextMenuEnabled {
			get { return (bool)GetValue(IsItemDefaultContextMenuEnabledProperty); }
			set { SetValue(IsItemDefaultContextMenuEnabledProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the <see cref="ItemsControl.ItemsSource"/> property is updated when properties are added, removed, or changed.
		/// </summary>
		/// <value>
		///   <c>true</c> if the <see cref="ItemsControl.ItemsSource"/> property is updated when properties are added, removed, or changed; otherwise, <c>false</c>.
		/// </value>
		public bool IsItemsSourceAutoUpdated {
			get { return (bool)GetValue(IsItemsSourceAutoUpdatedProperty); }
			set { SetValue(IsItemsSourceAutoUpdatedProperty, value); }
		}

		/// <summary>
		/// Gets whether an item is an instance of a <see cref="PropertyGridDataAccessorItem" />. If it is not, a new <see cref="PropertyGridDataAccessorItem" /> must be constructed for the item.
		/// </summary>
		/// <param name="item">The component.</param>
		/// <returns>
		/// <c>true</c> if items already are their own containers; otherwise <c>false</c>.
		/// </returns>
		protected override bool IsItemItsOwnContainerOverride(object item) {
			return (item is Primitives.PropertyGridDataAccessorItem);
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether the grid is read-only.
		/// </summary>
		public bool IsReadOnly {
			get { return (bool)GetValue(IsReadOnlyProperty); }
			set { SetValue(IsReadOnlyProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the summary can be resized.
		/// </summary>
		/// <value>
		///   <c>true</c> if the summary can be resized; otherwise, <c>false</c>.
		/// </value>
		public bool IsSummaryResizable {
			get { return (bool)GetValue(IsSummaryResizableProperty); }
			set { SetValue(IsSummaryResizableProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the summary is visible.
		/// </summary>
		/// <value>
		///   <c>true</c> if the summary is visible; otherwise, <c>false</c>.
		/// </value>
		public bool IsSummaryVisible {
			get { return (bool)GetValue(IsSummaryVisibleProperty); }
			set { SetValue(IsSummaryVisibleProperty, value); }
		}

		/// <summary>
		/// Gets an enumerator to the logical child elements of this element.
		/// </summary>
		/// <value>The log child enumerator.</value>
		protected override System.Collections.IEnumerator LogicalChildren {
			get {
				return LogicalTreeHelperExtended.Merge(base.LogicalChildren, Properties);
			}
		}

		/// <summary>
		/// Gets or sets the caption for the miscellaneous category; this should be a localized value.
		/// </summary>
		/// <value>The caption for the miscellaneous category.</value>
		[Localizability(LocalizationCategory.Title)]
		public string MiscCategoryTitle {
			get { return (string)GetValue(MiscCategoryTitleProperty); }
			set { SetValue(MiscCategoryTitleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="ModifiedPropertyDisplayMode"/> for the <see cref="PropertyGrid"/> control.
		/// </summary>
		/// <value>The <see cref="ModifiedPropertyDisplayMode"/> for the <see cref="PropertyGrid"/> control.</value>
		public ModifiedPropertyDisplayMode ModifiedPropertyDisplayMode {
			get { return (ModifiedPropertyDisplayMode)GetValue(ModifiedPropertyDisplayModeProperty); }
			set { SetValue(ModifiedPropertyDisplayModeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="Style"/> that applies to items in the name column.
		/// </summary>
		/// <value>A style that applies to the elements in the name column of the <see cref="PropertyGrid"/>.</value>
		public Style NameCellContainerStyle {
			get { return (Style)GetValue(NameCellContainerStyleProperty); }
			set { SetValue(NameCellContainerStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="DataTemplateSelector" /> for the name column.
		/// </summary>
		/// <value>The template selector object for the name column.</value>
		public DataTemplateSelector NameTemplateSelector {
			get { return (DataTemplateSelector)GetValue(NameTemplateSelectorProperty); }
			set { SetValue(NameTemplateSelectorProperty, value); }
		}
		
		/// <summary>
		/// Called when the command is executed.
		/// </summary>
		/// <param name="e">A <see cref="ExecutedRoutedEventArgs"/> object.</param>
		protected virtual void OnAddPropertyChild(ExecutedRoutedEventArgs e) {
			if (e == null)
				throw new ArgumentNullException("e");

			if (this.IsReadOnly)
				return;

			IPropertyDataAccessor accessor = e.Parameter as IPropertyDataAccessor;
			if (accessor == null)
				return;

			if (!accessor.CanAddChild)
				return;

			e.Handled = true;
			accessor.AddChild();
		}

		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();

			TryFindResource(Editors.BuiltinEditors.PropertyEditorsModifierKey);
		}
		
		/// <summary>
		/// Occurs when a PropertyGrid item should display a context menu.
		/// </summary>
		/// <param name="e">A <see cref="ContextMenuItemRoutedEventArgs"/> that contains the arguments for the routed event.</param>
		protected virtual void OnItemContextMenuOpening(ContextMenuItemRoutedEventArgs e) {
		}
		
		/// <summary>
		/// Occurs when the <see cref="UIElement.KeyDown" /> event occurs.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnKeyDown(KeyEventArgs e) {
			if (e == null)
				throw new ArgumentNullException("e");

			if (e.Key == Key.Tab)
				return;
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Called when a PropertyDataAccessor object is changed.
		/// </summary>
		/// <param name="e">A <see cref="PropertyDataAccessorChangedRoutedEventArgs"/> containing event data.</param>
		protected virtual void OnPropertyChanged(PropertyDataAccessorChangedRoutedEventArgs e) {
		}

		/// <summary>
		/// Called when a PropertyDataAccessor object is changing.
		/// </summary>
		/// <param name="e">A <see cref="PropertyDataAccessorChangingRoutedEventArgs"/> containing event data.</param>
		protected virtual void OnPropertyChanging(PropertyDataAccessorChangingRoutedEventArgs e) {
		}

		/// <summary>
		/// Called when a PropertyDataAccessor child has been added.
		/// </summary>
		/// <param name="e">A <see cref="PropertyDataAccessorChildAddedRoutedEventArgs"/> containing event data.</param>
		protected virtual void OnPropertyChildAdded(PropertyDataAccessorChildAddedRoutedEventArgs e) {
		}

		/// <summary>
		/// Called when a PropertyDataAccessor child is being added.
		/// </summary>
		/// <param name="e">A <see cref="PropertyDataAccessorChildAddingRoutedEventArgs"/> containing event data.</param>
		protected virtual void OnPropertyChildAdding(PropertyDataAccessorChildAddingRoutedEventArgs e) {
		}

		/// <summary>
		/// Called when a PropertyDataAccessor child has been removed.
		/// </summary>
		/// <param name="e">A <see cref="PropertyDataAccessorChildRemovedRoutedEventArgs"/> containing event data.</param>
		protected virtual void OnPropertyChildRemoved(PropertyDataAccessorChildRemovedRoutedEventArgs e) {
		}

		/// <summary>
		/// Called when a PropertyDataAccessor child is being removed.
		/// </summary>
		/// <param name="e">A <see cref="PropertyDataAccessorChildRemovingRoutedEventArgs"/> containing event data.</param>
		protected virtual void OnPropertyChildRemoving(PropertyDataAccessorChildRemovingRoutedEventArgs e) {
		}

		/// <summary>
		/// Called when the command is executed.
		/// </summary>
		/// <param name="e">A <see cref="ExecutedRoutedEventArgs"/> object.</param>
		protected virtual void OnRemovePropertyChild(ExecutedRoutedEventArgs e) {
			if (e == null)
				throw new ArgumentNullException("e");

			if (this.IsReadOnly)
				return;

			IPropertyDataAccessor accessor = e.Parameter as IPropertyDataAccessor;
			if (accessor == null)
				return;

			if (!accessor.CanRemove)
				return;

			e.Handled = true;
			accessor.Remove();
		}

		/// <summary>
		/// Called when the command is executed.
		/// </summary>
		/// <param name="e">A <see cref="ExecutedRoutedEventArgs"/> object.</param>
		protected virtual void OnResetPropertyValue(ExecutedRoutedEventArgs e) {
			if (e == null)
				throw new ArgumentNullException("e");

			if (this.IsReadOnly)
				return;

			IPropertyDataAccessor accessor = e.Parameter as IPropertyDataAccessor;
			if (accessor == null)
				return;

			if (accessor.IsReadOnly)
				return;

			e.Handled = true;
			accessor.Reset();
		}

		/// <summary>
		/// Called when the selected objects change.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		protected virtual void OnSelectedObjectsChanged(IEnumerable oldValue, IEnumerable newValue) {
			IEnumerablePropertyChangedRoutedEventArgs args = new IEnumerablePropertyChangedRoutedEventArgs(SelectedObjectsChangedEvent, oldValue, newValue);
			args.Source = this;
			RaiseEvent(args);
		}

		/// <summary>
		/// Toggles the visiblity of the summary.
		/// </summary>
		/// <param name="e">A <see cref="ExecutedRoutedEventArgs"/> object.</param>
		protected virtual void OnToggleSummaryVisibility(ExecutedRoutedEventArgs e) {
			if (e == null)
				throw new ArgumentNullException("e");

			e.Handled = true;
			IsSummaryVisible = !IsSummaryVisible;
		}

		/// <summary>
		/// Called when the <see cref="ContainerForItemOverride" /> operation is performed.
		/// </summary>
		/// <param name="element">The container element.</param>
		/// <param name="item">The item.</param>
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
			PropertyGridDataAccessorItem node = element as Primitives.PropertyGridDataAccessorItem;
			if (node != null) {
				node.PropertyGeneratorMetadata = new PropertyGeneratorMetadata() {
					AreAttachedPropertiesBrowsable = AreAttachedPropertiesBrowsable,
					AreInheritedPropertiesBrowsable = AreInheritedPropertiesBrowsable,
					BrowsableAttributes = BrowsableAttributes,
					CollectionDisplayMode = CollectionDisplayMode,
					DataFactory = DataFactory,
					PropertyExpandability = PropertyExpandability,
				};
				node.UpdateItemsSource(true);
			}

			base.PrepareContainerForItemOverride(element, item);
		}
		
		/// <summary>
		/// Gets the collection of <see cref="PropertyDataAccessor"/> objects.
		/// </summary>
		/// <value>The <see cref="PropertyDataAccessorCollection"/>.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PropertyDataAccessorCollection Properties { get { return properties; } }
		
		/// <summary>
		/// Gets the collection of custom <see cref="PropertyEditor"/> objects to utilize when generating items.
		/// </summary>
		/// <value>The custom <see cref="PropertyEditor"/> objects to utilize when generating items.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PropertyEditorCollection PropertyEditors { get { return propertyEditors; } }
		
		/// <summary>
		/// Gets or sets the <see cref="PropertyGridPropertyExpandability"/>.
		/// </summary>
		/// <value>The <see cref="PropertyGridPropertyExpandability"/>.</value>
		public PropertyGridPropertyExpandability PropertyExpandability {
			get { return (PropertyGridPropertyExpandability)GetValue(PropertyExpandabilityProperty); }
			set { SetValue(PropertyExpandabilityProperty, value); }
		}

		/// <summary>
		/// Refreshes the <see cref="PropertyGrid"/> and regenerates all items.
		/// </summary>
		public void Refresh() {
			isUpdating = true;
			UpdateItemsSource();
		}

		/// <summary>
		/// Gets or sets the selected object.
		/// </summary>
		/// <value>The selected object.</value>
		public object SelectedObject {
			get { return GetValue(SelectedObjectProperty); }
			set { SetValue(SelectedObjectProperty, value); }
		}
		
		/// <summary>
		/// Gets or sets the selected objects.
		/// </summary>
		/// <value>The selected objects.</value>
		public IEnumerable SelectedObjects {
			get { return (IEnumerable)GetValue(SelectedObjectsProperty); }
			set { SetValue(SelectedObjectsProperty, value); }
		}

		/// <summary>
		/// Sets a value indicating whether attached properties are browsable.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> on which to set the property value.</param>
		/// <param name="value">A value.</param>
		public static void SetAreAttachedPropertiesBrowsable(DependencyObject obj, bool value) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			obj.SetValue(AreAttachedPropertiesBrowsableProperty, value);
		}

		/// <summary>
		/// Sets a value indicating whether categories should be auto-expanded.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> on which to set the property value.</param>
		/// <param name="value">A value.</param>
		public static void SetAreCategoriesAutoExpanded(DependencyObject obj, bool value) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			obj.SetValue(AreCategoriesAutoExpandedProperty, value);
		}

		/// <summary>
		/// Sets a value indicating whether accessors with no children should be filtered in most circumstances.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> on which to set the property value.</param>
		/// <param name="value">A value.</param>
		public static void SetAreEmptyAccessorsFiltered(DependencyObject obj, bool value) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			obj.SetValue(AreEmptyAccessorsFilteredProperty, value);
		}

		/// <summary>
		/// Sets a value indicating whether inherited properties are browsable.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> on which to set the property value.</param>
		/// <param name="value">A value.</param>
		public static void SetAreInheritedPropertiesBrowsable(DependencyObject obj, bool value) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			obj.SetValue(AreInheritedPropertiesBrowsableProperty, value);
		}

		/// <summary>
		/// Sets the attributes that can be browsed at run time.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> on which to set the property value.</param>
		/// <param name="value">A value.</param>
		public static void SetBrowsableAttributes(DependencyObject obj, IEnumerable<Attribute> value) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			obj.SetValue(BrowsableAttributesProperty, value);
		}

		/// <summary>
		/// Sets the <see cref="PropertyGridCollectionDisplayMode"/>.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> on which to set the property value.</param>
		/// <param name="value">A value.</param>
		public static void SetCollectionDisplayMode(DependencyObject obj, PropertyGridCollectionDisplayMode value) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			obj.SetValue(CollectionDisplayModeProperty, value);
		}

		/// <summary>
		/// Sets the value of the <see cref="DataFactoryProperty"/> attached property.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> on which to set the attached property.</param>
		/// <param name="value">The property value to set.</param>
		public static void SetDataFactory(DependencyObject obj, IDataFactory value) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			obj.SetValue(DataFactoryProperty, value);
		}

		/// <summary>
		/// Sets the value of the <see cref="DataFilterProperty"/> attached property.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> on which to set the attached property.</param>
		/// <param name="value">The property value to set.</param>
		public static void SetDataFilter(DependencyObject obj, IDataFilter value) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			obj.SetValue(DataFilterProperty, value);
		}

		/// <summary>
		/// Get or sets a value indicating whether an asynchronous operation will be used for updating the <see cref="PropertyGrid"/> contents.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> on which to set the property value.</param>
		/// <param name="value">A value.</param>
		public static void SetIsAsynchronous(DependencyObject obj, bool value) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			obj.SetValue(IsAsynchronousProperty, value);
		}

		/// <summary>
		/// Sets a value indicating whether the item generated by this attached property supports its default context menu.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> on which to set the property value.</param>
		/// <param name="value">A value.</param>
		public static void SetIsItemDefaultContextMenuEnabled(DependencyObject obj, bool value) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			obj.SetValue(IsItemDefaultContextMenuEnabledProperty, value);
		}

		/// <summary>
		/// Sets a value indicating whether the associated object is read-only.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> on which to set the property value.</param>
		/// <param name="value">A value.</param>
		public static void SetIsReadOnly(DependencyObject obj, bool value) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			obj.SetValue(IsReadOnlyProperty, value);
		}

		/// <summary>
		/// Sets the value of the <see cref="PropertyExpandabilityProperty"/> attached property.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> on which to set the attached property.</param>
		/// <param name="value">The property value to set.</param>
		public static void SetPropertyExpandability(DependencyObject obj, PropertyGridPropertyExpandability value) {
			if (obj == null)
				throw new ArgumentNullException("obj");

			obj.SetValue(PropertyExpandabilityProperty, value);
		}

		/// <summary>
		/// Gets or sets the IComparer being used to sort items.
		/// </summary>
		/// <value>The IComparer being used to sort items.</value>
		public IComparer SortComparer {
			get { return (IComparer)GetValue(SortComparerProperty); }
			set { SetValue(SortComparerProperty, value); }
		}

		/// <summary>
		/// Gets the collection of <see cref="SortDescription"/> objects.
		/// </summary>
		/// <value>The <see cref="SortDescriptionCollection"/>.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public SortDescriptionCollection SortDescriptions { get { return sortDescriptions; } }

		/// <summary>
		/// Gets or sets a value indicating whether the summary can auto-size.
		/// </summary>
		/// <value>
		///   <c>true</c> if the suummary can auto-size; otherwise, <c>false</c>.
		/// </value>
		public bool SummaryCanAutoSize {
			get { return (bool)GetValue(SummaryCanAutoSizeProperty); }
			set { SetValue(SummaryCanAutoSizeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the height of the summary.
		/// </summary>
		/// <value>The height of the summary.</value>
		[TypeConverter(typeof(System.Windows.LengthConverter))]
		public double SummaryHeight {
			get { return (double)GetValue(SummaryHeightProperty); }
			set { SetValue(SummaryHeightProperty, value); }
		}

		/// <summary>
		/// Gets or sets a <see cref="DataTemplate" /> that defines the visualization for the summary.
		/// </summary>
		/// <value>A <c>DataTemplate</c> that defines the visualization for the summary.</value>
		public DataTemplate SummaryTemplate {
			get { return (DataTemplate)GetValue(SummaryTemplateProperty); }
			set { SetValue(SummaryTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets a <see cref="DataTemplateSelector" /> that defines the visualization for the summary.
		/// </summary>
		/// <value>A <c>DataTemplateSelector</c> that defines the visualization for the summary.</value>
		public DataTemplateSelector SummaryTemplateSelector {
			get { return (DataTemplateSelector)GetValue(SummaryTemplateSelectorProperty); }
			set { SetValue(SummaryTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the duration that summary transitions should last.
		/// </summary>
		/// <value>The duration that summary transitions should last.</value>
		public Duration SummaryTransitionDuration {
			get { return (Duration)GetValue(SummaryTransitionDurationProperty); }
			set { SetValue(SummaryTransitionDurationProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="TransitionSelector"/> used to select a transition to run when <see cref="SummaryTemplate"/> changes.
		/// </summary>
		/// <value>The <see cref="TransitionSelector"/>.</value>
		public TransitionSelector SummaryTransitionSelector {
			get { return (TransitionSelector)GetValue(SummaryTransitionSelectorProperty); }
			set { SetValue(SummaryTransitionSelectorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="Style"/> that applies to items in the value column.
		/// </summary>
		/// <value>A style that applies to the elements in the value column of the <see cref="PropertyGrid"/>.</value>
		public Style ValueCellContainerStyle {
			get { return (Style)GetValue(ValueCellContainerStyleProperty); }
			set { SetValue(ValueCellContainerStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="DataTemplateSelector" /> for the value column.
		/// </summary>
		/// <value>The template selector object for the value column.</value>
		public DataTemplateSelector ValueTemplateSelector {
			get { return (DataTemplateSelector)GetValue(ValueTemplateSelectorProperty); }
			set { SetValue(ValueTemplateSelectorProperty, value); }
		}
		
		private struct UpdateItemsSourceData {
			public IDataFactory DataFactory;
			public DataFactoryOptions Options;
			public object[] SelectedObjects;
			public long UpdateStamp;
		}
	}
}
