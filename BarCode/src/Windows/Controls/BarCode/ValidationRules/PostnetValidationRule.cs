/*
 * Checks a POSTNET code: hyphens are dropped, the remaining text must be 5, 9 or 11 characters
 * long, and each character must be in the symbology's full set. Non-string values pass.
 */
using System;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

using QuaneniaSoftware.Windows.Controls.BarCode.ValidationRules;

namespace QuaneniaSoftware.Windows.Controls.BarCode.ValidationRules {
	/// <summary>
	/// Provides a validation rule for POSTNET barcodes.
	/// </summary>
	public partial class PostnetValidationRule : ValidationRule {
		/// <inheritdoc />
		public override ValidationResult Validate(object value, CultureInfo cultureInfo) {
			if (value is string valueString) {
				// Stripping hyphens first lets "12345-6789" count as 9 characters. The error
				// messages below show the stripped text.
				valueString = valueString.Replace("-", string.Empty);

				// Verify string length
				if ((valueString.Length != 5) && (valueString.Length != 9) && (valueString.Length != 11)) {
					return new ValidationResult(false, string.Format(CultureInfo.CurrentCulture, Translate("Postnet_Length"), valueString));
				}

				var symbols = PostnetSymbology.FullCharacterSet;
				foreach (char c in valueString) {
					if (symbols.IndexOf(c) == -1) {
						return new ValidationResult(false, string.Format(CultureInfo.CurrentCulture, Translate("Postnet_InvalidSymbol"), valueString, c));
					}
				}
			}

			return ValidationResult.ValidResult;
		}
	}
}
