using System;
using System.Linq;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  #region DeleteToLineEndAction

  /// <summary>Deletes all text from the caret to the end of the line.</summary>
  public class DeleteToLineEndAction : EditActionBase
  {
    /// <summary>Executes the edit action.</summary>
    /// <param name="view">The view that is requesting the execution.</param>
    /// <exception cref="ArgumentNullException">view</exception>
    public override void Execute(IEditorView view)
    {
      if (view == null) throw new ArgumentNullException("view");

      TextRange extendedRange = TextRange.Union(view.Selection.TextRange, new TextRange(view.CurrentViewLine.EndOffset));
      extendedRange.Normalize();

      if (!extendedRange.IsZeroLength) {
        view.SyntaxEditor.Document.DeleteText(TextChangeTypes.Delete, extendedRange.StartOffset, extendedRange.Length, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
      }
    }

  }

  #endregion

  #region DeleteToLineStartAction

  /// <summary>Deletes all text from the caret to the start of the line.</summary>
  public class DeleteToLineStartAction : EditActionBase
  {
    /// <summary>Executes the edit action.</summary>
    /// <param name="view">The view that is requesting the execution.</param>
    /// <exception cref="ArgumentNullException">view</exception>
    public override void Execute(IEditorView view)
    {
      if (view == null) throw new ArgumentNullException("view");

      TextRange extendedRange = TextRange.Union(view.Selection.TextRange, new TextRange(view.CurrentViewLine.StartOffset));
      extendedRange.Normalize();

      if (!extendedRange.IsZeroLength) {
        view.SyntaxEditor.Document.DeleteText(TextChangeTypes.Delete, extendedRange.StartOffset, extendedRange.Length, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
      }
    }

  }

  #endregion

  #region DeleteToNextWordAction

  /// <summary>Deletes all text from the caret to the start of the next word.</summary>
  public class DeleteToNextWordAction : EditActionBase
  {
    /// <summary>Executes the edit action.</summary>
    /// <param name="view">The view that is requesting the execution.</param>
    /// <exception cref="ArgumentNullException">view</exception>
    public override void Execute(IEditorView view)
    {
      if (view == null) throw new ArgumentNullException("view");

      // Get normalized selection
      TextRange range = view.Selection.TextRange;
      TextRange extendedRange = range.NormalizedTextRange;
      if (extendedRange.Length == 0) {
        if (view.Selection.IsZeroLength) {
          if (extendedRange.EndOffset >= view.CurrentSnapshot.Length) return;

          string virtualCharacterFill = view.GetVirtualCharacterFillString(view.Selection.EndPosition, true);

          // Get the word end position
          int nextWordStartOffset = view.FindNextWordStart();
          int deleteEndOffset = Helper.ConstrainOffsetToSpace(view, new TextSnapshotOffset(view.CurrentSnapshot, nextWordStartOffset), true);
          if (deleteEndOffset <= extendedRange.EndOffset) {
            deleteEndOffset = Math.Max(extendedRange.EndOffset, Helper.ConstrainOffsetToSpace(view, new TextSnapshotOffset(view.CurrentSnapshot, nextWordStartOffset), false));
          }

          view.SyntaxEditor.Document.ReplaceText(
            TextChangeTypes.Delete,
            extendedRange.EndOffset,
            deleteEndOffset - extendedRange.EndOffset,
            virtualCharacterFill,
            new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
        }
        else
          view.Selection.StartPosition = view.Selection.FirstPosition;
      }
      else {
        view.DeleteSelectedText(TextChangeTypes.Delete, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
      }

    }

  }

  #endregion

  /// <summary>Tabifies space-indented lines.</summary>
  [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Tabify")]
  public class TabifySelectedLinesAction : EditActionBase
  {
    /// <summary>Executes the edit action.</summary>
    /// <param name="view">The view that is requesting the execution.</param>
    /// <exception cref="ArgumentNullException">view</exception>
    public override void Execute(IEditorView view)
    {
      if (view == null) throw new ArgumentNullException("view");

      ITextSnapshot snapshot = view.CurrentSnapshot;

      int firstLineIndex = snapshot.Lines.IndexOf(view.Selection.FirstOffset);
      int lastLineIndex = snapshot.Lines.IndexOf(view.Selection.LastOffset);

      TextRange rangeToConvert = new TextRange(snapshot.Lines[firstLineIndex].StartOffset, snapshot.Lines[lastLineIndex].EndOffset);

      try {
        view.SyntaxEditor.BeginUpdate();

        IEditorViewSelectionState selectionState = view.Selection.CaptureState();

        if (ConvertSpacesToTabsAction.ConvertRangesToTabs(view.CurrentSnapshot, new[] { rangeToConvert }, new EditorViewTextChangeOptions(view) { CheckReadOnly = true }, view.SyntaxEditor.Document.TabSize, true)) {
          // Restore selection
          selectionState.Restore();
        }
      }
      finally {
        view.SyntaxEditor.EndUpdate();
      }

    }
  }

  /// <summary>
  /// Defines an action that is executed when the incremental search behavior is invoked.
  /// </summary>
  public class IncrementalSearchAction : EditActionBase
  {

    /// <summary>Executes the edit action.</summary>
    /// <param name="view">The view that is requesting the execution.</param>
    public override void Execute(IEditorView view) {
    }
  }

  /// <summary>Opens a new line above the current line.</summary>
  public class OpenLineAboveAction : EditActionBase
  {
    /// <summary>Executes the edit action.</summary>
    /// <param name="view">The view that is requesting the execution.</param>
    /// <exception cref="ArgumentNullException">view</exception>
    public override void Execute(IEditorView view)
    {
      if (view == null) throw new ArgumentNullException("view");

      TextPosition firstPosition = view.Selection.FirstPosition;
      if (view.IsVirtualLine(firstPosition.Line)) {
        view.ReplaceSelectedText(TextChangeTypes.OpenLine, string.Empty, new EditorViewTextChangeOptions(view) { CheckReadOnly = true, VirtualCharacterFill = false });
      }
      else {
        try {
          // Increment the editor update locks
          view.SyntaxEditor.BeginUpdate();

          if (firstPosition.Line == 0) {
            view.Selection.StartOffset = 0;
            view.ReplaceSelectedText(TextChangeTypes.OpenLine, Environment.NewLine, new EditorViewTextChangeOptions(view) { CheckReadOnly = true, VirtualCharacterFill = false });
            view.Selection.StartOffset = 0;
          }
          else {
            view.Selection.StartOffset = view.GetViewLine(firstPosition).StartOffset;
            view.ReplaceSelectedText(TextChangeTypes.OpenLine, Environment.NewLine, new EditorViewTextChangeOptions(view) { CheckReadOnly = true, VirtualCharacterFill = false });
            view.Selection.StartOffset = view.GetViewLine(firstPosition).StartOffset;
          }
        }
        finally {
          // Decrement the editor update locks
          view.SyntaxEditor.EndUpdate();
        }
      }
    }

  }

  /// <summary>Opens a new line below the current line.</summary>
  public class OpenLineBelowAction : EditActionBase
  {
    /// <summary>Executes the edit action.</summary>
    /// <param name="view">The view that is requesting the execution.</param>
    /// <exception cref="ArgumentNullException">view</exception>
    public override void Execute(IEditorView view)
    {
      if (view == null) throw new ArgumentNullException("view");

      TextPosition lastPosition = view.Selection.LastPosition;

      try {
        // Increment the editor update locks
        view.SyntaxEditor.BeginUpdate();

        if (!view.IsVirtualLine(lastPosition.Line)) {
          IEditorViewLine viewLine = view.GetViewLine(lastPosition);
          if (viewLine.IsLastLine) view.Selection.StartOffset = view.CurrentSnapshot.Length;
          else view.Selection.StartOffset = viewLine.EndOffset;
        }

        view.ReplaceSelectedText(TextChangeTypes.OpenLine, Environment.NewLine, new EditorViewTextChangeOptions(view) { CheckReadOnly = true, VirtualCharacterFill = false });
      }
      finally {
        // Decrement the editor update locks
        view.SyntaxEditor.EndUpdate();
      }
    }

  }

  /// <summary>
  /// Defines an action that is executed when the reverse incremental search behavior is invoked.
  /// </summary>
  public class ReverseIncrementalSearchAction : EditActionBase
  {
    /// <summary>Executes the edit action.</summary>
    /// <param name="view">The view that is requesting the execution.</param>
    public override void Execute(IEditorView view) {
    }
  }

}
