namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Themes
{
	/// <summary>
	/// Represents the base class of the themed resource dictionaries of the <see cref="PropertyGrid"/>.
	/// </summary>
	public abstract class PropertyGridBaseDictionary : QuaneniaSoftware.Windows.Themes.ThemedResourceDictionary
	{
		#region Constants

		/// <summary>
		/// The name of the group of the dictionaries.
		/// </summary>
		public const string GroupName = @"PropertyGrid";

		#endregion // Constants

		#region Public Properties

		#region Group

		/// <summary>
		/// Gets the name of the group of the dictionary.
		/// </summary>
		/// <value>The name of the group of the dictionary.</value>
		public override string Group {
			get { return PropertyGridBaseDictionary.GroupName; }
		}

		#endregion // Group

		#endregion // Public Properties

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyGridBaseDictionary"/> class.
		/// </summary>
		protected PropertyGridBaseDictionary() {
		}

		#endregion // Constructors
	}
}
