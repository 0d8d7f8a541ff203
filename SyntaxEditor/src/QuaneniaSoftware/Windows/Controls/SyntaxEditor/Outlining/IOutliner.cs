using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining {

	/// <summary>
	/// A language service that gives the outlining nodes of a snapshot.
	/// </summary>
	public interface IOutliner {

		/// <summary>Returns the source of the automatic outlining nodes of a snapshot.</summary>
		IOutliningSource GetOutliningSource(ITextSnapshot snapshot);
	}
}
