#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using QuaneniaSoftware.Products.SyntaxEditor;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using QuaneniaSoftware.Windows.Media;

#endregion

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	/// <summary>
	/// Represents a control for displaying an list of possibly completion candidates.
	/// </summary>
	[DesignTimeVisible(false)]
	[TemplatePart(Name="PART_ItemListBox", Type=typeof(System.Windows.Controls.ListBox))]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Intelli")]
	public class IntelliPromptCompletionList : Control {

		private const string ItemListBoxPartName = "PART_ItemListBox";

		private ItemFilter itemFilter;
		private bool isLoadedItemListBox;
		private ListBox itemListBox;
		private CollectionViewSource itemsViewSource;
		private Dictionary<ICompletionItem, double> itemWidths = new Dictionary<ICompletionItem, double>();

		// Define the IsPartialSelection attached property
		private static readonly DependencyPropertyKey supportingIsPartialSelectionPropertyKey = DependencyProperty.RegisterAttachedReadOnly(
			"SupportingIsPartialSelection",
			typeof(bool),
			typeof(IntelliPromptCompletionList),
			new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits)
		);
		public static readonly DependencyProperty IsPartialSelectionProperty = supportingIsPartialSelectionPropertyKey.DependencyProperty;

		// Define the ItemListItemWidth attached property
		private static readonly DependencyPropertyKey itemListItemWidthPropertyKey = DependencyProperty.RegisterAttachedReadOnly(
			"ItemListItemWidth",
			typeof(double),
			typeof(IntelliPromptCompletionList),
			new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.Inherits)
		);
		public static readonly DependencyProperty ItemListItemWidthProperty = itemListItemWidthPropertyKey.DependencyProperty;

		// Define the Session attached property
		private static readonly DependencyPropertyKey sessionPropertyKey = DependencyProperty.RegisterAttachedReadOnly(
			"Session",
			typeof(ICompletionSession),
			typeof(IntelliPromptCompletionList),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits)
		);
		public static readonly DependencyProperty SessionProperty = sessionPropertyKey.DependencyProperty;

		// Define the TypedTextProperty attached property
		internal static readonly DependencyPropertyKey typedTextKey = DependencyProperty.RegisterAttachedReadOnly(
			"TypedText",
			typeof(string),
			typeof(IntelliPromptCompletionList),
			new FrameworkPropertyMetadata(String.Empty, FrameworkPropertyMetadataOptions.Inherits)
		);
		public static readonly DependencyProperty TypedTextProperty = IntelliPromptCompletionList.typedTextKey.DependencyProperty;

		/// <summary>
		/// Identifies the FilterElement dependency property.
		/// </summary>
		public static readonly DependencyProperty FilterElementProperty = DependencyProperty.Register(
			"FilterElement",
			typeof(UIElement),
			typeof(IntelliPromptCompletionList),
			new FrameworkPropertyMetadata(
				null
			)
		);

		/// <summary>
		/// Identifies the FilterSeparatorStyle dependency property.
		/// </summary>
		public static readonly DependencyProperty FilterSeparatorStyleProperty = DependencyProperty.Register(
			"FilterSeparatorStyle",
			typeof(Style),
			typeof(IntelliPromptCompletionList),
			new FrameworkPropertyMetadata(
				null
			)
		);

		/// <summary>
		/// Identifies the FilterTabPanelStyle dependency property.
		/// </summary>
		public static readonly DependencyProperty FilterTabPanelStyleProperty = DependencyProperty.Register(
			"FilterTabPanelStyle",
			typeof(Style),
			typeof(IntelliPromptCompletionList),
			new FrameworkPropertyMetadata(
				null
			)
		);

		/// <summary>
		/// Identifies the FilterToggleButtonStyle dependency property.
		/// </summary>
		public static readonly DependencyProperty FilterToggleButtonStyleProperty = DependencyProperty.Register(
			"FilterToggleButtonStyle",
			typeof(Style),
			typeof(IntelliPromptCompletionList),
			new FrameworkPropertyMetadata(
				null
			)
		);

		/// <summary>
		/// Identifies the HorizontalOffset dependency property.
		/// </summary>
		public static readonly DependencyProperty HorizontalOffsetProperty = DependencyProperty.Register(
			"HorizontalOffset",
			typeof(double),
			typeof(IntelliPromptCompletionList),
			new FrameworkPropertyMetadata(
				-22.0
			)
		);

		/// <summary>
		/// Identifies the ItemListItemContainerStyle dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemListItemContainerStyleProperty = DependencyProperty.Register(
			"ItemListItemContainerStyle",
			typeof(Style),
			typeof(IntelliPromptCompletionList),
			new FrameworkPropertyMetadata(
				null
			)
		);

		/// <summary>
		/// Identifies the ItemListItemContainerStyleSelector dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemListItemContainerStyleSelectorProperty = DependencyProperty.Register(
			"ItemListItemContainerStyleSelector",
			typeof(StyleSelector),
			typeof(IntelliPromptCompletionList),
			new FrameworkPropertyMetadata(
				null
			)
		);

		/// <summary>
		/// Identifies the ItemListItemTemplate dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemListItemTemplateProperty = DependencyProperty.Register(
			"ItemListItemTemplate",
			typeof(DataTemplate),
			typeof(IntelliPromptCompletionList),
			new FrameworkPropertyMetadata(
				null
			)
		);

		/// <summary>
		/// Identifies the ItemListItemTemplateSelector dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemListItemTemplateSelectorProperty = DependencyProperty.Register(
			"ItemListItemTemplateSelector",
			typeof(DataTemplateSelector),
			typeof(IntelliPromptCompletionList),
			new FrameworkPropertyMetadata(
				null
			)
		);

		/// <summary>
		/// Identifies the NoItemsTemplate dependency property.
		/// </summary>
		public static readonly DependencyProperty NoItemsTemplateProperty = DependencyProperty.Register(
			"NoItemsTemplate",
			typeof(DataTemplate),
			typeof(IntelliPromptCompletionList),
			new FrameworkPropertyMetadata(
				null
			)
		);

		/// <summary>
		/// Occurs after the SelectedItem has change.
		/// </summary>
		[Description("Occurs after the SelectedItem has change.")]
		internal event EventHandler SelectedItemChanged;

		private static RoutedEventHandler tabPanelListBoxLoaded;

		/// <summary>
		/// Static constructor
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static IntelliPromptCompletionList() {
			// Override metadata
			IsTabStopProperty.OverrideMetadata(typeof(IntelliPromptCompletionList), new FrameworkPropertyMetadata(false));
			FocusManager.IsFocusScopeProperty.OverrideMetadata(typeof(IntelliPromptCompletionList), new FrameworkPropertyMetadata(true));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IntelliPromptCompletionList), new FrameworkPropertyMetadata(typeof(IntelliPromptCompletionList)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(IntelliPromptCompletionList), new FrameworkPropertyMetadata(false));

			// Add class command binding
			CommandManager.RegisterClassCommandBinding(
				typeof(IntelliPromptCompletionList), 
				new CommandBinding(IntelliPromptCommands.DeactivateFilters, new ExecutedRoutedEventHandler(OnDeactivateFiltersCommandExecuted))
			);
			CommandManager.RegisterClassCommandBinding(
				typeof(IntelliPromptCompletionList),
				new CommandBinding(IntelliPromptCommands.ToggleFilters, new ExecutedRoutedEventHandler(OnToggleFiltersCommandExecuted))
			);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IntelliPromptCompletionList"/> class.
		/// </summary>
		/// <param name="session">The associated <see cref="ICompletionSession"/>.</param>
		public IntelliPromptCompletionList(ICompletionSession session) {
			if (session == null) throw new ArgumentNullException("session");
			this.Session = session;

			// Initialize
			this.itemsViewSource = new CollectionViewSource();
			this.itemsViewSource.Source = session.Items;
			this.itemsViewSource.View.Filter = new Predicate<object>(this.OnItemViewFilter);
			this.FilterElement = this.GetFilterElement();
		}

		/// <summary>
		/// Refreshes the filtered items and recalculates the width of the items.
		/// </summary>
		/// <returns><b>true</b> if the calculated width of the items differs from the previous calculation; otherwise, <b>false</b>.</returns>
		internal bool RefreshItemWidth() {
			double oldItemListItemWidth = IntelliPromptCompletionList.GetItemListItemWidth(this);

			// Refresh the collection view since the filter may have changed
			this.FilteredItems.Refresh();
			if (this.itemListBox != null) {
				this.itemListBox.Measure(new Size(20000, 20000));
			}

			// Update item width
			this.UpdateItemListItemWidth();

			// Check if width changed
			return (IntelliPromptCompletionList.GetItemListItemWidth(this) != oldItemListItemWidth);
		}

		/// <summary>
		/// Updates the <see cref="IntelliPromptCompletionList.ItemListItemWidthProperty"/> from the <see cref="FilteredItems"/>.
		/// </summary>
		private void UpdateItemListItemWidth() {
			if (this.itemListBox == null) return;
			if (this.itemListBox.Items.Count == 0) return;
			if ((this.itemsViewSource == null) || (this.itemsViewSource.View == null)) return;
			if (!VirtualizingStackPanel.GetIsVirtualizing(this.itemListBox)) return;

			// Loop through all items
			ListBoxItem tempItem = null;
			double itemWidth, maxItemWidth = 0;
			int cur = 0;
			foreach (ICompletionItem item in this.itemsViewSource.View) {
				// Try to get from the cache
				if (this.itemWidths.TryGetValue(item, out itemWidth))
					maxItemWidth = Math.Max(maxItemWidth, itemWidth);
				else {
					if (tempItem == null) {
						tempItem = new ListBoxItem();
						tempItem.Style = this.ItemListItemContainerStyle;
						tempItem.ContentTemplate = this.ItemListItemTemplate;
						tempItem.ContentTemplateSelector = this.ItemListItemTemplateSelector;
					}

					// Measure the item
					tempItem.Content = item;
					tempItem.Measure(new Size(10000 + cur++ % 10 * 10000, Double.PositiveInfinity));

					// Cache the item's width
					itemWidth = tempItem.DesiredSize.Width;
					itemWidths[item] = itemWidth;
					maxItemWidth = Math.Max(maxItemWidth, itemWidth);
				}
			}
			IntelliPromptCompletionList.SetItemListItemWidth(this, Math.Ceiling(maxItemWidth));
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		private UIElement GetFilterElement() {
			CompletionFilter allTabFilter = null;
			UIElement panel = null, separatorControl = null;
			StackPanel stackPanel;
			List<CompletionFilter> toggleList = new List<CompletionFilter>(), tabList = new List<CompletionFilter>();
			string lastGroupName;

			// Loop through each filter
			foreach (ICompletionFilter filter in this.Session.Filters) {
				CompletionFilter completionFilter = filter as CompletionFilter;
				if (completionFilter != null) {
					
					// Check for supported display modes
					switch (completionFilter.DisplayMode) {
						// Normal toggle button
						case CompletionFilterDisplayMode.ToggleButton:
							toggleList.Add(completionFilter);
							break;
						
						// Tab filters
						case CompletionFilterDisplayMode.Tab:
							tabList.Add(completionFilter);
							break;
						
						// All tab filters
						case CompletionFilterDisplayMode.AllTab:
							if (allTabFilter != null) {
								throw new ArgumentException(SR.GetString(SRName.ExOneAllTabFilter));
							}
							allTabFilter = completionFilter;
							tabList.Add(completionFilter);
							break;
					}
				}
			}

			if (toggleList.Count > 0) {
				// Add to toolbar panel
				stackPanel = new StackPanel();
				stackPanel.Orientation = System.Windows.Controls.Orientation.Horizontal;
				lastGroupName = null;

				// Loop through the toggle filters
				for (int index = 0; index < toggleList.Count; index++) {
					CompletionFilter filter = toggleList[index];

					// Add a separator if the group name has changed
					if ((stackPanel.Children.Count > 0) && (filter.GroupName != lastGroupName)) {
						Separator separator = new Separator();
						separator.SetBinding(FrameworkElement.StyleProperty, BrushFactory.CreateBinding(this, IntelliPromptCompletionList.FilterSeparatorStyleProperty, BindingMode.OneWay, null));
						stackPanel.Children.Add(separator);
					}
					lastGroupName = filter.GroupName;

					// Add toggle button control
					ToggleButton filterToggleButton = new ToggleButton();
					filterToggleButton.CommandParameter = filter.Key;
					filterToggleButton.Content = filter.Content;
					filterToggleButton.IsChecked = !filter.IsActive;
					filterToggleButton.IsTabStop = false;
					filterToggleButton.Margin = new Thickness(1, 1, 0, 1);
					filterToggleButton.Command = IntelliPromptCommands.ToggleFilters;
					filterToggleButton.CommandTarget = this;
					filterToggleButton.Focusable = false;
					filterToggleButton.ToolTip = filter.ToolTip;
					filterToggleButton.SetBinding(FrameworkElement.StyleProperty, BrushFactory.CreateBinding(this, IntelliPromptCompletionList.FilterToggleButtonStyleProperty, BindingMode.OneWay, null));
					stackPanel.Children.Add(filterToggleButton);

					// Fix margin of the last button
					if (index == toggleList.Count - 1) {
						filterToggleButton.Margin = new Thickness(1);
					}
				}

				// Wrap it in a border
				Border borderPanel = new Border();
				borderPanel.BorderThickness = new Thickness(0, 1, 0, 0);
				borderPanel.Child = stackPanel;
				borderPanel.Padding = new Thickness(1);
				borderPanel.SetBinding(Border.BorderBrushProperty, BrushFactory.CreateBinding(this, IntelliPromptCompletionList.FilterSeparatorStyleProperty, BindingMode.OneWay, null));
				panel = borderPanel;
			}

			if (tabList.Count > 0) {
				// Tab filters require an all tab filter
				if (allTabFilter == null) {
					throw new ArgumentException(SR.GetString(SRName.ExNoAllTabFilter));
				}

				TabPanelListBox tabPanelListBox = new TabPanelListBox();
				tabPanelListBox.Focusable = false;
				tabPanelListBox.IsTabStop = false;
				tabPanelListBox.SetBinding(FrameworkElement.StyleProperty, BrushFactory.CreateBinding(this, IntelliPromptCompletionList.FilterTabPanelStyleProperty, BindingMode.OneWay, null));

				// Hook loaded event
				if (IntelliPromptCompletionList.tabPanelListBoxLoaded == null) 
					IntelliPromptCompletionList.tabPanelListBoxLoaded = new RoutedEventHandler(OnTabPanelListBoxLoaded);
				tabPanelListBox.Loaded += IntelliPromptCompletionList.tabPanelListBoxLoaded;
				tabPanelListBox.SelectionChanged += new SelectionChangedEventHandler(OnTabPanelSelectionChangedEvent);

				// Add a tab for each filter
				for (int index = 0; index < tabList.Count; index++) {
					CompletionFilter filter = tabList[index];
					ListBoxItem tabItem = new ListBoxItem();
					tabItem.Content = filter.Content;
					tabItem.Tag = filter;
					tabItem.ToolTip = filter.ToolTip;
					tabPanelListBox.Items.Add(tabItem);
				}

				// Wrap it in a border
				Border borderTabListBox = new Border();
				borderTabListBox.BorderThickness = new Thickness(0, 1, 0, 0);
				borderTabListBox.Child = tabPanelListBox;
				borderTabListBox.SetBinding(Border.BorderBrushProperty, BrushFactory.CreateBinding(this, IntelliPromptCompletionList.FilterSeparatorStyleProperty, BindingMode.OneWay, null));
				separatorControl = borderTabListBox;
			}

			if (panel == null) return separatorControl;
			if (separatorControl == null) return panel;

			stackPanel = new StackPanel();
			stackPanel.Children.Add(panel);
			stackPanel.Children.Add(separatorControl);
			return stackPanel;
		}

		/// <summary>
		/// Deactivates all filters.
		/// </summary>
		private void ToggleFilters() {
			// Set off
			foreach (ICompletionFilter filter in this.Session.Filters) {
				filter.IsActive = false;
			}

			// Update
			this.RefreshItemWidth();
		}

		/// <summary>
		/// Returns the ItemListBoxItem that represents the specified item.
		/// </summary>
		/// <param name="item">The item from which to retrieve the corresponding <see cref="ListBoxItem"/>.</param>
		/// <returns>The item that corresponds to <paramref name="item"/>.</returns>
		internal ListBoxItem GetContainerForItem(ICompletionItem item) {
			if (this.itemListBox != null) {
				return this.itemListBox.ItemContainerGenerator.ContainerFromItem(item) as ListBoxItem;
			}
			return null;
		}

		/// <summary>
		/// Called when the deactivate filters command is executed.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">A <see cref="ExecutedRoutedEventArgs"/> that contains the event data.</param>
		private static void OnDeactivateFiltersCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
			IntelliPromptCompletionList control = (IntelliPromptCompletionList)sender;
			control.ToggleFilters();
		}

		/// <summary>
		/// Called when a filter should be applied and return if the item passes the filter.
		/// </summary>
		/// <param name="item">The item to filter.</param>
		/// <returns><see langword="true"/> if the item passes the filter; otherwise, <see langword="false"/>.</returns>
		private bool OnItemViewFilter(object item) {
			ICompletionItem completionItem = item as ICompletionItem;
			if (completionItem == null) return false;

			// Check for unmatched
			if (this.Session.CanFilterUnmatchedItems) {
				if (this.itemFilter == null) {
					this.itemFilter = new ItemFilter();
				}
				if (!this.itemFilter.Filter(this.Session, completionItem)) return false;
			}

			if (this.Session.Filters == null) return true;

			// Call each active filter
			foreach (ICompletionFilter filter in this.Session.Filters) {
				if (filter.IsActive) {
					if (!filter.Filter(this.Session, completionItem)) return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Occurs when a item list's item is double clicked.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">A MouseButtonEventArgs that contains the event data.</param>
		private void OnItemListBoxMouseDoubleClick(object sender, MouseButtonEventArgs e) {
			if (this.SelectedItem != null) this.Session.Commit();
		}

		/// <summary>
		/// Occurs when a preview mouse down event occurs on the <see cref="IntelliPromptCompletionList"/>.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">A MouseButtonEventArgs that contains the event data.</param>
		private void OnItemListBoxPreviewMouseDown(object sender, MouseButtonEventArgs e) {
			Visual source = e.OriginalSource as Visual;
			if (source == null) return;

			// Hide the description when the mouse is down over a scrollbar
			if (VisualTreeHelperExtended.GetCurrentOrAncestor(source, typeof(ScrollBar)) != null) {
				this.Session.CloseDescriptionTip();
				return;
			}

			// Attempt to get ListBoxItem under the mouse
			ListBoxItem item = VisualTreeHelperExtended.GetCurrentOrAncestor(source, typeof(ListBoxItem)) as ListBoxItem;
			if (item != null) {
				if (item.IsSelected) {
					if (IntelliPromptCompletionList.GetIsPartialSelection(item)) {
						// Clicking a partially selected item makes the selection full
						Session.Selection = new CompletionSelection(this.SelectedItem, CompletionSelectionState.Full);
					}
				}
			}
		}

		/// <summary>
		/// Occurs when a preview mouse up event occurs on the <see cref="IntelliPromptCompletionList"/>.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">A MouseButtonEventArgs that contains the event data.</param>
		private void OnItemListBoxPreviewMouseUp(object sender, MouseButtonEventArgs e) {
			Visual source = e.OriginalSource as Visual;
			if (source != null) {
				// Restart the description timer when the mouse is up over a scrollbar
				if (VisualTreeHelperExtended.GetCurrentOrAncestor(source, typeof(ScrollBar)) != null) {
					this.Session.RestartDescriptionTipTimer();
				}
			}
		}

		/// <summary>
		/// Occurs when a preview mouse wheel event occurs on the <see cref="IntelliPromptCompletionList"/>.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">A MouseWheelEventArgs that contains the event data.</param>
		private void OnItemListBoxPreviewMouseWheel(object sender, MouseWheelEventArgs e) {
			this.Session.RestartDescriptionTipTimer();
		}
		
		/// <summary>
		/// Occurs when an item list's selection has changed.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">A SelectionChangedEventArgs that contains the event data.</param>
		private void OnItemListBoxSelectionChanged(object sender, SelectionChangedEventArgs e) {
			// Return focus to the view
			if (BrushFactory.HasKeyboardFocusWithin(this)) {
				if (this.Session.View != null) this.Session.View.Focus();
			}

			// Raise event unless the template is being applied
			if (!this.isLoadedItemListBox) {
				EventHandler handler = this.SelectedItemChanged;
				if (handler != null) handler(this, e);
			}
		}

		/// <summary>
		/// Called when the selection in the tab panel list box has changed.
		/// </summary>
		/// <param name="sender">The event source.</param>
		/// <param name="e">A <see cref="SelectionChangedEventArgs"/> that contains the event data.</param>
		private void OnTabPanelSelectionChangedEvent(object sender, SelectionChangedEventArgs e) {
			TabPanelListBox filterListBox = sender as TabPanelListBox;
			if (filterListBox != null) {
				if (filterListBox.SelectedItem == null) return;
				CompletionFilter selectedFilter = ((ListBoxItem)filterListBox.SelectedItem).Tag as CompletionFilter;
				if (selectedFilter == null) return;
				
				string filterKeys = String.Empty;
				// Resolve the current filter to re-evaluate.
				foreach (ListBoxItem listBoxItem in filterListBox.Items) {
					CompletionFilter filter = listBoxItem.Tag as CompletionFilter;
					if ((filter != null) && (filter.DisplayMode == CompletionFilterDisplayMode.Tab)) {
						// Build the new filters.
						if (filterKeys.Length > 0) filterKeys += ",";
						if (object.ReferenceEquals(filter, selectedFilter))
							filterKeys += "+" + filter.Key;
						else
							filterKeys += "-" + filter.Key;
					}
				}
				// Update the filters.
				this.ToggleFilters(filterKeys);
			}
		}

		/// <summary>
		/// Called when the toggle filters command is executed.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="e">A <see cref="ExecutedRoutedEventArgs"/> that contains the event data.</param>
		private static void OnToggleFiltersCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
			IntelliPromptCompletionList control = (IntelliPromptCompletionList)sender;
			control.ToggleFilters(e.Parameter);
		}

		/// <summary>
		/// Raises a key event to the ItemListBox using the specified arguments.
		/// </summary>
		/// <param name="e">The <see cref="KeyEventArgs"/> to raise to the ItemListBox.</param>
		internal void RaiseKeyEventToItemListBox(KeyEventArgs e) {
			if (this.itemListBox != null) this.itemListBox.RaiseEvent(e);
		}

		/// <summary>
		/// Scrolls the specifed item into view to ensure it is visible.
		/// </summary>
		/// <param name="item">The item to scroll into view.</param>
		private void ScrollIntoView(ICompletionItem item) {
			if (this.itemListBox == null) return;
			if (item == null) return;

			this.itemListBox.Dispatcher.BeginInvoke(
				DispatcherPriority.Loaded, 
				new DispatcherOperationCallback(delegate(object obj) {
					if (this.itemListBox.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated) {
						int itemIndex = this.itemListBox.Items.IndexOf(item);
						ScrollViewer scrollViewer = VisualTreeHelperExtended.GetDescendant(this.itemListBox, typeof(ScrollViewer), 0) as ScrollViewer; 
						if (scrollViewer != null) {
							int offset = (int)scrollViewer.VerticalOffset;
							if ((offset >= 0) && (offset < this.itemListBox.Items.Count)) {
								if (itemIndex < offset) {
									scrollViewer.ScrollToVerticalOffset(itemIndex);
									return null;
								}

								// Ensure index is visible
								int visibleItemCount = (int)scrollViewer.ViewportHeight;
								if (itemIndex >= offset + visibleItemCount) {
									scrollViewer.ScrollToVerticalOffset(Math.Max(0, itemIndex - Math.Max(0, visibleItemCount - 1)));
									return null;
								}
							}
						}
					}

					// Fallback
					this.itemListBox.ScrollIntoView(item);
					return null;
				}), 
				null
			);
		}

		/// <summary>
		/// Gets the currently selected item.
		/// </summary>
		internal ICompletionItem SelectedItem {
			get {
				if (this.itemListBox != null) return this.itemListBox.SelectedItem as ICompletionItem;
				return null;
			}
		}

		/// <summary>
		/// Selects the specified <see cref="CompletionSelection"/> in the control.
		/// </summary>
		/// <param name="selection">The <see cref="CompletionSelection"/> to select.</param>
		internal void ApplySelection(CompletionSelection selection) {
			if (this.itemListBox == null) return;
			if (selection == null) return;

			SetIsPartialSelection(this.itemListBox, selection.State == CompletionSelectionState.Partial);
			this.itemListBox.SelectedItem = selection.Item;
			this.ScrollIntoView(selection.Item);
		}

		/// <summary>
		/// Selects the next item.
		/// </summary>
		internal void SelectNextItem() {
			if (this.itemListBox == null) return;
			if (this.itemListBox.SelectedIndex < this.itemListBox.Items.Count - 1) {
				this.itemListBox.SelectedIndex += 1;
			}
		}

		/// <summary>
		/// Selects the previous item.
		/// </summary>
		internal void SelectPreviousItem() {
			if (this.itemListBox == null) return;
			if (this.itemListBox.SelectedIndex > 0) {
				this.itemListBox.SelectedIndex -= 1;
			}
		}

		/// <summary>
		/// Toggles the specified string of filter keys.
		/// </summary>
		/// <param name="filterKeys">The list of filter keys.</param>
		private void ToggleFilters(object filterKeys) {
			string filterKeyString = (filterKeys != null ? filterKeys.ToString() : String.Empty);
			string[] filterArray = filterKeyString.Split(new char[] { ',' });
			this.UpdateFilters(filterArray);
		}

		/// <summary>
		/// Updates the specified range of filters.
		/// </summary>
		/// <param name="filterKeys">An <see cref="Array"/> of filter keys.</param>
		private void UpdateFilters(string[] filterKeys) {
			Dictionary<string, char> dictKeysToModifier = new Dictionary<string, char>();
			if (filterKeys != null) {
				foreach (string item in filterKeys) {
					if (item == null) continue;

					string key = item.Trim();
					char modifier = '\0';

					// Check for using + as a modifier for AND
					if (key.StartsWith("+", StringComparison.Ordinal)) {
						modifier = '+';
						key = key.Substring(1);
					}
					// Check for using - as a modifier for NOT
					if (key.StartsWith("-", StringComparison.Ordinal)) {
						modifier = '-';
						key = key.Substring(1);
					}

					if (key.Length > 0) dictKeysToModifier[key] = modifier;
				}
			}

			// Update each filter that was specified
			foreach (ICompletionFilter filter in this.Session.Filters) {
				char modifierType;
				if (dictKeysToModifier.TryGetValue(filter.Key, out modifierType)) {
					switch (modifierType) {
						case '+':
							filter.IsActive = true;
							break;
						case '-':
							filter.IsActive = false;
							break;
						default:
							filter.IsActive = !filter.IsActive;
							break;
					}
				}
			}

			// Update the list.
			this.RefreshItemWidth();
		}

		/// <summary>
		/// Gets the filtered items.
		/// </summary>
		public ICollectionView FilteredItems {
			get { return this.itemsViewSource.View; }
		}

		/// <summary>
		/// Gets or sets the element that displays the filters.
		/// </summary>
		public UIElement FilterElement {
			get { return (UIElement)this.GetValue(IntelliPromptCompletionList.FilterElementProperty); }
			set { this.SetValue(IntelliPromptCompletionList.FilterElementProperty, value); }
		}

		/// <summary>
		/// Gets or sets the style to use for filter separators.
		/// </summary>
		/// <remarks>Default is <see langword="null"/>.</remarks>
		public Style FilterSeparatorStyle {
			get { return (Style)this.GetValue(IntelliPromptCompletionList.FilterSeparatorStyleProperty); }
			set { this.SetValue(IntelliPromptCompletionList.FilterSeparatorStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the style to use for tab panels.
		/// </summary>
		/// <remarks>Default is <see langword="null"/>.</remarks>
		public Style FilterTabPanelStyle {
			get { return (Style)this.GetValue(IntelliPromptCompletionList.FilterTabPanelStyleProperty); }
			set { this.SetValue(IntelliPromptCompletionList.FilterTabPanelStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the style to use for toggle buttons.
		/// </summary>
		/// <remarks>Default is <see langword="null"/>.</remarks>
		public Style FilterToggleButtonStyle {
			get { return (Style)this.GetValue(IntelliPromptCompletionList.FilterToggleButtonStyleProperty); }
			set { this.SetValue(IntelliPromptCompletionList.FilterToggleButtonStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the horizontal offset.
		/// </summary>
		/// <value>The horizontal offset.</value>
		public double HorizontalOffset {
			get { return (double)this.GetValue(IntelliPromptCompletionList.HorizontalOffsetProperty); }
			set { this.SetValue(IntelliPromptCompletionList.HorizontalOffsetProperty, value); }
		}

		/// <summary>
		/// Gets the value of the <see cref="IsPartialSelectionProperty"/> attached property for the specified object.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> from which to read <see cref="IsPartialSelectionProperty"/>.</param>
		/// <returns>The value of the <see cref="IsPartialSelectionProperty"/> attached property.</returns>
		[AttachedPropertyBrowsableForType(typeof(System.Windows.Controls.ListBox))]
		public static bool GetIsPartialSelection(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException("obj");
			return (bool)obj.GetValue(IntelliPromptCompletionList.IsPartialSelectionProperty);
		}
		/// <summary>
		/// Sets the value of the <see cref="IsPartialSelectionProperty"/> attached property for the specified object.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> to which to write <see cref="IsPartialSelectionProperty"/>.</param>
		/// <param name="value">The value of the <see cref="IsPartialSelectionProperty"/> attached property.</param>
		private static void SetIsPartialSelection(DependencyObject obj, bool value) {
			if (obj == null) throw new ArgumentNullException("obj");
			obj.SetValue(IntelliPromptCompletionList.supportingIsPartialSelectionPropertyKey, value);
		}

		/// <summary>
		/// Gets or sets the style used by the item list's item containers.
		/// </summary>
		/// <remarks>Default is <see langword="null"/>.</remarks>
		public Style ItemListItemContainerStyle {
			get { return (Style)this.GetValue(IntelliPromptCompletionList.ItemListItemContainerStyleProperty); }
			set { this.SetValue(IntelliPromptCompletionList.ItemListItemContainerStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets custom logic for choosing a style for an item list's item containers.
		/// </summary>
		/// <remarks>Default is <see langword="null"/>.</remarks>
		public StyleSelector ItemListItemContainerStyleSelector {
			get { return (StyleSelector)this.GetValue(IntelliPromptCompletionList.ItemListItemContainerStyleSelectorProperty); }
			set { this.SetValue(IntelliPromptCompletionList.ItemListItemContainerStyleSelectorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="DataTemplate"/> used to display each item in the item list.
		/// </summary>
		/// <remarks>Default is <see langword="null"/>.</remarks>
		public DataTemplate ItemListItemTemplate {
			get { return (DataTemplate)this.GetValue(IntelliPromptCompletionList.ItemListItemTemplateProperty); }
			set { this.SetValue(IntelliPromptCompletionList.ItemListItemTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets a template selector for item lists.
		/// </summary>
		/// <remarks>Default is <see langword="null"/>.</remarks>
		public DataTemplateSelector ItemListItemTemplateSelector {
			get { return (DataTemplateSelector)this.GetValue(IntelliPromptCompletionList.ItemListItemTemplateSelectorProperty); }
			set { this.SetValue(IntelliPromptCompletionList.ItemListItemTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Returns the current width for each item in the item list.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> from which to read <see cref="ItemListItemWidthProperty"/>.</param>
		/// <returns>The width for each item in the item list.</returns>
		public static double GetItemListItemWidth(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException("obj");
			return (double)obj.GetValue(IntelliPromptCompletionList.ItemListItemWidthProperty);
		}
		/// <summary>
		/// Sets the width for each completion item in the item list.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> to which to write <see cref="IntelliPromptCompletionList.ItemListItemWidthProperty"/>.</param>
		/// <param name="value">The width for each completion item in the item list.</param>
		private static void SetItemListItemWidth(DependencyObject obj, double value) {
			if (obj == null) throw new ArgumentNullException("obj");
			obj.SetValue(IntelliPromptCompletionList.itemListItemWidthPropertyKey, value);
		}

		/// <summary>
		/// Gets or sets the <see cref="DataTemplate"/> used to display if no items are available to match.
		/// </summary>
		/// <remarks>Default is <see langword="null"/>.</remarks>
		public DataTemplate NoItemsTemplate {
			get { return (DataTemplate)this.GetValue(IntelliPromptCompletionList.NoItemsTemplateProperty); }
			set { this.SetValue(IntelliPromptCompletionList.NoItemsTemplateProperty, value); }
		}

		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call
		/// <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();

			// Detach prior events
			if (this.itemListBox != null) {
				this.itemListBox.MouseDoubleClick -= new MouseButtonEventHandler(this.OnItemListBoxMouseDoubleClick);
				this.itemListBox.PreviewMouseDown -= new MouseButtonEventHandler(this.OnItemListBoxPreviewMouseDown);
				this.itemListBox.PreviewMouseUp -= new MouseButtonEventHandler(this.OnItemListBoxPreviewMouseUp);
				this.itemListBox.PreviewMouseWheel -= new MouseWheelEventHandler(this.OnItemListBoxPreviewMouseWheel);
				this.itemListBox.SelectionChanged -= new SelectionChangedEventHandler(this.OnItemListBoxSelectionChanged);
			}

			// Get template parts
			this.itemListBox = this.GetTemplateChild(ItemListBoxPartName) as ListBox;

			if (this.itemListBox != null) {
				// Attach events
				this.itemListBox.MouseDoubleClick += new MouseButtonEventHandler(this.OnItemListBoxMouseDoubleClick);
				this.itemListBox.PreviewMouseDown += new MouseButtonEventHandler(this.OnItemListBoxPreviewMouseDown);
				this.itemListBox.PreviewMouseUp += new MouseButtonEventHandler(this.OnItemListBoxPreviewMouseUp);
				this.itemListBox.PreviewMouseWheel += new MouseWheelEventHandler(this.OnItemListBoxPreviewMouseWheel);
				this.itemListBox.SelectionChanged += new SelectionChangedEventHandler(this.OnItemListBoxSelectionChanged);
				this.isLoadedItemListBox = true;

				try {
					// Check the session for a selection
					if (this.Session.Selection != null) {
						// Select
						this.ApplySelection(this.Session.Selection);
					}
					else {
						ICompletionItem selectedItem = this.itemListBox.SelectedItem as ICompletionItem;
						if (selectedItem != null) this.Session.Selection = new CompletionSelection(selectedItem, CompletionSelectionState.Partial);
					}

					// Update item cache
					this.itemWidths.Clear();
					this.UpdateItemListItemWidth();
				}
				finally {
					this.isLoadedItemListBox = false;
				}
			}
		}

		/// <summary>
		/// Called when the mouse button is released over the <see cref="IntelliPromptCompletionList"/>.
		/// </summary>
		/// <param name="e">A <see cref="MouseButtonEventArgs"/> that contains the event data.</param>
		protected override void OnPreviewMouseUp(MouseButtonEventArgs e) {
			base.OnPreviewMouseUp(e);

			// The completion view may need focus since IntelliPromptCompletionList.IsKeyboardFocusWithin may have been set false earlier on mouse down
			if (this.IsKeyboardFocusWithin) {
				if (this.Session.View != null) this.Session.View.Focus();
			}
		}

		/// <summary>
		/// Gets the current <see cref="ICompletionSession"/> for the specified object.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> from which to read the <see cref="IntelliPromptCompletionList.SessionProperty"/>.</param>
		/// <returns>The current <see cref="ICompletionSession"/> for the specified object.</returns>
		public static ICompletionSession GetSession(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException("obj");
			return (ICompletionSession)obj.GetValue(IntelliPromptCompletionList.SessionProperty);
		}
		/// <summary>
		/// Sets the current <see cref="ICompletionSession"/> for the specified object.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> to which to write <see cref="IntelliPromptCompletionList.SessionProperty"/>.</param>
		/// <param name="value">The current <see cref="ICompletionSession"/> for the specified object.</param>
		private static void SetSession(DependencyObject obj, ICompletionSession value) {
			if (obj == null) throw new ArgumentNullException("obj");
			obj.SetValue(IntelliPromptCompletionList.sessionPropertyKey, value);
		}

		/// <summary>
		/// Gets the associated <see cref="ICompletionSession"/>.
		/// </summary>
		public ICompletionSession Session {
			get { return (ICompletionSession)this.GetValue(IntelliPromptCompletionList.SessionProperty); }
			private set { this.SetValue(IntelliPromptCompletionList.sessionPropertyKey, value); }
		}

		/// <summary>
		/// Returns the current typed text for the specified object.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> from which to read the <see cref="IntelliPromptCompletionList.TypedTextProperty"/>.</param>
		/// <returns>The current typed text for the specified object.</returns>
		public static string GetTypedText(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException("obj");
			return (string)obj.GetValue(IntelliPromptCompletionList.TypedTextProperty);
		}
		internal static void SetTypedText(DependencyObject obj, string value) {
			if (obj == null) throw new ArgumentNullException("obj");
			obj.SetValue(IntelliPromptCompletionList.typedTextKey, value);
		}


		/// <summary>
		/// Occurs when the <see cref="TabPanelListBox"/> is loaded.
		/// </summary>
		/// <param name="sender">The event source.</param>
		/// <param name="e">A <see cref="RoutedEventArgs"/> that contains the event data.</param>
		private static void OnTabPanelListBoxLoaded(object sender, RoutedEventArgs e) {
			ListBox listBox = sender as ListBox;
			listBox.Dispatcher.BeginInvoke(
				DispatcherPriority.Send,
				new DispatcherOperationCallback(delegate(object obj) {
					if (listBox.SelectedIndex == -1) listBox.SelectedIndex = 0;
					return null;
				}), 
				null
			);
		}

		private class TabPanelListBox : ListBox {
			public TabPanelListBox() {
			}
		}
	}
}
