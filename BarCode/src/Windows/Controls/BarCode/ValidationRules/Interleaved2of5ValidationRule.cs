/*
 * Accepts a string only if each of its characters is in the Interleaved 2 of 5 full character set,
 * and reports the first character that is not. No length rule is applied, so an empty string
 * passes. Non-string values also pass.
 */
using System;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

using QuaneniaSoftware.Windows.Controls.BarCode.ValidationRules;

namespace QuaneniaSoftware.Windows.Controls.BarCode.ValidationRules {
	/// <summary>
	/// Provides a validation rule for Interleaved 2 of 5 barcodes.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "of")]
	public partial class Interleaved2of5ValidationRule : ValidationRule {
		/// <inheritdoc />
		public override ValidationResult Validate(object value, CultureInfo cultureInfo) {
			if (value is string valueString) {
				var symbols = Interleaved2of5Symbology.FullCharacterSet;
				foreach (char c in valueString) {
					if (symbols.IndexOf(c) == -1) {
						return new ValidationResult(false, string.Format(CultureInfo.CurrentCulture, Translate("Interleaved2of5_InvalidSymbol"), valueString, c));
					}
				}
			}

			return ValidationResult.ValidResult;
		}
	}
}
