using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Searching {

	/// <summary>
	/// Turns the text a user searches for into a regular expression pattern.
	/// </summary>
	public interface ISearchPatternProvider : IKeyedObject {

		/// <summary>Gets the description shown in search views.</summary>
		string Description { get; }

		/// <summary>Returns the regular expression pattern for the find text.</summary>
		string GetFindPattern(string findText);

		/// <summary>Returns the replacement pattern for the replace text.</summary>
		string GetReplacePattern(string replaceText);
	}
}
