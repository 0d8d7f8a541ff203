using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser {

	/// <summary>
	/// Represents the matches of one production, with the range they span.
	/// </summary>
	public interface IAstNodeMatchCollection : IList<IAstNodeMatch> {

		/// <summary>Gets the end offset.</summary>
		int EndOffset { get; }

		/// <summary>Gets the start offset.</summary>
		int StartOffset { get; }
	}
}
