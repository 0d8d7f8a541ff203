using System.CodeDom.Compiler ;
using System.ComponentModel ;
using System.Diagnostics ;
using System.Diagnostics.CodeAnalysis ;
using System.Globalization ;
using System.Reflection ;
using System.Resources ;

namespace QuaneniaSoftware.Products.Text.Addons.Antlr
{
	/// <summary>
	/// A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	public class Resources
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources()
		{
		}
		
		/// <summary>
		/// Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager temp = new ResourceManager(Module.DecodeString("", 3), typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// Provides access to the CultureInfo this class uses to look up resources.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string ExInvalidCoreLexerConstructor
		{
			get
			{
				return ResourceManager.GetString(Module.DecodeString("Ь ϠЦӮקمݦং।ରపนྪᅬሪጮᒧᖨ♬⅞", 5), Culture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string ExInvalidCoreLexerType
		{
			get
			{
				return ResourceManager.GetString(Module.DecodeString("” Ϙќӂדٚݢেୠవࡲྦᅦሤጰᑭᕦᚺ❨⅚", 4), Culture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string ExInvalidCoreParserConstructor
		{
			get
			{
				return ResourceManager.GetString(Module.DecodeString("Ь ϠЦӮקمݦং।ରపนྪᅬሪጮᒧᖨ♬⅞", 5), Culture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string ExInvalidCoreParserMethodName
		{
			get
			{
				return ResourceManager.GetString(Module.DecodeString("Ƒ ϙѡӉנٔݗং।ଡ࡙ྦᅃሖጧᑿᕫᚻᱯ⑭ⵣⰪ♋⅁⅜⅓⅞⅝⅂", 19), Culture);
			}
		}

		/// <summary>
		/// Looks up a localized string.
		/// </summary>
		public static string ExInvalidCoreParserType
		{
			get
			{
				return ResourceManager.GetString(Module.DecodeString("˞ Ϙќӂדٚݢেୠవࡲྦᅦሤጰᑭᕦᚺ❨⅚", 0), Culture);
			}
		}
	}
}
