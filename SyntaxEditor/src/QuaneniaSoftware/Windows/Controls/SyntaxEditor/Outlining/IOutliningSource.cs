using System.Collections.Generic;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining {

	/// <summary>
	/// The automatic outlining nodes of a snapshot.
	/// </summary>
	public interface IOutliningSource {

		/// <summary>Returns the node ranges with their definitions, in document order.</summary>
		IEnumerable<KeyValuePair<TextRange, IOutliningNodeDefinition>> GetNodeRanges();
	}
}
