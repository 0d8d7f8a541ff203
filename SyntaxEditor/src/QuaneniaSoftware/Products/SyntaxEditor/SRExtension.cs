using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Security;
using System.Windows.Markup;

#nullable disable

namespace QuaneniaSoftware.Products.SyntaxEditor
{
	/// <summary>
	/// Represents a markup extension that provides localized (based on the application user interface language) values for specified keys.
	/// </summary>
	[MarkupExtensionReturnType(typeof(string))]
	[TypeConverter(typeof(SRExtensionConverter))]
	public class SRExtension : MarkupExtension
	{
		#region Fields

		private string name;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SRExtension"/> class.
		/// </summary>
		public SRExtension() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="SRExtension"/> class.
		/// </summary>
		/// <param name="name">The name of the string resource.</param>
		public SRExtension(string name) {
			if (name == null)
				throw new ArgumentNullException("name");
			this.name = name;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the name of the string resource.
		/// </summary>
		/// <value>The name of the string resource.</value>
		[ConstructorArgument("name")]
		public string Name {
			get { return name; }
			set {
				if (value == null)
					throw new ArgumentNullException("value");
				name = value;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns the localized string for the specified resource name.
		/// </summary>
		/// <param name="serviceProvider">An object that can provide services for the markup extension.</param>
		/// <returns>The localized string.</returns>
		public override object ProvideValue(IServiceProvider serviceProvider) {
			if (name == null)
				throw new ArgumentException(SR.GetString(SRName.ExNoStringResource));

			try {
				Enum.Parse(typeof(SRName), name);
			}
			catch (ArgumentException) {
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, SR.GetString(SRName.ExInvalidStringResourceName), name));
			}

			return SR.GetString(name);
		}

		internal class SRExtensionConverter : System.ComponentModel.TypeConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="destinationType">A <see cref="Type"/> that represents the type you want to convert to.</param>
			/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
				// Custom conversion to InstanceDescriptor
				if (destinationType == typeof(InstanceDescriptor)) {
					// Yes, we can do it
					return true;
				}

				// Handled by base
				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Returns the specified object in the specified type.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="culture">A <see cref="CultureInfo"/>. If <c>null</c> is passed, the current culture is assumed.</param>
			/// <param name="value">The <see cref="Object"/> to convert</param>
			/// <param name="destinationType">An <see cref="Object"/> that represents the type to covert the value to.</param>
			/// <returns>The converted value.</returns>
			[SecurityCritical]
			[SecurityTreatAsSafe]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
				// Handle convert to InstanceDescriptor
				if (destinationType == typeof(InstanceDescriptor)) {
					SRExtension srExtension = value as SRExtension;
					if (srExtension != null) {
						ConstructorInfo constructor = typeof(SRExtension).GetConstructor(new Type[] { typeof(string) });
						return new InstanceDescriptor(constructor, new object[] { srExtension.Name } );
					}
					else
						throw new ArgumentException(SR.GetString(SRName.ExExtensionMustBeSRExtension));
				}

				// Handled by base
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		
		#endregion
	}
}
