using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Parsing {

	/// <summary>
	/// Turns the text of a parse request into parse data.
	/// </summary>
	public interface IParser : IKeyedObject {

		/// <summary>Parses the request's text.</summary>
		IParseData Parse(IParseRequest request);
	}
}
