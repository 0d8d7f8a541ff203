namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Themes
{
	/// <summary>
	/// Represents the common baml resource dictionary.
	/// </summary>
	public abstract class TreeListViewCommonDictionary : TreeListViewBaseDictionary
	{
	}
}
