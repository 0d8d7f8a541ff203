namespace QuaneniaSoftware.Text.Tagging {

	/// <summary>
	/// Data attached to a range of text by a tagger (a marker).
	/// </summary>
	public interface ITag {
	}
}
