using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

#pragma warning disable 1591

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/////////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Base class for a <see cref="IDataFilter"/> that works with a <see cref="IDataAccessor"/>.
	/// </summary>
	public abstract class DataFilter : FrameworkElement, IDataFilter, Windows.ILogicalParent {

		/// <summary>
		/// Identifies the <see cref="FilterChanged"/> routed event.
		/// </summary>
		public static readonly RoutedEvent FilterChangedEvent;

		/// <summary>
		/// Initializes static resources for the <see cref="DataFilter"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static DataFilter() {
			DataFilter.FilterChangedEvent = EventManager.RegisterRoutedEvent("FilterChanged", RoutingStrategy.Bubble, typeof(EventHandler<RoutedEventArgs>), typeof(DataFilter));
			FrameworkElement.IsEnabledProperty.OverrideMetadata(typeof(DataFilter), new FrameworkPropertyMetadata(true, OnIsEnabledPropertyChanged));
		}

		/// <summary>
		/// Adds a specified child object to the <see cref="DataFilter"/> object.
		/// </summary>
		/// <param name="child">The child logical object to add to the parent.</param>
		/// <remarks>
		/// Indirectly calls.
		/// <see cref="AddLogicalChild"/>.
		/// </remarks>
		void ILogicalParent.AddLogicalChild(object child) {
			this.AddLogicalChild(child);
		}

		/// <summary>
		/// Removes a specified child object to the <see cref="DataFilter"/> object.
		/// </summary>
		/// <param name="child">The child logical object to remove.</param>
		/// <remarks>
		/// Indirectly calls.
		/// <see cref="RemoveLogicalChild"/>.
		/// </remarks>
		void ILogicalParent.RemoveLogicalChild(object child) {
			this.RemoveLogicalChild(child);
		}

		/// <summary>
		/// Gets a value indicating whether the parent's <see cref="FilterChanged"/> event has been temporarily suspended.
		/// </summary>
		/// <value><c>true</c> if the parent's <see cref="FilterChanged"/> event has been temporarily suspended; otherwise, <c>false</c>.</value>
		private bool IsParentFilterChangedEventSuppressed {
			get {
				var parent = this.Parent as DataFilter;
				if (parent != null)
					return parent.IsFilterChangedEventSuppressed;
				return false;
			}
		}


		/// <summary>
		/// Called when the <see cref="FrameworkElement.IsEnabled"/> property changes.
		/// </summary>
		private static void OnIsEnabledPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
			var item = (DataFilter)sender;
			if (!item.IsParentFilterChangedEventSuppressed)
				item.OnFilterChanged(true);
		}

		/// <summary>
		/// Occurs when a <see cref="DataFilter"/> has changed and it should be reapplied.
		/// </summary>
		[Description("Occurs when a DataFilter has changed and it should be reapplied.")]
		public event EventHandler<RoutedEventArgs> FilterChanged {
			add { this.AddHandler(DataFilter.FilterChangedEvent, value); }
			remove { this.RemoveHandler(DataFilter.FilterChangedEvent, value); }
		}

		/// <summary>
		/// Applies the filter to the specified data accessor.
		/// </summary>
		/// <param name="dataAccessor">The <see cref="IDataAccessor"/> to filter.</param>
		/// <returns><c>true</c> if the data accessor is filtered out (not shown); otherwise, <c>false</c>.</returns>
		public abstract bool Filter(IDataAccessor dataAccessor);

		/// <summary>
		/// Gets a value indicating whether the <see cref="FilterChanged"/> event has been temporarily suspended.
		/// </summary>
		/// <value><c>true</c> if the <see cref="FilterChanged"/> event has been temporarily suspended; otherwise, <c>false</c>.</value>
		protected virtual bool IsFilterChangedEventSuppressed {
			get {
				if (!this.IsEnabled)
					return true;
				return this.IsParentFilterChangedEventSuppressed;
			}
		}

		/// <summary>
		/// Indicates that the filter has changed.
		/// </summary>
		protected void OnFilterChanged() {
			this.OnFilterChanged(false);
		}

		/// <summary>
		/// Indicates that the filter has changed.
		/// </summary>
		/// <param name="force"><c>true</c> to force the event to occur; otherwise, <c>false</c>.</param>
		protected virtual void OnFilterChanged(bool force) {
			if ((force) || (!this.IsFilterChangedEventSuppressed)) {
				this.RaiseEvent(new RoutedEventArgs(DataFilter.FilterChangedEvent, this));
			}
		}

	}

}
