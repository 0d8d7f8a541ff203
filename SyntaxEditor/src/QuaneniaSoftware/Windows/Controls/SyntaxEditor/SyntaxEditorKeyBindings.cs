/*
 * Registers the editor's built-in edit actions by type through SyntaxEditor.RegisterEditAction,
 * giving each zero, one or two key gestures. The gestures fall into families. A plain key moves
 * the caret. Adding Shift to the same key extends the selection instead. Alt+Shift makes a block
 * selection, and Ctrl turns arrows into word moves or scrolls. Entries are kept in alphabetical
 * order of the action's type name, and no two entries here share a gesture, so a new gesture must
 * be checked against every entry using the same key.
 */
using System.Windows.Input;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The editor's default commands: one per edit action, named as the action, with the usual key gestures.
	/// </summary>
	internal static class SyntaxEditorKeyBindings {

		/// <summary>Registers the class command and input bindings of <see cref="SyntaxEditor"/>.</summary>
		internal static void Register() {
			// Shift+Back runs the same action as plain Back, so holding Shift does not change what
			// Backspace does. Ctrl+Back is bound to BackspaceToPreviousWordAction and Alt+Back to
			// UndoAction, so each modifier state of Back has a distinct action.
			SyntaxEditor.RegisterEditAction(typeof(BackspaceAction), new KeyGesture(Key.Back), new KeyGesture(Key.Back, ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(BackspaceToPreviousWordAction), new KeyGesture(Key.Back, ModifierKeys.Control));
			// An entry with only a type, as here, registers the action but binds no key in this
			// method.
			SyntaxEditor.RegisterEditAction(typeof(CancelMacroRecordingAction));
			SyntaxEditor.RegisterEditAction(typeof(CapitalizeAction));
			SyntaxEditor.RegisterEditAction(typeof(CodeBlockSelectionContractAction));
			SyntaxEditor.RegisterEditAction(typeof(CodeBlockSelectionExtendAction));
			// Escape is used by this entry alone, and only for collapsing the selection.
			SyntaxEditor.RegisterEditAction(typeof(CollapseSelectionAction), new KeyGesture(Key.Escape));
			SyntaxEditor.RegisterEditAction(typeof(CollapseToDefinitionsAction));
			// CommentLinesAction needs both Ctrl and Alt with the OemQuestion key.
			SyntaxEditor.RegisterEditAction(typeof(CommentLinesAction), new KeyGesture(Key.OemQuestion, ModifierKeys.Control | ModifierKeys.Alt));
			SyntaxEditor.RegisterEditAction(typeof(ConvertSpacesToTabsAction));
			// The Shift variants of Ctrl+C here and Ctrl+X in CutAndAppendToClipboardAction go to
			// the append actions. The plain Ctrl+C and Ctrl+X go to the replacing copy and cut.
			SyntaxEditor.RegisterEditAction(typeof(CopyAndAppendToClipboardAction), new KeyGesture(Key.C, ModifierKeys.Control | ModifierKeys.Shift));
			// Ctrl+Insert is a second gesture for copy, matching Shift+Delete for cut and
			// Shift+Insert for paste.
			SyntaxEditor.RegisterEditAction(typeof(CopyToClipboardAction), new KeyGesture(Key.C, ModifierKeys.Control), new KeyGesture(Key.Insert, ModifierKeys.Control));
			SyntaxEditor.RegisterEditAction(typeof(CutAndAppendToClipboardAction), new KeyGesture(Key.X, ModifierKeys.Control | ModifierKeys.Shift));
			// L carries four actions that differ only by modifiers. Ctrl cuts the line, Ctrl+Shift
			// deletes it, Ctrl+Alt scrolls it to the middle, and Ctrl+Alt+Shift toggles all
			// outlining. Changing one modifier set here can collide with another.
			SyntaxEditor.RegisterEditAction(typeof(CutLineToClipboardAction), new KeyGesture(Key.L, ModifierKeys.Control));
			SyntaxEditor.RegisterEditAction(typeof(CutToClipboardAction), new KeyGesture(Key.X, ModifierKeys.Control), new KeyGesture(Key.Delete, ModifierKeys.Shift));
			// Delete with Shift cuts to the clipboard and with Ctrl deletes to the next word, so
			// only the unmodified key deletes one position.
			SyntaxEditor.RegisterEditAction(typeof(DeleteAction), new KeyGesture(Key.Delete));
			SyntaxEditor.RegisterEditAction(typeof(DeleteBlankLinesAction));
			SyntaxEditor.RegisterEditAction(typeof(DeleteHorizontalWhitespaceAction), new KeyGesture(Key.OemBackslash, ModifierKeys.Control));
			SyntaxEditor.RegisterEditAction(typeof(DeleteLineAction), new KeyGesture(Key.L, ModifierKeys.Control | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(DeleteToLineEndAction));
			SyntaxEditor.RegisterEditAction(typeof(DeleteToLineStartAction));
			SyntaxEditor.RegisterEditAction(typeof(DeleteToNextWordAction), new KeyGesture(Key.Delete, ModifierKeys.Control));
			// FormatDocumentAction takes all three modifiers with D. FormatSelectionAction has no
			// gesture.
			SyntaxEditor.RegisterEditAction(typeof(FormatDocumentAction), new KeyGesture(Key.D, ModifierKeys.Control | ModifierKeys.Alt | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(FormatSelectionAction));
			SyntaxEditor.RegisterEditAction(typeof(HideSelectionAction));
			SyntaxEditor.RegisterEditAction(typeof(IncrementalSearchAction), new KeyGesture(Key.I, ModifierKeys.Control));
			SyntaxEditor.RegisterEditAction(typeof(IndentAction));
			// Tab and Shift+Tab form a pair with RemoveTabStopOrOutdentAction. Plain IndentAction
			// and OutdentAction have no gesture.
			SyntaxEditor.RegisterEditAction(typeof(InsertTabStopOrIndentAction), new KeyGesture(Key.Tab));
			// Ctrl+U lowercases, while Ctrl+Shift+U uppercases.
			SyntaxEditor.RegisterEditAction(typeof(MakeLowercaseAction), new KeyGesture(Key.U, ModifierKeys.Control));
			SyntaxEditor.RegisterEditAction(typeof(MakeUppercaseAction), new KeyGesture(Key.U, ModifierKeys.Control | ModifierKeys.Shift));
			// The plain arrow and paging keys move the caret. Each Select entry below reuses the
			// same key with Shift added, for example Down moves and Shift+Down selects downward.
			SyntaxEditor.RegisterEditAction(typeof(MoveDownAction), new KeyGesture(Key.Down));
			SyntaxEditor.RegisterEditAction(typeof(MoveLeftAction), new KeyGesture(Key.Left));
			SyntaxEditor.RegisterEditAction(typeof(MovePageDownAction), new KeyGesture(Key.PageDown));
			SyntaxEditor.RegisterEditAction(typeof(MovePageUpAction), new KeyGesture(Key.PageUp));
			SyntaxEditor.RegisterEditAction(typeof(MoveRightAction), new KeyGesture(Key.Right));
			// Ctrl with Home or End jumps to the document's ends, while without Ctrl they go to
			// the line's ends. The Select variants add Shift to both forms.
			SyntaxEditor.RegisterEditAction(typeof(MoveToDocumentEndAction), new KeyGesture(Key.End, ModifierKeys.Control));
			SyntaxEditor.RegisterEditAction(typeof(MoveToDocumentStartAction), new KeyGesture(Key.Home, ModifierKeys.Control));
			SyntaxEditor.RegisterEditAction(typeof(MoveToLineEndAction), new KeyGesture(Key.End));
			SyntaxEditor.RegisterEditAction(typeof(MoveToLineStartAction), new KeyGesture(Key.Home));
			SyntaxEditor.RegisterEditAction(typeof(MoveToLineStartAfterIndentationAction));
			// Ctrl plus the OemCloseBrackets key moves to the matching bracket. With Shift added
			// it selects to it instead.
			SyntaxEditor.RegisterEditAction(typeof(MoveToMatchingBracketAction), new KeyGesture(Key.OemCloseBrackets, ModifierKeys.Control));
			SyntaxEditor.RegisterEditAction(typeof(MoveToNextLineStartAfterIndentationAction));
			// Ctrl+Right and Ctrl+Left step by word. Adding Shift selects by word, and adding
			// Alt+Shift selects a block by word.
			SyntaxEditor.RegisterEditAction(typeof(MoveToNextWordAction), new KeyGesture(Key.Right, ModifierKeys.Control));
			SyntaxEditor.RegisterEditAction(typeof(MoveToPreviousLineStartAfterIndentationAction));
			SyntaxEditor.RegisterEditAction(typeof(MoveToPreviousWordAction), new KeyGesture(Key.Left, ModifierKeys.Control));
			// Ctrl+PageDown and Ctrl+PageUp go to the visible bottom and top rather than paging.
			// The Select variants add Shift.
			SyntaxEditor.RegisterEditAction(typeof(MoveToVisibleBottomAction), new KeyGesture(Key.PageDown, ModifierKeys.Control));
			SyntaxEditor.RegisterEditAction(typeof(MoveToVisibleTopAction), new KeyGesture(Key.PageUp, ModifierKeys.Control));
			SyntaxEditor.RegisterEditAction(typeof(MoveUpAction), new KeyGesture(Key.Up));
			// Ctrl+Enter opens a line above, and Ctrl+Shift+Enter opens one below.
			SyntaxEditor.RegisterEditAction(typeof(OpenLineAboveAction), new KeyGesture(Key.Enter, ModifierKeys.Control));
			SyntaxEditor.RegisterEditAction(typeof(OpenLineBelowAction), new KeyGesture(Key.Enter, ModifierKeys.Control | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(OutdentAction));
			SyntaxEditor.RegisterEditAction(typeof(PasteFromClipboardAction), new KeyGesture(Key.V, ModifierKeys.Control), new KeyGesture(Key.Insert, ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(PauseResumeMacroRecordingAction));
			// Ctrl+Shift+Z is a second redo gesture, paired with Ctrl+Z for undo.
			SyntaxEditor.RegisterEditAction(typeof(RedoAction), new KeyGesture(Key.Y, ModifierKeys.Control), new KeyGesture(Key.Z, ModifierKeys.Control | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(RemoveTabStopOrOutdentAction), new KeyGesture(Key.Tab, ModifierKeys.Shift));
			// Space with Ctrl+Shift requests auto-complete. Plain Ctrl+Space, or Ctrl+J, opens a
			// completion session.
			SyntaxEditor.RegisterEditAction(typeof(RequestIntelliPromptAutoCompleteAction), new KeyGesture(Key.Space, ModifierKeys.Control | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(RequestIntelliPromptCompletionSessionAction), new KeyGesture(Key.Space, ModifierKeys.Control), new KeyGesture(Key.J, ModifierKeys.Control));
			// P with Ctrl+Alt requests parameter info, while Ctrl+Shift+P runs the macro.
			SyntaxEditor.RegisterEditAction(typeof(RequestIntelliPromptParameterInfoSessionAction), new KeyGesture(Key.P, ModifierKeys.Control | ModifierKeys.Alt));
			SyntaxEditor.RegisterEditAction(typeof(RequestIntelliPromptQuickInfoSessionAction), new KeyGesture(Key.K, ModifierKeys.Control | ModifierKeys.Alt));
			SyntaxEditor.RegisterEditAction(typeof(ReverseIncrementalSearchAction), new KeyGesture(Key.I, ModifierKeys.Control | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(RunMacroAction), new KeyGesture(Key.P, ModifierKeys.Control | ModifierKeys.Shift));
			// Ctrl with Up or Down scrolls the view instead of moving the caret. Of the scroll
			// actions, only ScrollDownAction and ScrollUpAction get keys here, plus Ctrl+Alt+L for
			// ScrollLineToVisibleMiddleAction.
			SyntaxEditor.RegisterEditAction(typeof(ScrollDownAction), new KeyGesture(Key.Down, ModifierKeys.Control));
			SyntaxEditor.RegisterEditAction(typeof(ScrollLeftAction));
			SyntaxEditor.RegisterEditAction(typeof(ScrollLineToVisibleBottomAction));
			SyntaxEditor.RegisterEditAction(typeof(ScrollLineToVisibleMiddleAction), new KeyGesture(Key.L, ModifierKeys.Control | ModifierKeys.Alt));
			SyntaxEditor.RegisterEditAction(typeof(ScrollLineToVisibleTopAction));
			SyntaxEditor.RegisterEditAction(typeof(ScrollPageDownAction));
			SyntaxEditor.RegisterEditAction(typeof(ScrollPageUpAction));
			SyntaxEditor.RegisterEditAction(typeof(ScrollRightAction));
			SyntaxEditor.RegisterEditAction(typeof(ScrollToDocumentEndAction));
			SyntaxEditor.RegisterEditAction(typeof(ScrollToDocumentStartAction));
			SyntaxEditor.RegisterEditAction(typeof(ScrollUpAction), new KeyGesture(Key.Up, ModifierKeys.Control));
			// Ctrl+A selects the whole document.
			SyntaxEditor.RegisterEditAction(typeof(SelectAllAction), new KeyGesture(Key.A, ModifierKeys.Control));
			// Alt+Shift with an arrow makes a block selection, one step further than Shift alone.
			SyntaxEditor.RegisterEditAction(typeof(SelectBlockDownAction), new KeyGesture(Key.Down, ModifierKeys.Alt | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectBlockLeftAction), new KeyGesture(Key.Left, ModifierKeys.Alt | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectBlockRightAction), new KeyGesture(Key.Right, ModifierKeys.Alt | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectBlockToNextWordAction), new KeyGesture(Key.Right, ModifierKeys.Control | ModifierKeys.Alt | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectBlockToPreviousWordAction), new KeyGesture(Key.Left, ModifierKeys.Control | ModifierKeys.Alt | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectBlockUpAction), new KeyGesture(Key.Up, ModifierKeys.Alt | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectDownAction), new KeyGesture(Key.Down, ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectLeftAction), new KeyGesture(Key.Left, ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectPageDownAction), new KeyGesture(Key.PageDown, ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectPageUpAction), new KeyGesture(Key.PageUp, ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectRightAction), new KeyGesture(Key.Right, ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectToDocumentEndAction), new KeyGesture(Key.End, ModifierKeys.Control | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectToDocumentStartAction), new KeyGesture(Key.Home, ModifierKeys.Control | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectToLineEndAction), new KeyGesture(Key.End, ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectToLineStartAction), new KeyGesture(Key.Home, ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectToLineStartAfterIndentationAction));
			SyntaxEditor.RegisterEditAction(typeof(SelectToMatchingBracketAction), new KeyGesture(Key.OemCloseBrackets, ModifierKeys.Control | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectToNextWordAction), new KeyGesture(Key.Right, ModifierKeys.Control | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectToPreviousWordAction), new KeyGesture(Key.Left, ModifierKeys.Control | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectToVisibleBottomAction), new KeyGesture(Key.PageDown, ModifierKeys.Control | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectToVisibleTopAction), new KeyGesture(Key.PageUp, ModifierKeys.Control | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(SelectUpAction), new KeyGesture(Key.Up, ModifierKeys.Shift));
			// Ctrl+Shift+W selects the word at the caret.
			SyntaxEditor.RegisterEditAction(typeof(SelectWordAction), new KeyGesture(Key.W, ModifierKeys.Control | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(StartAutomaticOutliningAction));
			SyntaxEditor.RegisterEditAction(typeof(StopHidingCurrentAction));
			SyntaxEditor.RegisterEditAction(typeof(StopOutliningAction));
			SyntaxEditor.RegisterEditAction(typeof(TabifySelectedLinesAction));
			// The two outlining toggles use different keys: Ctrl+Alt+Shift+L toggles all outlining
			// and Ctrl+Alt+M toggles the current one. The other outlining entries have no gesture.
			SyntaxEditor.RegisterEditAction(typeof(ToggleAllOutliningExpansionAction), new KeyGesture(Key.L, ModifierKeys.Control | ModifierKeys.Alt | ModifierKeys.Shift));
			// Ctrl+Shift+R toggles macro recording. The cancel and pause/resume recording actions
			// are registered without a key.
			SyntaxEditor.RegisterEditAction(typeof(ToggleMacroRecordingAction), new KeyGesture(Key.R, ModifierKeys.Control | ModifierKeys.Shift));
			SyntaxEditor.RegisterEditAction(typeof(ToggleOutliningExpansionAction), new KeyGesture(Key.M, ModifierKeys.Control | ModifierKeys.Alt));
			// Alt+Back is a second undo gesture beside Ctrl+Z.
			SyntaxEditor.RegisterEditAction(typeof(UndoAction), new KeyGesture(Key.Z, ModifierKeys.Control), new KeyGesture(Key.Back, ModifierKeys.Alt));
		}
	}
}
