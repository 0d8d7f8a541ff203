using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// A kind of text, such as a keyword or a comment, that a highlighting style can be attached to.
	/// </summary>
	public interface IClassificationType : IKeyedObject {

		/// <summary>Gets the description.</summary>
		string Description { get; }
	}
}
