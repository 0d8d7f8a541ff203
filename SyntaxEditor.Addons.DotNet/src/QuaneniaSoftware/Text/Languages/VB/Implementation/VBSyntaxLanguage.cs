using System;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation
{
	/// <summary>
	/// Represents a syntax language for Visual Basic that is notified of text changes in a syntax editor.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	public class VBSyntaxLanguage : DotNetSyntaxLanguageBase, IEditorDocumentTextChangeEventSink
	{

		/// <summary>
		/// Initializes the language with the VB lexer, parser and example text; the base registers it as its own text change sink.
		/// </summary>
		public VBSyntaxLanguage() : base("VB")
		{
			this.RegisterService<QuaneniaSoftware.Text.Lexing.ILexer>(new VBLexer());
			this.RegisterService<QuaneniaSoftware.Text.Parsing.IParser>(new VBParser());
			this.RegisterService<IExampleTextProvider>(new VBExampleTextProvider());
			this.RegisterService<ILineCommenter>(new LineBasedLineCommenter("'"));
		}

		#region IEditorDocumentTextChangeEventSink Implementation

		/// <summary>
		/// Notifies the sink that the underlying snapshot of text in the document has changed.
		/// </summary>
		/// <param name="editor">The <see cref="SyntaxEditor"/> that raised the event.</param>
		/// <param name="e">An <see cref="EditorSnapshotChangedEventArgs"/> that contains information about the text changed event.</param>
		void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
		{
			// The interface method is implemented explicitly, so it can only be reached through an
			// IEditorDocumentTextChangeEventSink reference. Derived languages extend the behavior
			// by overriding OnDocumentTextChanged instead, and the base implementation of that
			// method is empty.
			this.OnDocumentTextChanged(editor, e);
		}

		/// <summary>
		/// Notifies the sink that the underlying snapshot of text in the document is changing.
		/// </summary>
		/// <param name="editor">The <see cref="SyntaxEditor"/> that raised the event.</param>
		/// <param name="e">An <see cref="EditorSnapshotChangingEventArgs"/> that contains information about the text changing event.</param>
		void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
		{
			// This forwards the changing notification, which comes before the change is applied,
			// to the overridable OnDocumentTextChanging hook. Work that must see the text as it
			// was before the edit belongs in that override, not in OnDocumentTextChanged.
			this.OnDocumentTextChanging(editor, e);
		}

		/// <summary>
		/// Called when the text of the document has changed.
		/// </summary>
		/// <param name="editor">The <see cref="SyntaxEditor"/> that raised the event.</param>
		/// <param name="e">An <see cref="EditorSnapshotChangedEventArgs"/> that contains information about the text changed event.</param>
		protected virtual void OnDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
		{
		}

		/// <summary>
		/// Called when the text of the document is changing.
		/// </summary>
		/// <param name="editor">The <see cref="SyntaxEditor"/> that raised the event.</param>
		/// <param name="e">An <see cref="EditorSnapshotChangingEventArgs"/> that contains information about the text changing event.</param>
		protected virtual void OnDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
		{
		}

		#endregion // IEditorDocumentTextChangeEventSink Implementation

		// Product license token.
		private QuaneniaSoftware.Products.QuaneniaLicenseToken licenseToken;

		/// <summary>
		/// Can be called at any time: if no license token is held, the call does nothing and no
		/// about window is shown.
		/// </summary>
		public void ShowAboutWindow() {
			// The token field is never assigned in this class, so this null check is what keeps
			// the call from throwing when it is still null.
			if (licenseToken != null)
				licenseToken.ShowAboutWindow();
		}

	}
}

namespace QuaneniaSoftware.Products.SyntaxEditor.Addons.DotNet
{

	#region SRName

	/// <summary>
	/// Handy names for the assembly's string resources.
	/// </summary>
	public enum SRName {
		#region String Resources

		/// <summary>
		/// Text for the ExExtensionMustBeSRExtension exception.
		/// </summary>
		ExExtensionMustBeSRExtension = 0,
		/// <summary>
		/// Text for the ExInvalidStringResourceName exception.
		/// </summary>
		ExInvalidStringResourceName = 1,
		/// <summary>
		/// Text for the ExNoStringResource exception.
		/// </summary>
		ExNoStringResource = 2,
		/// <summary>
		/// Text for the UIClassificationTypeXmlDocumentationComment string resource.
		/// </summary>
		UIClassificationTypeXmlDocumentationComment = 3,
		/// <summary>
		/// Text for the UIClassificationTypeXmlDocumentationTag string resource.
		/// </summary>
		UIClassificationTypeXmlDocumentationTag = 4,

		#endregion
	}

	#endregion
}
