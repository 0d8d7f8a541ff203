/*
 * Checks Code 128 text character by character and reports the first character that is in neither
 * the full character set nor the non-keyboard set. Empty strings and non-string values pass.
 */
using System;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

using QuaneniaSoftware.Windows.Controls.BarCode.ValidationRules;

namespace QuaneniaSoftware.Windows.Controls.BarCode.ValidationRules {
	/// <summary>
	/// Provides a validation rule for Code 128 barcodes.
	/// </summary>
	public partial class Code128ValidationRule : ValidationRule {
		/// <inheritdoc />
		public override ValidationResult Validate(object value, CultureInfo cultureInfo) {
			if (value is string valueString) {
				var symbols = Code128Symbology.GetFullCharacterSet();
				var nonKeyboardSymbols = Code128Symbology.GetNonKeyboardCharacters();
				foreach (char c in valueString) {
					// A character is rejected only when both lookups return -1, so a match in
					// either set makes it valid.
					if ((symbols.IndexOf(c) == -1) && (nonKeyboardSymbols.IndexOf(c) == -1)) {
						return new ValidationResult(false, string.Format(CultureInfo.CurrentCulture, Translate("Code128_InvalidSymbol"), valueString, c));
					}
				}
			}

			return ValidationResult.ValidResult;
		}
	}
}
