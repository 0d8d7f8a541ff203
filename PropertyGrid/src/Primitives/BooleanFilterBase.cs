using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

#pragma warning disable 1591

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/////////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Represents a <see cref="IDataFilter"/> that filters based on a bool value.
	/// </summary>
	public abstract class BooleanFilterBase : DataFilter {

		/// <summary>
		/// Identifies the <see cref="Operation"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty OperationProperty;

		/// <summary>
		/// Identifies the <see cref="Value"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ValueProperty;

		/// <summary>
		/// Initializes a new instance of the <see cref="BooleanFilterBase"/> class.
		/// </summary>
		protected BooleanFilterBase() {}

		/// <summary>
		/// Initializes static resources for the <see cref="BooleanFilterBase"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static BooleanFilterBase() {
			BooleanFilterBase.OperationProperty = DependencyProperty.Register("Operation", typeof(BooleanFilterOperation), typeof(BooleanFilterBase), new FrameworkPropertyMetadata(BooleanFilterOperation.Equals, OnOperationPropertyChanged));
			BooleanFilterBase.ValueProperty = DependencyProperty.Register("Value", typeof(bool), typeof(BooleanFilterBase), new FrameworkPropertyMetadata(true, OnValuePropertyChanged));
		}

		/// <summary>
		/// Called when the <see cref="Operation"/> property changes.
		/// </summary>
		private static void OnOperationPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
			var item = (BooleanFilterBase)sender;
			item.OnFilterChanged();
		}

		/// <summary>
		/// Called when the <see cref="Value"/> property changes.
		/// </summary>
		private static void OnValuePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
			var item = (BooleanFilterBase)sender;
			item.OnFilterChanged();
		}

		/// <summary>
		/// Applies the filter based on the provided source value.
		/// </summary>
		/// <param name="source">The source value on which to filter.</param>
		/// <returns><c>true</c> if the source value does not satisfy the operation; otherwise, <c>false</c>.</returns>
		protected bool Filter(bool source) {
			bool value = this.Value;
			BooleanFilterOperation manipulator = this.Operation;
			switch (manipulator) {
				case BooleanFilterOperation.Equals:  return !(source == value);
				case BooleanFilterOperation.NotEquals:  return (source == value);
				case BooleanFilterOperation.And:  return !((source == true) && (value == true));
				case BooleanFilterOperation.Or:  return !((source == true) || (value == true));
				case BooleanFilterOperation.Xor:  return !(source ^ value);
			}
			return false;
		}

		/// <summary>
		/// Gets or sets a value indicating whether a data accessor will pass through this filter.
		/// </summary>
		/// <value>A value indicating whether a data accessor will pass through this filter.</value>
		public BooleanFilterOperation Operation {
			get { return (BooleanFilterOperation)this.GetValue(BooleanFilterBase.OperationProperty); }
			set { this.SetValue(BooleanFilterBase.OperationProperty, value); }
		}

		/// <summary>
		/// Gets or sets the value that will be used for filtering a data accessor.
		/// </summary>
		/// <value>The value that will be used for filtering a data accessor.</value>
		[SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
		public bool Value {
			get { return (bool)this.GetValue(BooleanFilterBase.ValueProperty); }
			set { this.SetValue(BooleanFilterBase.ValueProperty, value); }
		}

	}

}
