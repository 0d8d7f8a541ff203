using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.BarCode.ValidationRules
{
	/// <summary>
	/// Provides validation rules for the <see cref="UpcA"/> symbology.
	/// </summary>
	public class UpcAValidationRule: ValidationRule
	{
		/// <summary>
		/// When overridden in a derived class, performs validation checks on a value.
		/// </summary>
		/// <param name="value">The value from the binding target to check.</param>
		/// <param name="cultureInfo">The culture to use in this rule.</param>
		/// <returns>
		/// A <see cref="ValidationResult"/> object.
		/// </returns>
		public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
		{
			String stringValue = value as String;
			if (stringValue == null) return ValidationResult.ValidResult;
			else
			{
				// Validate the UpcA length
				if (stringValue.Length != 11) return new ValidationResult(false, String.Format(CultureInfo.CurrentCulture, /* <translate key="AcConAcRes.BarCodeExceptions.UpcA.InvalidValue"/> */ Resources.GetString(Resources.AcConAcResBarCodeExceptionsUpcAInvalidValue)/* </translate> */, stringValue));

				String validDigits = /* <translate key="CommonAcRes.BarCodeExceptions.DecimalDigits"/> */ Resources.GetString(Resources.CommonAcResBarCodeExceptionsDecimalDigits)/* </translate> */;
				foreach (Char digit in stringValue)
				{
					if (validDigits.IndexOf(digit) == -1) return new ValidationResult(false, String.Format(CultureInfo.CurrentCulture, /* <translate key="CommonAcRes.BarCodeExceptions.NonNumericValue"/> */ Resources.GetString(Resources.CommonAcResBarCodeExceptionsNonNumericValue)/* </translate> */, stringValue, digit));
				}
			}

			return ValidationResult.ValidResult;
		}
	}
}
