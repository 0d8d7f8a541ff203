using System.Windows;

namespace QuaneniaSoftware.Text.Tagging {

	/// <summary>
	/// A tag that reserves room inside a line of a text view.
	/// </summary>
	public interface IIntraTextSpacerTag : ITag {

		/// <summary>Gets the distance from the top of the room to the text baseline.</summary>
		double Baseline { get; }

		/// <summary>Gets the key the spacer's bounds are looked up by.</summary>
		object Key { get; }

		/// <summary>Gets the size of the room.</summary>
		Size Size { get; }
	}
}
