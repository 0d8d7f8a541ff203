using System;
using System.Globalization;
using System.Windows.Data;

namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Converts a boolean to a <see cref="LedState"/> state.
	/// </summary>
	public class BooleanToLedStateConverter : IValueConverter {

		private LedState _falseState;
		private LedState _trueState;

		/// <summary>
		/// Converts a value. 
		/// </summary>
		/// <param name="value">The value produced by the binding source.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>A converted value.If the method returns null, the valid null value is used.</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			bool boolValue = false;
			if (value is bool) {
				boolValue = (bool)value;
			}
			else if (value is Nullable<bool>) {
				Nullable<bool> nullableBool = (Nullable<bool>)value;
				if (nullableBool.HasValue)
					boolValue = nullableBool.Value;
				else
					boolValue = false;
			}

			return boolValue ? this.TrueState : this.FalseState;
		}

		/// <summary>
		/// Converts a value. 
		/// </summary>
		/// <param name="value">The value that is produced by the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>A converted value.If the method returns null, the valid null value is used.</returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			if (value is LedState)
				return (this.TrueState == (LedState)value);
			return false;
		}

		/// <summary>
		/// Gets or sets the <see cref="LedState"/> for a false boolean value.
		/// </summary>
		/// <value>The <see cref="LedState"/> for a false boolean value.</value>
		public LedState FalseState {
			get {
				return this._falseState;
			}
			set {
				this._falseState = value;
			}
		}


		/// <summary>
		/// Gets or sets the <see cref="LedState"/> for a true boolean value.
		/// </summary>
		/// <value>The <see cref="LedState"/> for a true boolean value.</value>
		public LedState TrueState {
			get {
				return this._trueState;
			}
			set {
				this._trueState = value;
			}
		}

	}
}
