using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

#pragma warning disable 1591

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/////////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Represents a <see cref="IDataFilter"/> that filters based on a string value.
	/// </summary>
	public abstract class StringFilterBase : DataFilter {

		/// <summary>
		/// Identifies the <see cref="Value"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ValueProperty;

		/// <summary>
		/// Initializes a new instance of the <see cref="StringFilterBase"/> class.
		/// </summary>
		protected StringFilterBase() {}

		/// <summary>
		/// Initializes static resources for the <see cref="StringFilterBase"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static StringFilterBase() {
			StringFilterBase.ValueProperty = DependencyProperty.Register("Value", typeof(string), typeof(StringFilterBase), new FrameworkPropertyMetadata(null, OnValuePropertyChanged));
		}

		/// <summary>
		/// Called when the <see cref="Value"/> property changes.
		/// </summary>
		private static void OnValuePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
			var item = (StringFilterBase)sender;
			item.OnFilterChanged();
		}

		/// <summary>
		/// Applies the filter based on the provided source value.
		/// </summary>
		/// <param name="source">The source value on which to filter.</param>
		/// <returns><c>true</c> if the source value does not contain the <see cref="Value"/> (ignoring case); otherwise, <c>false</c>.</returns>
		protected bool Filter(string source) {
			string value = this.Value;
			if (string.IsNullOrEmpty(value))
				return false;
			if (source == null)
				return true;
			return (source.IndexOf(value, StringComparison.CurrentCultureIgnoreCase) < 0);
		}

		/// <summary>
		/// Gets or sets the text a source value must contain to pass through this filter.
		/// </summary>
		/// <value>The text a source value must contain; <c>null</c> or empty lets every value pass.</value>
		public string Value {
			get { return (string)this.GetValue(StringFilterBase.ValueProperty); }
			set { this.SetValue(StringFilterBase.ValueProperty, value); }
		}

	}

}
