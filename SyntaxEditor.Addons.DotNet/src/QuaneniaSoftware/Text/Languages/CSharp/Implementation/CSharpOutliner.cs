using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {

	/// <summary>
	/// Gives the outlining nodes of a C# snapshot: a <see cref="CSharpOutliningSource"/> over the AST of its parse data.
	/// </summary>
	internal class CSharpOutliner : IOutliner {

		private ITextSnapshot lastSnapshot;
		private ILLParseData lastParseData;

		/// <summary>
		/// Returns the source of a snapshot: the document's parse data is used when it was made from that snapshot,
		/// otherwise the snapshot is parsed with the language's parser.
		/// </summary>
		public IOutliningSource GetOutliningSource(ITextSnapshot snapshot) {
			if (snapshot == null)
				return null;
			ILLParseData parseData = this.GetParseData(snapshot);
			if ((parseData == null) || (parseData.Ast == null))
				return null;
			return new CSharpOutliningSource(snapshot.GetReader(0).BufferReader, parseData.Ast);
		}

		private ILLParseData GetParseData(ITextSnapshot snapshot) {
			ICodeDocument document = snapshot.Document as ICodeDocument;
			if (document == null)
				return null;
			ILLParseData parseData = document.ParseData as ILLParseData;
			if ((parseData != null) && (parseData.Snapshot == snapshot))
				return parseData;
			// The outlining manager asks again for the same snapshot when the language or parse data changes
			if ((lastParseData != null) && (lastSnapshot == snapshot))
				return lastParseData;
			IParser parser = document.Language.GetParser();
			if (parser == null)
				return null;
			lastParseData = parser.Parse(new ParseRequest(document.FileName, snapshot, parser)) as ILLParseData;
			lastSnapshot = snapshot;
			return lastParseData;
		}
	}
}
