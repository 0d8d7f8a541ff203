using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace QuaneniaSoftware.Windows.Controls.BarCode {
	/// <summary>
	/// Provides the string resources of the bar code controls.
	/// </summary>
	public class Resources {

		/// <summary>The resource name of the message for an EAN-13 value of the wrong length.</summary>
		public const String AcConAcResBarCodeExceptionsEan13InvalidValue = "AcConAcResBarCodeExceptionsEan13InvalidValue";

		/// <summary>The resource name of the message for an EAN-8 value of the wrong length.</summary>
		public const String AcConAcResBarCodeExceptionsEan8InvalidValue = "AcConAcResBarCodeExceptionsEan8InvalidValue";

		/// <summary>The resource name of the message for a UPC-A value of the wrong length.</summary>
		public const String AcConAcResBarCodeExceptionsUpcAInvalidValue = "AcConAcResBarCodeExceptionsUpcAInvalidValue";

		/// <summary>The resource name of the message for a UPC-E value of the wrong length.</summary>
		public const String AcConAcResBarCodeExceptionsUpcEInvalidValue = "AcConAcResBarCodeExceptionsUpcEInvalidValue";

		/// <summary>The resource name of the message for a UPC-E value with a wrong first character.</summary>
		public const String AcConAcResBarCodeExceptionsUpcEInvalidFirstCharacter = "AcConAcResBarCodeExceptionsUpcEInvalidFirstCharacter";

		/// <summary>The resource name of the decimal digits.</summary>
		public const String CommonAcResBarCodeExceptionsDecimalDigits = "CommonAcResBarCodeExceptionsDecimalDigits";

		/// <summary>The resource name of the message for a value with a character that is not a digit.</summary>
		public const String CommonAcResBarCodeExceptionsNonNumericValue = "CommonAcResBarCodeExceptionsNonNumericValue";

		private static ResourceManager resourceManager;

		/// <summary>
		/// Initializes a new instance of the <see cref="Resources"/> class.
		/// </summary>
		internal Resources() {
		}

		/// <summary>
		/// Gets or sets the culture of the looked-up strings; <see langword="null"/> for the current UI culture.
		/// </summary>
		/// <value>The culture.</value>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static CultureInfo Culture { get; set; }

		/// <summary>
		/// Gets the resource manager of the assembly's string resources.
		/// </summary>
		/// <value>The resource manager.</value>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static ResourceManager ResourceManager {
			get {
				if (resourceManager == null)
					resourceManager = new ResourceManager("QuaneniaSoftware.Windows.Controls.BarCode.Resources", typeof(Resources).Assembly);
				return resourceManager;
			}
		}

		/// <summary>
		/// Returns the string resource with the specified name.
		/// </summary>
		/// <param name="name">The resource name.</param>
		/// <returns>The string, or <see langword="null"/> if there is none with that name.</returns>
		public static String GetString(String name) {
			return Resources.ResourceManager.GetString(name, Resources.Culture);
		}
	}
}
