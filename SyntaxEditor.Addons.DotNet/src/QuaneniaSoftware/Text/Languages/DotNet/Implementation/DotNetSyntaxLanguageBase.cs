using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;

namespace QuaneniaSoftware.Text.Languages.DotNet.Implementation {

	/// <summary>
	/// The base of the .NET syntax languages that a <see cref="SyntaxEditor"/> uses.
	/// </summary>
	/// <remarks>
	/// A language that is an <see cref="IEditorDocumentTextChangeEventSink"/> is registered as its own sink,
	/// so that the editor tells it about each text change of its document.
	/// </remarks>
	public abstract class DotNetSyntaxLanguageBase : SyntaxLanguage {

		/// <summary>Initializes a language with a key.</summary>
		protected DotNetSyntaxLanguageBase(string key) : base(key) {
			IEditorDocumentTextChangeEventSink sink = this as IEditorDocumentTextChangeEventSink;
			if (sink != null)
				this.RegisterService<IEditorDocumentTextChangeEventSink>(sink);
		}
	}
}
