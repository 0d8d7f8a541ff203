namespace QuaneniaSoftware.Text.Parsing {

	/// <summary>
	/// The result of a parse (a marker; parsers define what it holds).
	/// </summary>
	public interface IParseData {
	}
}
