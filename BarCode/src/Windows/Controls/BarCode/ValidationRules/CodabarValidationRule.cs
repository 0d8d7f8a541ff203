/*
 * Checks Codabar text typed into a bound WPF control. The text needs a start and a stop character
 * from the symbology's start/stop set, with characters from its full set in between. Non-string
 * values, null included, pass as valid.
 */
using System;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.BarCode.ValidationRules {
	/// <summary>
	///  Provides a validation rule for Codabar barcodes.
	/// </summary>
	public partial class CodabarValidationRule : ValidationRule {
		/// <inheritdoc />
		public override ValidationResult Validate(object value, CultureInfo cultureInfo) {
			if (value is string valueString) {
				// Two characters or fewer leave no room for data. So "AB" fails here, while "A1B"
				// goes on to the start and stop checks.
				if (valueString.Length <= 2) {
					return new ValidationResult(false, Translate("Codabar_StartStopRequired"));
				}
				else {
					var startStopChars = CodabarSymbology.StartStopCharacters;
					// Verify the start of the barcode
					if (startStopChars.IndexOf(valueString[0]) == -1) {
						return new ValidationResult(false, string.Format(CultureInfo.CurrentCulture, Translate("Codabar_StartStopInvalid"), valueString));
					}
					// Validate the stop character
					else if (startStopChars.IndexOf(valueString[valueString.Length - 1]) == -1) {
						return new ValidationResult(false, string.Format(CultureInfo.CurrentCulture, Translate("Codabar_StartStopInvalid"), valueString));
					}
					else {
						var symbols = CodabarSymbology.FullCharacterSet;
						// Only the inner characters are scanned, because index 0 and the last
						// index were checked against the start/stop set above.
						for (int charIndex = 1; charIndex < valueString.Length - 1; charIndex++) {
							char c = valueString[charIndex];
							if (symbols.IndexOf(c) == -1) {
								return new ValidationResult(false, string.Format(CultureInfo.CurrentCulture, Translate("Codabar_InvalidSymbol"), valueString, c));
							}
						}
					}
				}
			}

			return ValidationResult.ValidResult;
		}
	}
}
