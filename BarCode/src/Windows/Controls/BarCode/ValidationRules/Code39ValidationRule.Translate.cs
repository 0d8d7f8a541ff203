using System;

namespace QuaneniaSoftware.Windows.Controls.BarCode.ValidationRules {
	public partial class Code39ValidationRule {
		/// <summary>
		/// Returns the message with the specified resource name.
		/// </summary>
		/// <param name="name">The resource name.</param>
		/// <returns>The message.</returns>
		private static String Translate(String name) {
			return Resources.GetString(name);
		}
	}

	public partial class Code39ExtendedValidationRule {
		/// <summary>
		/// Returns the message with the specified resource name.
		/// </summary>
		/// <param name="name">The resource name.</param>
		/// <returns>The message.</returns>
		private static String Translate(String name) {
			return Resources.GetString(name);
		}
	}
}
