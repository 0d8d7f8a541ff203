using System;
using System.Globalization;
using System.Windows.Data;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Converts several <see cref="Boolean"/> values into one, which is <c>true</c> when any of them is <c>true</c>.
	/// </summary>
	public class BooleanOrConverter : IMultiValueConverter {

		/// <summary>
		/// Converts the source values: the result is <c>true</c> when any value is the <see cref="Boolean"/> <c>true</c>.
		/// </summary>
		/// <param name="values">The source values.</param>
		/// <param name="targetType">The type of the target property.</param>
		/// <param name="parameter">The converter parameter (not used).</param>
		/// <param name="culture">The culture (not used).</param>
		/// <returns>A boxed <see cref="Boolean"/>.</returns>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
			if (values != null) {
				foreach (object value in values) {
					if ((value is bool) && (bool)value)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Converting back is not supported: one <c>false</c> or <c>true</c> does not tell the source values.
		/// </summary>
		/// <param name="value">The target value.</param>
		/// <param name="targetTypes">The types of the source properties.</param>
		/// <param name="parameter">The converter parameter.</param>
		/// <param name="culture">The culture.</param>
		/// <returns>Never returns.</returns>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
			throw new NotSupportedException();
		}

	}

}
