using System;
using System.Windows;
using System.Xml;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>An edit action that pastes from the clipboard.</summary>
	public class PasteFromClipboardAction : EditActionBase {

		private IDataStore clipboardData;

		/// <summary>
		/// Initializes a new instance of the <see cref="PasteFromClipboardAction"/> class.
		/// </summary>
		public PasteFromClipboardAction() : base() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="PasteFromClipboardAction"/> class.
		/// </summary>
		/// <param name="clipboardData">The custom clipboard data.</param>
		public PasteFromClipboardAction(IDataStore clipboardData) : this() {
			this.clipboardData = clipboardData;
		}

		/// <summary>
		///  Returns a value indicating if the action can execute in the specified <see cref="IEditorView" />.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView" /> in which to execute.</param>
		/// <returns><c>true</c> if the action can execute; otherwise, <c>false</c>.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="view" /> is a null reference (<c>Nothing</c> in Visual Basic).</exception>
		public override bool CanExecute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");
			return (!view.SyntaxEditor.Document.IsReadOnly);
		}
		
		/// <summary>
		///  Executes the action in the specified <see cref="IEditorView" />.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView" /> in which to execute.</param>
		/// <exception cref="ArgumentNullException"><paramref name="view" /> is a null reference (<c>Nothing</c> in Visual Basic).</exception>
		public override void Execute(IEditorView view) {

			if (view == null) throw new ArgumentNullException("view");

			// Get the clipboard data
			IDataStore data = this.clipboardData;
			if (data == null) data = ClipboardAccessor.GetCurrentDataStore();
			if (data == null) return;

			// Get the Unicode text or text from the clipboard
			string text = null;
			if (data.GetDataPresent(DataFormats.UnicodeText)) 
				text = data.GetData(DataFormats.UnicodeText) as string;
			else if (data.GetDataPresent(DataFormats.Text)) 
				text = data.GetData(DataFormats.Text) as string;

			// Check if there is text pasted
			if (text != null) {

				// Include default EditDragDropEventArgs support to allow the element explicitly to handle the paste operation
				PasteDragDropEventArgs eventArgs = new PasteDragDropEventArgs(PasteDragDropAction.Paste, data, text);
				eventArgs.RoutedEvent = SyntaxEditor.PasteDragDropEvent;
				eventArgs.Source = view.SyntaxEditor;
				view.SyntaxEditor.RaiseEvent(eventArgs);
				if (eventArgs.Text == null) return;

				// If the trailing whitespace on paste flag is set
				if (view.SyntaxEditor.Document != null) {
					if ((view.SyntaxEditor.Document.WhitespaceTrimModes & WhitespaceTrimModes.TrailingOnPaste) == WhitespaceTrimModes.TrailingOnPaste) {
						string originalText = eventArgs.Text;
						if (StringHelper.TrimTrailingWhitespace(ref originalText)) {
							eventArgs.Text = originalText;
						}
					}
				}

				// Get the paste options stored with the clipboard data
				ToggleOptions toggleOptions = null;
				if (data.GetDataPresent(typeof(ToggleOptions).FullName))
					toggleOptions = data.GetData(typeof(ToggleOptions).FullName) as ToggleOptions;

				if ((toggleOptions != null) && toggleOptions.IsWholeLine) {
					if (!view.Selection.IsReadOnly) {
						// Insert the text at the start of the line and replace the selection
						view.SyntaxEditor.BeginPasteOperation();
						try {
							EditorViewTextChangeOptions options = new EditorViewTextChangeOptions(view);
							options.CheckReadOnly = true;
							options.OffsetDelta = TextChangeOffsetDelta.SequentialOnly;
							ITextChange textChange = view.SyntaxEditor.Document.CreateTextChange(TextChangeTypes.Paste, options);

							textChange.InsertText(view.PositionToOffset(new TextPosition(view.Selection.FirstPosition.Line, 0)), eventArgs.Text);
							
							// Normalize replacement range
							TextRange replacementRange = view.Selection.TextRange.NormalizedTextRange;
							if (replacementRange.IsZeroLength) textChange.InsertText(replacementRange.StartOffset, String.Empty);
							else textChange.DeleteText(replacementRange);
								
							textChange.Apply();
						}
						finally {
							view.SyntaxEditor.EndPasteOperation();
						}
					}
				}
				else if ((toggleOptions != null) && toggleOptions.IsBlock) {
					// Special block pasting code
					EditorViewTextChangeOptions options = new EditorViewTextChangeOptions(view);
					options.CheckReadOnly = true;
					options.IsBlock = true;
					view.ReplaceSelectedText(TextChangeTypes.Paste, eventArgs.Text, options);
				}
				else {
					EditorViewTextChangeOptions options = new EditorViewTextChangeOptions(view);
					options.CheckReadOnly = true;
					view.ReplaceSelectedText(TextChangeTypes.Paste, eventArgs.Text, options);
				}

				// Notify that the paste has completed
				PasteDragDropEventArgs postCompleteEventArgs = new PasteDragDropEventArgs(PasteDragDropAction.PasteComplete, data, eventArgs.Text);
				postCompleteEventArgs.RoutedEvent = SyntaxEditor.PasteDragDropEvent;
				postCompleteEventArgs.Source = view.SyntaxEditor;
				view.SyntaxEditor.RaiseEvent(postCompleteEventArgs);
			}
		}

		/// <summary>
		/// Reads the element state from the given <see cref="XmlReader"/>.
		/// </summary>
		/// <param name="reader">The <see cref="XmlReader"/> to read from.</param>
		/// <exception cref="ArgumentNullException"><paramref name="reader"/> is a <c>null</c> reference (<c>Nothing</c> in Visual Basic).</exception>
		/// <remarks>This method preserves the current read position of the reader.</remarks>
		public override void ReadFromXml(XmlReader reader) {
			if (reader == null) throw new ArgumentNullException("reader");
			string text = reader.GetAttribute(TextAttributeName);

			if (text == null) return;

			// Create a simple clipboard data store
			SimpleDataStore clipboardData = new SimpleDataStore();
			clipboardData.SetData(DataFormats.Text, text, true);
			this.clipboardData = clipboardData;
		}
	
		/// <summary>
		/// Writes the element state to the specified <see cref="XmlWriter"/>.
		/// </summary>
		/// <param name="writer">The <see cref="XmlWriter"/> to write to.</param>
		/// <exception cref="ArgumentNullException"><paramref name="writer"/> is a <c>null</c> reference (<c>Nothing</c> in Visual Basic).</exception>
		public override void WriteToXml(XmlWriter writer) {
			if (writer == null) throw new ArgumentNullException("writer");
			IDataStore data = clipboardData;

			if (data == null) return;

			String text = null;
			if (data.GetDataPresent(DataFormats.Text)) {
				text = data.GetData(DataFormats.Text) as string;
			}

			if (text != null)
				writer.WriteAttributeString(TextAttributeName, text);
		}
	}
}
