namespace QuaneniaSoftware.Windows.Controls.Gauge {
	#region Imports

	using QuaneniaSoftware.Windows.Data;
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Data;

	#endregion

	/// <summary>
	/// Converts a double value to it's cumulative average.
	/// </summary>
	[ValueConversion(typeof(double), typeof(double))]
	public class DoubleAverageConverter : DependencyObject, IValueConverter {

		// DependencyProperty definitions
		public static readonly DependencyProperty ValueCountProperty = DependencyProperty.Register(
			"ValueCount",
			typeof(int),
			typeof(DoubleAverageConverter),
			new FrameworkPropertyMetadata(-1, new PropertyChangedCallback(OnValueCountChanged)),
			new ValidateValueCallback(ValidateValueCount)
		);

		private Queue<double> queue = null;
		private double result = 0;
		private int valueCount = 0;

		/// <summary>
		/// Gets or sets the number of values to include in the average.
		/// </summary>
		/// <value>The number of values to include in the average.</value>
		public int ValueCount {
			get { return (int)GetValue(ValueCountProperty); }
			set { SetValue(ValueCountProperty, value); }
		}

		/// <summary>
		/// Converts a double value to it's cumulative average.
		/// </summary>
		/// <param name="value">The value produced by the binding source.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>A converted value. If the method returns <c>null</c>, the valid null value is used.</returns>
		/// <exception cref="ArgumentException">If the <paramref name="value" /> is not a double.</exception>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {

			// Check for an invalid value
			if (!(value is double))
				throw new ArgumentException(Resources.GetString("QuaneniaGauge_PropertyValueCannotBeNull"));

			// Check if ValueCount of -1 was set
			if (ValueCount == -1) {
				// Increment the value count
				valueCount++;

				// Return the average result
				result += (((double)value) - result) / valueCount;
				return result;
			}

			// Check if no queue exists yet
			if (queue == null)
				queue = new Queue<double>(ValueCount);

			// Add the value to the queue
			queue.Enqueue((double)value);

			// Check if the queue should be truncated
			while (queue.Count > ValueCount)
				queue.Dequeue();

			// Calculate the average result
			double total = 0;
			using (Queue<double>.Enumerator enumerator = queue.GetEnumerator())
				while (enumerator.MoveNext())
					total += enumerator.Current;

			if (queue.Count == 0)
				return 0d;
			return total / queue.Count;
		}

		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <param name="value">The value that is produced by the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>
		/// A converted value. If the method returns <c>null</c>, the valid null value is used.
		/// </returns>
		/// <exception cref="NotImplementedException">Always thrown.</exception>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			throw new NotImplementedException();
		}

		/// <summary>
		/// Called when the value of one of the static dependency properties is changed.
		/// </summary>
		/// <param name="d">The <see cref="DependencyObject" /> on which the property has been changed.</param>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs" />.</param>
		private static void OnValueCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			DoubleAverageConverter instance = (DoubleAverageConverter)d;

			// Check if a value of -1 is set
			if (instance.ValueCount == -1) {
				instance.queue = null;
				return;
			}

			instance.result = 0;
			instance.valueCount = 0;
		}

		/// <summary>
		/// Returns whether or not the specified value is valid.
		/// </summary>
		/// <param name="value">The value to validate.</param>
		/// <returns><c>true</c> if the value is valid; otherwise, <c>false</c>.</returns>
		private static bool ValidateValueCount(object value) {
			return ValidationHelper.ValidateInt32IsBetweenInclusive(value, -1, int.MaxValue);
		}
	}
}
