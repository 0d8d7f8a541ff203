using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Exporters;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Copies the currently selected text to the clipboard.
	/// </summary>
	public class CopyToClipboardAction : EditActionBase
	{
		/// <summary>
		/// Gets whether to append the selection to the current clipboard contents.
		/// </summary>
		protected virtual bool Append
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Executes the action on a view.
		/// </summary>
		/// <param name="view">The view on which to execute the action.</param>
		public override void Execute(IEditorView view) => CopySelection(view, Append, false, false);

		/// <summary>
		/// Copies the selection, or the line at the caret, to the clipboard.
		/// </summary>
		/// <param name="view">The view on which to execute the action.</param>
		/// <param name="append"><see langword="true"/> to append the selection to the current clipboard contents; otherwise, <see langword="false"/>.</param>
		/// <param name="isCutting"><see langword="true"/> if text is being cut; <see langword="false"/> if text is being copied.</param>
		/// <param name="wholeLine"><see langword="true"/> if the whole line at the caret should be used regardless of the selection; otherwise, <see langword="false"/>.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		internal static void CopySelection(IEditorView view, bool append, bool isCutting, bool wholeLine)
		{
			string crlf = "\r\n";

			IDataStore dataStore = null;
			string text = null;

			if (append)
			{
				// Get the existing clipboard text
				dataStore = ClipboardAccessor.GetClipboardData();
				if (null != dataStore)
				{
					if (dataStore.GetDataPresent(DataFormats.UnicodeText))
						text = dataStore.GetData(DataFormats.UnicodeText) as string;
					else if (dataStore.GetDataPresent(DataFormats.Text))
						text = dataStore.GetData(DataFormats.Text) as string;
				}
			}

			if (null == text)
				text = String.Empty;

			// Create the data to place on the clipboard
			dataStore = ClipboardAccessor.CreateDataStore();
			if (null == dataStore)
				return;

			// Create the rich text exporters
			TextExporterFactory exporterFactory = new TextExporterFactory(view.SyntaxEditor.HighlightingStyleRegistry);
			List<ITextExporter> exporters = new List<ITextExporter>();
			if (view.SyntaxEditor.CanCutCopyDragWithHtml)
				exporters.Add(exporterFactory.CreateHtmlClipboard());
			if (view.SyntaxEditor.CanCutCopyDragWithRtf)
				exporters.Add(exporterFactory.CreateRtf());

			ITextSnapshot currentSnapshot = view.CurrentSnapshot;
			List<TextRange> cutRanges = new List<TextRange>();
			IEditorViewLine viewLine = null;

			if ((wholeLine) || (view.Selection.IsZeroLength))
			{
				// Use the line at the caret
				TextPosition endPosition = view.Selection.EndPosition;
				if (view.IsVirtualLine(endPosition.Line))
					return;

				viewLine = view.GetViewLine(endPosition);
				if (viewLine == null)
					return;

				string viewLineText = view.CurrentSnapshot.GetSubstring(viewLine.TextRange, LineTerminator.Newline);
				if ((!wholeLine) && (!view.SyntaxEditor.CanCutCopyBlankLineWhenNoSelection) && (viewLineText.Trim().Length == 0))
				{
					// A blank line is removed when cutting but never placed on the clipboard
					if (isCutting)
						view.SyntaxEditor.Document.DeleteText(TextChangeTypes.Cut, new TextRange(viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator), new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
					return;
				}

				// Set platform-neutral line data
				dataStore.SetData(typeof(ToggleOptions).FullName, new ToggleOptions(true, false), false);

				// Set the text
				dataStore.SetData(DataFormats.UnicodeText, text + viewLineText + crlf, true);
				dataStore.SetData(DataFormats.Text, text + viewLineText + crlf, true);

				// Update the range
				cutRanges.Add(new TextRange(viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator));
			}
			else
			{
				if (view.Selection.TextRange.IsZeroLength)
					return;

				if (view.Selection.Mode == SelectionModes.Block)
				{
					// Set platform-neutral block data
					dataStore.SetData(typeof(ToggleOptions).FullName, new ToggleOptions(false, true), false);
				}

				cutRanges.AddRange(view.Selection.GetTextRanges());

				// Set the text
				string selectedText = view.SelectedText;
				dataStore.SetData(DataFormats.UnicodeText, text + selectedText, true);
				dataStore.SetData(DataFormats.Text, text + selectedText, true);
			}

			// Export the rich text formats
			if ((exporters.Count > 0) && (cutRanges.Count > 0))
			{
				foreach (ITextExporter exporter in exporters)
				{
					if ((exporter == null) || (string.IsNullOrEmpty(exporter.DataFormat)))
						continue;

					object exportedData = exporter.Export(currentSnapshot, cutRanges);
					if (exportedData != null)
						dataStore.SetData(exporter.DataFormat, exportedData, true);
				}
			}

			// Fire the event
			CutCopyDragEventArgs e = new CutCopyDragEventArgs((isCutting ? CutCopyDragAction.Cut : CutCopyDragAction.Copy), dataStore);
			e.RoutedEvent = SyntaxEditor.CutCopyDragEvent;
			e.Source = view.SyntaxEditor;
			view.SyntaxEditor.RaiseEvent(e);

			// End the clipboard batch
			ClipboardAccessor.EndBatch(dataStore);

			// Apply the cut
			if (isCutting)
			{
				if ((wholeLine) || (view.Selection.IsZeroLength))
				{
					if (viewLine.StartOffset < viewLine.EndOffsetIncludingLineTerminator)
						view.SyntaxEditor.Document.DeleteText(TextChangeTypes.Cut, new TextRange(viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator), new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
				}
				else
				{
					view.DeleteSelectedText(TextChangeTypes.Cut, new EditorViewTextChangeOptions(view) { CheckReadOnly = true, VirtualCharacterFill = false });
				}
			}
			else if ((view.SyntaxEditor.SelectionCollapsesOnCopy) && (!view.Selection.IsZeroLength))
			{
				new CollapseSelectionAction().Execute(view);
			}
		}
	}
}
