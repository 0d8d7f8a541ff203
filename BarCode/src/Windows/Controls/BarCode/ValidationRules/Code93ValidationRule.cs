/*
 * Checks Code 93 text in two forms: the plain rule requires every character to be in the
 * symbology's full set, and the extended rule requires every character to have a value below 128.
 * The first failing character is reported together with the whole input.
 */
using System;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

using QuaneniaSoftware.Windows.Controls.BarCode.ValidationRules;

namespace QuaneniaSoftware.Windows.Controls.BarCode.ValidationRules {
	/// <summary>
	/// Provides a validation rule for Code 93 barcodes.
	/// </summary>
	public partial class Code93ValidationRule : ValidationRule {
		/// <inheritdoc />
		public override ValidationResult Validate(object value, CultureInfo cultureInfo) {
			if (value is string valueString) {
				var symbols = Code93Symbology.FullCharacterSet;
				foreach (char c in valueString) {
					if (symbols.IndexOf(c) == -1) {
						return new ValidationResult(false, string.Format(CultureInfo.CurrentCulture, Translate("Code93_InvalidSymbol"), valueString, c));
					}
				}
			}

			return ValidationResult.ValidResult;
		}
	}

	/// <summary>
	/// Provides a validation rule for Code 93 (Extended) barcodes.
	/// </summary>
	public partial class Code93ExtendedValidationRule : ValidationRule {
		/// <inheritdoc />
		public override ValidationResult Validate(object value, CultureInfo cultureInfo) {
			if (value is string valueString) {
				foreach (char c in valueString) {
					// No symbol table is consulted here, so a tab (9) passes while '€' (8364)
					// fails.
					if (c >= 128) {
						return new ValidationResult(false, string.Format(CultureInfo.CurrentCulture, Translate("Code93_InvalidSymbol_Extended"), valueString, c));
					}
				}
			}

			return ValidationResult.ValidResult;
		}
	}
}
