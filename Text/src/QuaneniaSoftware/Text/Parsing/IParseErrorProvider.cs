using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing {

	/// <summary>
	/// Parse data that holds parse errors.
	/// </summary>
	public interface IParseErrorProvider {

		/// <summary>Gets the errors.</summary>
		IEnumerable<IParseError> Errors { get; }

		/// <summary>Gets the snapshot the errors refer to, or <see langword="null"/>.</summary>
		ITextSnapshot Snapshot { get; }
	}
}
