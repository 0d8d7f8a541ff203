using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.BarCode.ValidationRules
{
	/// <summary>
	/// Provides validation rules for the <see cref="UpcE"/> symbology.
	/// </summary>
	public class UpcEValidationRule: ValidationRule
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
				// Validate the UPC-E length
				var dataStringLength = stringValue.Length;
				if (dataStringLength != 7)
					return new ValidationResult(false, String.Format(CultureInfo.CurrentCulture, /* <translate key="AcConAcRes.BarCodeExceptions.UpcE.InvalidValue"/> */ Resources.GetString(Resources.AcConAcResBarCodeExceptionsUpcEInvalidValue)/* </translate> */, stringValue));

				// Validate the UPC-E first character
				if ("01".IndexOf(stringValue[0]) == -1)
					return new ValidationResult(false, String.Format(CultureInfo.CurrentCulture, /* <translate key="AcConAcRes.BarCodeExceptions.UpcE.InvalidFirstCharacter"/> */ Resources.GetString(Resources.AcConAcResBarCodeExceptionsUpcEInvalidFirstCharacter)/* </translate> */, stringValue));

				// Validate the rest of the characters to be digits
				const String validDigits = "0123456789";
				for (int index = 0; index < dataStringLength; index++)
				{
					var digit = stringValue[index];
					if (validDigits.IndexOf(digit) == -1)
						return new ValidationResult(false, String.Format(CultureInfo.CurrentCulture, /* <translate key="CommonAcRes.BarCodeExceptions.NonNumericValue"/> */ Resources.GetString(Resources.CommonAcResBarCodeExceptionsNonNumericValue)/* </translate> */, stringValue, digit));
				}
			}

			return ValidationResult.ValidResult;
		}
	}
}
