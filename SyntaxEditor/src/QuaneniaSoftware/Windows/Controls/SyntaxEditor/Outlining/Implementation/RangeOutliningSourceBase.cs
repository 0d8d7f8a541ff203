using System.Collections.Generic;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation {

	/// <summary>
	/// An outlining source whose nodes are added as ranges; an open node runs to the end of the document.
	/// </summary>
	public abstract class RangeOutliningSourceBase : IOutliningSource {

		private List<KeyValuePair<TextRange, IOutliningNodeDefinition>> nodeRanges = new List<KeyValuePair<TextRange, IOutliningNodeDefinition>>();

		/// <summary>Initializes an empty source.</summary>
		protected RangeOutliningSourceBase() {}

		/// <summary>Adds a node over a range.</summary>
		protected void AddNode(TextRange textRange, IOutliningNodeDefinition definition) {
			if (definition == null)
				return;
			nodeRanges.Add(new KeyValuePair<TextRange, IOutliningNodeDefinition>(textRange.NormalizedTextRange, definition));
		}

		/// <summary>Adds a node that starts at an offset and runs to the end of the document.</summary>
		protected void AddOpenNode(int startOffset, IOutliningNodeDefinition definition) {
			if (definition == null)
				return;
			nodeRanges.Add(new KeyValuePair<TextRange, IOutliningNodeDefinition>(new TextRange(startOffset, int.MaxValue), definition));
		}

		public IEnumerable<KeyValuePair<TextRange, IOutliningNodeDefinition>> GetNodeRanges() {
			List<KeyValuePair<TextRange, IOutliningNodeDefinition>> result = new List<KeyValuePair<TextRange, IOutliningNodeDefinition>>(nodeRanges);
			// Outer nodes first, so that inner ones land inside them
			result.Sort(delegate(KeyValuePair<TextRange, IOutliningNodeDefinition> x, KeyValuePair<TextRange, IOutliningNodeDefinition> y) {
				int compare = x.Key.StartOffset.CompareTo(y.Key.StartOffset);
				return (compare != 0 ? compare : y.Key.EndOffset.CompareTo(x.Key.EndOffset));
			});
			return result;
		}
	}
}
