/*
 * Parse data that also exposes the parser's tree, typed as object.
 */
namespace QuaneniaSoftware.Text.Parsing
{
	public interface IIronyParseData : IParseData, IParseErrorProvider
	{

		// Properties
		object ParseTree { get; }
	}
}
