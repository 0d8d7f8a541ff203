namespace QuaneniaSoftware.Text.Tagging {

	/// <summary>
	/// A tag whose range a text view hides.
	/// </summary>
	public interface ICollapsedRegionTag : ITag {}
}
