/*
 * Static facade over a single lazily created SR instance. Each public static method forwards to
 * the matching Core method of SRTextBase. Lookups use the generated Resources manager.
 */
namespace QuaneniaSoftware.Products.Text.Addons.Irony
{
	public sealed class SR : SRTextBase
	{

		// Fields
		private static volatile SR instance;

		// Constructors
		private SR()
		{
		}

		// Properties
		private static SR Instance
		{
			get
			{
				// The instance is created on first use of any static member, and this is the only
				// place the field is assigned.
				if ((SR.instance == null))
				{
					SR.instance = new SR();
				}
				return SR.instance;
			}
		}

		public override System.Resources.ResourceManager ResourceManager
		{
			get
			{
				return Resources.ResourceManager;
			}
		}

		// Methods
		public static void ClearCustomStrings()
		{
			SR.Instance.ClearCustomStringsCore();
		}

		public static bool ContainsCustomString(string name)
		{
			return SR.Instance.ContainsCustomStringCore(name);
		}

		public static string GetCustomString(string name)
		{
			return SR.Instance.GetCustomStringCore(name);
		}

		public static string GetString(string name)
		{
			// Passes null as args, so no formatting arguments are supplied.
			return SR.Instance.GetStringCore(name, null);
		}

		/// <summary>
		/// The enum member's name, such as ExTextSnapshotRangeDeleted, becomes the lookup key.
		/// </summary>
		public static string GetString(SRName name)
		{
			return SR.GetString(name.ToString());
		}

		public static string GetString(string name, params object[] args)
		{
			return SR.Instance.GetStringCore(name, args);
		}

		public static string GetString(SRName name, params object[] args)
		{
			return SR.GetString(name.ToString(), args);
		}

		public static void RemoveCustomString(string name)
		{
			SR.Instance.RemoveCustomStringCore(name);
		}

		public static void SetCustomString(string name, string value)
		{
			SR.Instance.SetCustomStringCore(name, value);
		}
	}
}
