/*
 * Supplies a XAML markup extension that looks up a string by name through SR.GetString, plus a
 * type converter that lets serializers rebuild it. ProvideValue needs Name to be set and to parse
 * as an SRName member before it looks up the string. The converter turns an instance into an
 * InstanceDescriptor that calls the one-string constructor with Name.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Windows.Markup;

namespace QuaneniaSoftware.Products.Docking.Interop.Prism
{
	/// <summary>
	/// Provides a peephole into an <see cref="SR"/> for Xaml to access.
	/// </summary>
	/// <remarks><para>This class will be used only as helper for declaring purposes.</para></remarks>
	[MarkupExtensionReturnType(typeof(string))]
	[TypeConverter(typeof(SRExtensionConvertor))]
	public class SRExtension : MarkupExtension
	{
		private string _name;
		public SRExtension()
		{
		}

		public SRExtension(string name)
		{
			if(name == null)
				throw new ArgumentNullException("name");

			_name = name;
		}

		/// <summary>
		/// ConstructorArgument maps Name to the constructor's name parameter, which matches the
		/// descriptor the converter builds.
		/// </summary>
		[ConstructorArgument("name")]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if(value == null)
					throw new ArgumentNullException("value");
				_name = value;
			}
		}

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			if(_name == null)
			    throw new ArgumentException("Name");

			try
			{
			    // The parse only checks the name: its result is discarded and the lookup below
			    // uses the original string. Enum.Parse is case-sensitive here, so a name that
			    // differs from an SRName member only in letter case is rejected.
			    Enum.Parse(typeof(SRName), _name);
			}
			catch(ArgumentException )
			{
			    throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Resources.InvalidSRName, Name", _name));
			}

			return SR.GetString(_name);
		}

		internal class SRExtensionConvertor : TypeConverter
		{
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if(destinationType == typeof(InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
			}

            [System.Security.SecurityTreatAsSafe, System.Security.SecurityCritical]
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if(destinationType == typeof(InstanceDescriptor))
				{
					SRExtension srExtension = value as SRExtension;

					// Rejects any value that is not an SRExtension, including null.
					if(srExtension == null)
					{
						throw new ArgumentException();
					}

					return new InstanceDescriptor(typeof(SRExtension).GetConstructor(new Type[] {typeof(string)}), new object[] {srExtension.Name});	
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
	}
}
