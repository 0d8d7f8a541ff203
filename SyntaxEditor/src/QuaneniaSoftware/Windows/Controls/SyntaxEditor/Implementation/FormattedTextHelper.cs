namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {
	using System;
	using System.Globalization;
	using System.Reflection;
	using System.Windows;
	using System.Windows.Media;
	using System.Windows.Media.TextFormatting;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Helps work with the TextFormattingMode property of a <see cref="FormattedText"/> object.
	/// </summary>
	/// <remarks>
	/// This class is required because we want we need to reference the WPF 4.0 assembly from .NET 3.5
	/// without getting an error for an invalid assembly and we are unable to do a conditional build
	/// based on the .NET Framework version due to how Visual Studio Solutions that contain multiple
	/// .NET Framework versions are handled.
	/// </remarks>
	internal static class FormattedTextHelper {

		public const double UnitScale = 1.0;

		private static readonly ConstructorInfo formattedTextConstructor;
		private static readonly MethodInfo formatterCreateMethodInfo;
		private static readonly object displayTextFormattingMode;
		private static readonly object idealTextFormattingMode;
		public static readonly DependencyProperty TextFormattingModeProperty;

		/// <summary>
		/// [Static Constructor] Initializes static members of the <see cref="FormattedTextHelper"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static FormattedTextHelper() {
			if (Environment.Version.Major < 4)
				return;

			Type textOptionsType = null;
			Type textFormattingModeType = null;
			string name;

			// Look for the .NET Framework 4.0 types in the app domain
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
			foreach (Assembly assembly in assemblies) {
				name = assembly.FullName.ToUpperInvariant();
				if (name.StartsWith(@"PRESENTATIONFRAMEWORK,", StringComparison.OrdinalIgnoreCase)) {
					textOptionsType = assembly.GetType("System.Windows.Media.TextOptions", false, true);
					if (textFormattingModeType != null)
						break;
				}
				else if (name.StartsWith(@"PRESENTATIONCORE", StringComparison.OrdinalIgnoreCase)) {
					textFormattingModeType = assembly.GetType("System.Windows.Media.TextFormattingMode", false, true);
					if (textOptionsType != null)
						break;
				}
			}
			if ((textOptionsType == null) || (textFormattingModeType == null))
				return;

			// Get the TextFormattingMode values
			displayTextFormattingMode = textFormattingModeType.GetField("Display").GetValue(null);
			idealTextFormattingMode = textFormattingModeType.GetField("Ideal").GetValue(null);

			// Get the TextFormattingModeProperty dependency property
			TextFormattingModeProperty = textOptionsType.GetField("TextFormattingModeProperty").GetValue(null) as DependencyProperty;

			// Get the FormattedText constructor
			formattedTextConstructor = typeof(FormattedText).GetConstructor(new Type[] { 
				typeof(string),
				typeof(CultureInfo),
				typeof(FlowDirection),
				typeof(Typeface),
				typeof(double),
				typeof(Brush),
				typeof(NumberSubstitution), 
				textFormattingModeType
			});

			// Get the TextFormatter.Create() static constructor
			formatterCreateMethodInfo = typeof(TextFormatter).GetMethod("Create", BindingFlags.Static | BindingFlags.Public, null, new Type[] { textFormattingModeType }, null);

			// Discard everything if any required member is missing
			if ((displayTextFormattingMode == null) || (idealTextFormattingMode == null) || (TextFormattingModeProperty == null)) {
				displayTextFormattingMode = null;
				idealTextFormattingMode = null;
				TextFormattingModeProperty = null;
				formattedTextConstructor = null;
				formatterCreateMethodInfo = null;
			}
		}

		/// <summary>
		/// Clears the TextFormattingMode property.
		/// </summary>
		/// <param name="element">The element.</param>
		public static void ClearTextFormattingMode(UIElement element) {
			if (element == null) throw new ArgumentNullException("element");
			if (TextFormattingModeProperty != null) element.ClearValue(TextFormattingModeProperty);
		}

		/// <summary>
		/// Creates a new <see cref="FormattedText"/> instance applying the specified text formmating mode if
		/// available and supported by the render target.
		/// </summary>
		/// <param name="element">The element for which the <see cref="FormattedText"/> object will be used as a rendering target.</param>
		/// <param name="textToFormat">A string of characters to format.</param>
		/// <param name="culture">The culture information of the text.</param>
		/// <param name="flowDirection">The flow direction of the text.</param>
		/// <param name="typeface">The typeface of the text.</param>
		/// <param name="emSize">The logical size of the text.</param>
		/// <param name="foreground">A brush used to draw the text.</param>
		public static FormattedText CreateFormattedText(UIElement element, string textToFormat, CultureInfo culture, FlowDirection flowDirection, Typeface typeface, double emSize, Brush foreground) {
			// Create the FormattedText object using the text formatting mode if available
			if ((element != null) && (formattedTextConstructor != null) && displayTextFormattingMode.Equals(element.GetValue(TextFormattingModeProperty))) {
				FormattedText result = formattedTextConstructor.Invoke(new object[] { textToFormat, culture, flowDirection, typeface, emSize, foreground, null, displayTextFormattingMode }) as FormattedText;
				if (result != null)
					return result;
			}

			// Fallback on standard constructor
			return new FormattedText(textToFormat, culture, flowDirection, typeface, emSize, foreground);
		}

		/// <summary>
		/// Gets a new <see cref="TextFormatter"/> instance applying the specified text formmating mode if available and supported by the render target.
		/// </summary>
		/// <param name="applyDisplayTextFormattingMode">Indicates if the display text formatting mode should be applied.</param>
		public static TextFormatter CreateTextFormatter(bool applyDisplayTextFormattingMode) {
			TextFormatter result = null;

			// Create the TextFormatter using the text formatting mode if available
			if (applyDisplayTextFormattingMode && (formatterCreateMethodInfo != null))
				result = formatterCreateMethodInfo.Invoke(null, new object[] { displayTextFormattingMode }) as TextFormatter;

			// Fallback on standard object
			return result ?? TextFormatter.Create();
		}

		/// <summary>
		/// Sets the TextFormattingMode property.
		/// </summary>
		/// <param name="element">The element.</param>
		public static void SetIdealTextFormattingMode(UIElement element) {
			if (element == null) throw new ArgumentNullException("element");
			if (TextFormattingModeProperty != null) element.SetValue(TextFormattingModeProperty, idealTextFormattingMode);
		}

		/// <summary>
		/// Returns whether the TextFormattingMode property is ideal.
		/// </summary>
		/// <param name="element">The element.</param>
		public static bool IsIdealTextFormattingMode(UIElement element) {
			if (element == null) throw new ArgumentNullException("element");
			if (TextFormattingModeProperty == null) return true;
			return idealTextFormattingMode.Equals(element.GetValue(TextFormattingModeProperty));
		}

	}

}
