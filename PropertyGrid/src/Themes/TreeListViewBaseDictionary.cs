namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Themes
{
	/// <summary>
	/// Represents the baml resource dictionary.
	/// </summary>
	public abstract class TreeListViewBaseDictionary : QuaneniaSoftware.Windows.Themes.ThemedResourceDictionary
	{
		#region Constants

		/// <summary>
		/// Identifies the group name of the dictionary.
		/// </summary>
		public const string GroupName = @"TreeListView";

		#endregion // Constants

		#region Public Properties

		#region Group

		/// <summary>
		/// Gets the group name.
		/// </summary>
		/// <value>The group name.</value>
		public override string Group {
			get { return TreeListViewBaseDictionary.GroupName; }
		}

		#endregion // Group

		#endregion // Public Properties

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TreeListViewBaseDictionary"/> class.
		/// </summary>
		protected TreeListViewBaseDictionary() {
		}

		#endregion // Constructors
	}
}
