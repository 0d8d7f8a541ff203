/*
 * Maps an empty string to null toward the target and null back to an empty string toward the
 * source. Every other value, including whitespace-only strings, passes through unchanged.
 */
namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	[System.Windows.Data.ValueConversion(typeof(string), typeof(object))]
	public class StringEmptyToNullConverter : System.Windows.Data.IValueConverter {
		
		/// <summary>
		/// A single shared instance, so bindings need not create their own converter.
		/// </summary>
		public static StringEmptyToNullConverter Instance {
			get => instance;
		}
		
		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			string text = value as string;
			if (text != null && text.Length == 0)
				return null;
			return value;
		}
		
		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			if (value == null) return string.Empty;
			return value;
		}
		
		private static readonly StringEmptyToNullConverter instance = new StringEmptyToNullConverter();
	}
}
