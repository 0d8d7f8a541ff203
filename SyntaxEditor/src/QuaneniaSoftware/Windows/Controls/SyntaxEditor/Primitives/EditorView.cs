/*
 * One split view of the editor. It draws its text area, selection and caret, hosts the margins and
 * scroll bars, and turns mouse, scroll-bar and edit calls into changes to its selection or the
 * document. The constructor builds helpers that each take this view and handle one concern:
 * selection, position finding, scrolling, searching and IntelliPrompt. The selection's change
 * event drives caret redraws and auto-scrolling. Edits of the selected text are built into one
 * text change and applied together, and OnSnapshotApplied then moves the selection through that
 * change. After each layout the caret and scroll bars are refreshed, and Detaching removes the
 * caret handler the constructor added.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {

	/// <summary>
	/// One of the (up to four) split views of a <see cref="SyntaxEditor"/>.
	/// </summary>
	public class EditorView : TextView, IEditorView {

		private EditorViewPlacement placement;
		private EditorViewSelection selection;
		private EditorViewPositionFinder positionFinder;
		private EditorViewScroller scroller;
		private EditorViewSearcher searcher;
		private bool isActive;
		private bool canSplitHorizontally;
		private bool canSplitVertically;
		/// <summary>
		/// When true, each selection change scrolls the caret into view, except while the mouse is
		/// dragging a selection.
		/// </summary>
		private bool scrollToCaretOnSelectionChange = true;
		/// <summary>
		/// True only while a left-button drag holds mouse capture; it turns on drag handling in
		/// OnMouseMove and holds back auto-scroll on selection change.
		/// </summary>
		private bool isMouseSelecting;
		private bool showSelectionWhenInactive;
		private bool isOverwriteMode;
		/// <summary>
		/// Overlay that holds only the caret, so the caret can be redrawn without rendering the
		/// whole view again.
		/// </summary>
		private DrawingVisual caretVisual = new DrawingVisual();
		/// <summary>
		/// Empty until CreateMargins fills it with the sorted margins.
		/// </summary>
		private IEditorViewMargin[] margins = new IEditorViewMargin[0];
		private ScrollBar verticalScrollBar = new ScrollBar();
		private ScrollBar horizontalScrollBar = new ScrollBar();
		private ScrollBarSplitter horizontalSplitter = new ScrollBarSplitter();
		private ScrollBarSplitter verticalSplitter = new ScrollBarSplitter();
		private ScrollBarTray verticalTray = new ScrollBarTray();
		private ScrollBarTray horizontalTray = new ScrollBarTray();
		private ScrollBarBlock scrollBarBlock = new ScrollBarBlock();
		private QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.EditorViewIntelliPrompt intelliPrompt;

		/// <summary>Initializes a view of an editor at a placement.</summary>
		public EditorView(SyntaxEditor syntaxEditor, EditorViewPlacement placement) : base(syntaxEditor) {
			this.placement = placement;
			selection = new EditorViewSelection(this);
			intelliPrompt = new QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.EditorViewIntelliPrompt(this);
			// The selection's change event drives scrolling, caret redraw and repaint for this
			// view.
			selection.SelectionChanged += this.OnSelectionChanged;
			positionFinder = new EditorViewPositionFinder(this);
			scroller = new EditorViewScroller(this);
			searcher = new EditorViewSearcher(this);
			this.Cursor = Cursors.IBeam;
			this.AddOverlayVisual(caretVisual);
			// This handler is removed again in Detaching.
			syntaxEditor.CaretCore.AddVisibilityChangedHandler(this.OnCaretVisibilityChanged);
			this.CreateMargins(new DefaultEditorViewMarginFactory());
			this.CreateScrollBars();
		}

		/// <summary>Adds a vertical and a horizontal scroll bar, each in a tray with the splitter that splits the editor that way, and a block in their corner.</summary>
		private void CreateScrollBars() {
			horizontalScrollBar.Orientation = Orientation.Horizontal;
			verticalScrollBar.Scroll += this.OnVerticalScroll;
			horizontalScrollBar.Scroll += this.OnHorizontalScroll;
			verticalSplitter.Orientation = Orientation.Vertical;
			// Both splitters stay hidden until CanSplitHorizontally or CanSplitVertically turns
			// them on.
			horizontalSplitter.Visibility = Visibility.Collapsed;
			verticalSplitter.Visibility = Visibility.Collapsed;
			verticalTray.Orientation = Orientation.Vertical;
			horizontalTray.Orientation = Orientation.Horizontal;
			// The splitter that splits the editor horizontally sits at the top of the vertical
			// tray, and the vertical one sits at the left of the horizontal tray.
			verticalTray.Content = CreateTrayPanel(Dock.Top, horizontalSplitter, verticalScrollBar);
			horizontalTray.Content = CreateTrayPanel(Dock.Left, verticalSplitter, horizontalScrollBar);
			foreach (FrameworkElement element in new FrameworkElement[] { verticalTray, horizontalTray, scrollBarBlock }) {
				// These parts use an arrow cursor instead of the view's I-beam.
				element.Cursor = Cursors.Arrow;
				this.AddOverlayVisual(element);
			}
		}

		/// <summary>Returns a panel with a splitter docked before a scroll bar.</summary>
		private static DockPanel CreateTrayPanel(Dock dock, ScrollBarSplitter splitter, ScrollBar scrollBar) {
			DockPanel panel = new DockPanel();
			DockPanel.SetDock(splitter, dock);
			panel.Children.Add(splitter);
			panel.Children.Add(scrollBar);
			return panel;
		}

		/// <summary>Scrolls the view as the vertical scroll bar is moved: by view lines, by pages, or to the line of the thumb.</summary>
		private void OnVerticalScroll(object sender, ScrollEventArgs e) {
			switch (e.ScrollEventType) {
				case ScrollEventType.SmallDecrement:
					scroller.ScrollVerticallyByLine(-1);
					break;
				case ScrollEventType.SmallIncrement:
					scroller.ScrollVerticallyByLine(1);
					break;
				case ScrollEventType.LargeDecrement:
					new ScrollPageUpAction().Execute(this);
					break;
				case ScrollEventType.LargeIncrement:
					new ScrollPageDownAction().Execute(this);
					break;
				default:
					this.FirstVisiblePosition = new TextPosition((int)Math.Round(e.NewValue), 0);
					break;
			}
		}

		/// <summary>Scrolls the view as the horizontal scroll bar is moved: by a character or to the pixel of the scroll bar.</summary>
		private void OnHorizontalScroll(object sender, ScrollEventArgs e) {
			// Only small steps move by a character; large steps and thumb drags set the pixel
			// offset directly from the bar's value.
			if (e.ScrollEventType == ScrollEventType.SmallDecrement)
				new ScrollLeftAction().Execute(this);
			else if (e.ScrollEventType == ScrollEventType.SmallIncrement)
				new ScrollRightAction().Execute(this);
			else
				this.FirstVisibleX = e.NewValue;
		}

		/// <summary>Sets the scroll bars to the view's scroll position: document lines vertically, pixels of the widest visible line horizontally.</summary>
		private void UpdateScrollBars() {
			ITextSnapshot snapshot = this.CurrentSnapshot;
			// Lines are counted from zero, so a 50-line snapshot gives a maximum of 49; an empty
			// or missing snapshot gives 0.
			verticalScrollBar.Maximum = (snapshot != null ? Math.Max(0, snapshot.Lines.Count - 1) : 0);
			// At least 1, so the thumb keeps a size when no line is fully visible.
			verticalScrollBar.ViewportSize = Math.Max(1, this.VisibleLines.FullyVisibleCount);
			verticalScrollBar.LargeChange = verticalScrollBar.ViewportSize;
			verticalScrollBar.Value = this.FirstVisiblePosition.Line;
			double width = 0;
			foreach (IEditorViewLine line in this.VisibleLines)
				width = Math.Max(width, line.Bounds.Width);
			double viewportWidth = this.TextAreaViewportBounds.Width;
			// The width comes only from the lines now visible, so the range changes while
			// scrolling. Keeping the maximum at least at FirstVisibleX stops the bar from clamping
			// its value below the real offset. For example, a widest line of 800 in a viewport of
			// 500 gives 300, but an offset of 350 raises the maximum to 350.
			horizontalScrollBar.Maximum = Math.Max(this.FirstVisibleX, width - viewportWidth);
			horizontalScrollBar.ViewportSize = viewportWidth;
			horizontalScrollBar.LargeChange = viewportWidth;
			horizontalScrollBar.Value = this.FirstVisibleX;
		}

		protected override Size MeasureOverride(Size availableSize) {
			// The trays and block are measured without limits so their desired sizes give the
			// natural scroll-bar thickness that ArrangeOverride reserves.
			Size infinite = new Size(double.PositiveInfinity, double.PositiveInfinity);
			verticalTray.Measure(infinite);
			horizontalTray.Measure(infinite);
			scrollBarBlock.Measure(infinite);
			return base.MeasureOverride(availableSize);
		}

		/// <summary>Places the vertical scroll bar on the right, the horizontal one at the bottom and the block in their corner; the margins and the text area take the rest.</summary>
		protected override Size ArrangeOverride(Size finalSize) {
			double width = verticalTray.DesiredSize.Width;
			double height = horizontalTray.DesiredSize.Height;
			// For example, 600 by 400 with 17-pixel bars leaves 583 by 383 for the margins and
			// text. The vertical tray then sits at x 583, and the 17 by 17 block sits in the
			// corner. Sizes never go below zero.
			Size textSize = new Size(Math.Max(0, finalSize.Width - width), Math.Max(0, finalSize.Height - height));
			base.ArrangeOverride(textSize);
			verticalTray.Arrange(new Rect(textSize.Width, 0, width, textSize.Height));
			horizontalTray.Arrange(new Rect(0, textSize.Height, textSize.Width, height));
			scrollBarBlock.Arrange(new Rect(textSize.Width, textSize.Height, width, height));
			return finalSize;
		}

		/// <summary>Creates the view's margins through a factory and places them around the text area in their order.</summary>
		private void CreateMargins(IEditorViewMarginFactory factory) {
			IEditorViewMarginCollection created = factory.CreateMargins(this);
			IEditorViewMargin[] sorted = new IEditorViewMargin[created.Count];
			created.CopyTo(sorted, 0);
			// Margins are kept in the order OrderableHelper gives, which is also the order of
			// Margins and UpdateMarginVisibility.
			margins = OrderableHelper.Sort(sorted);
			// Four lists, for left, top, right, and every other placement; SetMargins takes them
			// in this index order.
			List<FrameworkElement>[] placed = new List<FrameworkElement>[] { new List<FrameworkElement>(), new List<FrameworkElement>(), new List<FrameworkElement>(), new List<FrameworkElement>() };
			foreach (IEditorViewMargin margin in margins) {
				switch (margin.Placement) {
					case EditorViewMarginPlacement.ScrollableLeft:
						placed[0].Add(margin.VisualElement);
						break;
					case EditorViewMarginPlacement.ScrollableTop:
						placed[1].Add(margin.VisualElement);
						break;
					case EditorViewMarginPlacement.ScrollableRight:
						// Right margins, and those in the default group below, are inserted at the
						// front, so their list holds the sorted order reversed.
						placed[2].Insert(0, margin.VisualElement);
						break;
					default:
						placed[3].Insert(0, margin.VisualElement);
						break;
				}
			}
			this.SetMargins(placed);
			this.UpdateMarginVisibility();
		}

		/// <summary>Gets the view's margins, in their order.</summary>
		public IEnumerable<IEditorViewMargin> Margins {
			get { return margins; }
		}

		/// <summary>Shows the margins the editor's settings ask for.</summary>
		internal void UpdateMarginVisibility() {
			SyntaxEditor editor = this.SyntaxEditor;
			foreach (IEditorViewMargin margin in margins) {
				// A margin of a type not checked below is always shown.
				bool isVisible = true;
				if (margin is EditorIndicatorMargin)
					isVisible = editor.IsIndicatorMarginVisible;
				else if (margin is EditorLineNumberMargin)
					isVisible = editor.IsLineNumberMarginVisible;
				else if (margin is EditorOutliningMargin)
					isVisible = editor.IsOutliningMarginVisible;
				else if (margin is EditorRulerMargin)
					isVisible = editor.IsRulerMarginVisible;
				else if (margin is EditorWordWrapGlyphMargin)
					isVisible = editor.IsWordWrapEnabled;
				margin.VisualElement.Visibility = (isVisible ? Visibility.Visible : Visibility.Collapsed);
			}
		}

		/// <summary>Gets the view's placement.</summary>
		public EditorViewPlacement Placement {
			get { return placement; }
		}

		/// <summary>Gets or sets whether the view is the editor's active view.</summary>
		public bool IsActive {
			get { return isActive; }
			set {
				isActive = value;
				// The caret is drawn only in the active view, and the selection's brush and
				// visibility depend on this flag too, so both are redrawn.
				this.RenderCaret();
				this.InvalidateVisual();
			}
		}

		/// <summary>Sets whether the view offers a horizontal split: the splitter atop its vertical scroll bar shows then.</summary>
		public bool CanSplitHorizontally {
			get { return canSplitHorizontally; }
			set {
				canSplitHorizontally = value;
				horizontalSplitter.Visibility = (value ? Visibility.Visible : Visibility.Collapsed);
			}
		}

		/// <summary>Sets whether the view offers a vertical split: the splitter before its horizontal scroll bar shows then.</summary>
		public bool CanSplitVertically {
			get { return canSplitVertically; }
			set {
				canSplitVertically = value;
				verticalSplitter.Visibility = (value ? Visibility.Visible : Visibility.Collapsed);
			}
		}

		/// <summary>Applies the editor's display flags: whether the selection shows while inactive and whether typing overwrites.</summary>
		public void ApplyFlags(bool showSelectionWhenInactive, bool isOverwriteMode) {
			this.showSelectionWhenInactive = showSelectionWhenInactive;
			this.isOverwriteMode = isOverwriteMode;
			this.RenderCaret();
			this.InvalidateVisual();
		}

		public override void Detaching() {
			// Unhooks the handler added in the constructor, so the caret core no longer calls into
			// a detached view.
			this.SyntaxEditor.CaretCore.RemoveVisibilityChangedHandler(this.OnCaretVisibilityChanged);
			base.Detaching();
		}

		public void Activate() {
			this.SyntaxEditor.ActivateView(this);
		}

		public IEditorViewLine CurrentViewLine {
			get { return this.GetViewLine(selection.EndPosition); }
		}

		public bool DeleteSelectedText(ITextChangeType type, ITextChangeOptions options) {
			return this.ReplaceSelectedText(type, String.Empty, options);
		}

		public void ExecuteEditAction(IEditAction action) {
			if (action == null)
				throw new ArgumentNullException("action");
			// Does nothing, without an error, when there is no snapshot or the action refuses this
			// view. Only actions that run are recorded, and they are recorded before they execute.
			if ((this.CurrentSnapshot == null) || !action.CanExecute(this))
				return;
			this.SyntaxEditor.RecordEditAction(action);
			action.Execute(this);
		}

		public int FindNextWordStart() {
			ITextSnapshot snapshot = this.CurrentSnapshot;
			int offset = selection.EndOffset;
			int length = snapshot.Length;
			if (offset >= length)
				return length;
			// A line end is a word of its own
			if ((snapshot[offset] == '\r') || (snapshot[offset] == '\n'))
				return Helper.GetCharacterOffsetToRight(this, new TextSnapshotOffset(snapshot, offset), true);
			// For example, in "foo  bar" with the caret at 0, the word run moves to 3 and the
			// whitespace run to 5, which is returned. The whitespace run also crosses line ends
			// after a word, so only a caret that starts on a line end stops there.
			int kind = GetCharacterKind(snapshot[offset]);
			while ((offset < length) && (GetCharacterKind(snapshot[offset]) == kind) && (kind != 0))
				offset++;
			while ((offset < length) && (GetCharacterKind(snapshot[offset]) == 0))
				offset++;
			return offset;
		}

		public int FindPreviousWordStart() {
			ITextSnapshot snapshot = this.CurrentSnapshot;
			int offset = selection.EndOffset;
			if (offset <= 0)
				return 0;
			if ((snapshot[offset - 1] == '\n') || (snapshot[offset - 1] == '\r'))
				return Helper.GetCharacterOffsetToLeft(this, new TextSnapshotOffset(snapshot, offset - 1), true);
			// Whitespace, line ends included, is skipped first, then one run of the same kind. In
			// "foo  bar", from 8 the result is 5, and from 5 the spaces are passed and then "foo"
			// back to 0.
			while ((offset > 0) && (GetCharacterKind(snapshot[offset - 1]) == 0))
				offset--;
			if (offset <= 0)
				return 0;
			int kind = GetCharacterKind(snapshot[offset - 1]);
			while ((offset > 0) && (GetCharacterKind(snapshot[offset - 1]) == kind))
				offset--;
			return offset;
		}

		/// <summary>Returns 0 for horizontal whitespace and line ends, 1 for word characters, 2 for other characters.</summary>
		private static int GetCharacterKind(char c) {
			if ((c == ' ') || (c == '\t') || (c == '\r') || (c == '\n'))
				return 0;
			if (char.IsLetterOrDigit(c) || (c == '_'))
				return 1;
			return 2;
		}

		public int GetCharacterColumn(TextPosition position) {
			ITextSnapshot snapshot = this.CurrentSnapshot;
			// The line is clamped into the snapshot, so a position beyond the last line measures
			// the last line.
			int line = Math.Max(0, Math.Min(snapshot.Lines.Count - 1, position.Line));
			string text = snapshot.Lines[line].Text;
			int tabSize = Math.Max(1, this.SyntaxEditor.Document.TabSize);
			int column = 0;
			int count = Math.Min(text.Length, position.Character);
			for (int index = 0; index < count; index++)
				column = (text[index] == '\t' ? ((column / tabSize) + 1) * tabSize : column + 1);
			// Characters past the line's end count one column each, so a virtual position three
			// beyond "a\tb" gives column 8.
			return column + Math.Max(0, position.Character - text.Length);
		}

		public int GetCharacterColumn(int offset) {
			return this.GetCharacterColumn(this.OffsetToPosition(offset));
		}

		public TextRange GetCurrentWordTextRange() {
			ITextSnapshot snapshot = this.CurrentSnapshot;
			int offset = Math.Min(selection.EndOffset, snapshot.Length);
			int kind = ((offset < snapshot.Length) ? GetCharacterKind(snapshot[offset]) : -1);
			// At whitespace, punctuation or the end of the text, a word character just to the left
			// wins. In "foo bar" with the caret at 3, this gives the range 0..3.
			if (((kind <= 0) || (kind == 2)) && (offset > 0) && (GetCharacterKind(snapshot[offset - 1]) == 1))
				kind = 1;
			// At the end of the text with no word to the left, an empty range at the caret is
			// returned.
			if (kind < 0)
				return new TextRange(offset);
			int start = offset;
			// Each run is of the chosen kind and stops at line ends.
			while ((start > 0) && (GetCharacterKind(snapshot[start - 1]) == kind) && (snapshot[start - 1] != '\n'))
				start--;
			int end = offset;
			while ((end < snapshot.Length) && (GetCharacterKind(snapshot[end]) == kind) && (snapshot[end] != '\n') && (snapshot[end] != '\r'))
				end++;
			return new TextRange(start, end);
		}

		public IEditorViewLine GetViewLine(TextPosition position) {
			return this.GetViewLineAt(this.PositionToOffset(position));
		}

		public IEditorViewLine GetViewLine(int offset) {
			return this.GetViewLineAt(offset);
		}

		public IEditorViewLine GetViewLine(IEditorViewLine viewLine, int delta) {
			if (viewLine == null)
				throw new ArgumentNullException("viewLine");
			IEditorViewLine line = viewLine;
			// Moves one line at a time toward zero and stops early at the first or last line,
			// returning the farthest line reached; asking for 3 lines down with only 1 below
			// returns that 1 line.
			while (delta != 0) {
				IEditorViewLine next = (delta > 0 ? line.NextLine : line.PreviousLine);
				if (next == null)
					break;
				line = next;
				delta += (delta > 0 ? -1 : 1);
			}
			return line;
		}

		public string GetVirtualCharacterFillString(TextPosition position, bool useTabs) {
			ITextSnapshot snapshot = this.CurrentSnapshot;
			if ((position.Line < 0) || (position.Line >= snapshot.Lines.Count))
				return String.Empty;
			// Positions inside the line, or on a line outside the snapshot, need no fill.
			int lineLength = snapshot.Lines[position.Line].Length;
			if (position.Character <= lineLength)
				return String.Empty;
			int startColumn = this.GetCharacterColumn(new TextPosition(position.Line, lineLength));
			int endColumn = startColumn + (position.Character - lineLength);
			int tabSize = Math.Max(1, this.SyntaxEditor.Document.TabSize);
			StringBuilder fill = new StringBuilder();
			int column = startColumn;
			// Tabs are used only when asked for and the document doesn't convert tabs to spaces.
			// With tab size 4, line "ab" (column 2) and a target 5 characters past its end (column
			// 7), one tab reaches column 4, then 3 spaces follow; without tabs, 5 spaces.
			if (useTabs && !this.SyntaxEditor.Document.AutoConvertTabsToSpaces) {
				while (((column / tabSize) + 1) * tabSize <= endColumn) {
					fill.Append('\t');
					column = ((column / tabSize) + 1) * tabSize;
				}
			}
			fill.Append(' ', endColumn - column);
			return fill.ToString();
		}

		public bool IsVirtualCharacter(TextPosition position, bool includeLineEnd) {
			ITextSnapshot snapshot = this.CurrentSnapshot;
			if ((position.Line < 0) || (position.Line >= snapshot.Lines.Count))
				return true;
			int lineLength = snapshot.Lines[position.Line].Length;
			// Lines outside the snapshot are all virtual. With includeLineEnd, the position just
			// after the last character counts as virtual too.
			return (includeLineEnd ? position.Character >= lineLength : position.Character > lineLength);
		}

		public bool IsVirtualLine(int line) {
			return (line < 0) || (line >= this.CurrentSnapshot.Lines.Count);
		}

		public IEditorViewPositionFinder PositionFinder {
			get { return positionFinder; }
		}

		public bool ReplaceSelectedText(ITextChangeType type, string text, ITextChangeOptions options) {
			if (text == null)
				text = String.Empty;
			IEditorDocument document = this.SyntaxEditor.Document;
			if (document == null)
				return false;
			EditorViewTextChangeOptions viewOptions = options as EditorViewTextChangeOptions;
			// Virtual-space fill is on unless view options turn it off.
			bool fill = (viewOptions == null) || viewOptions.VirtualCharacterFill;
			ITextChange change = document.CreateTextChange(type, options);
			TextRange[] ranges = selection.GetTextRanges();
			// A block edit is either asked for in view options or implied by a block selection
			// spanning several rows.
			bool isBlock = ((viewOptions != null) && viewOptions.IsBlock) || ((selection.Mode == SelectionModes.Block) && (ranges.Length > 1));
			if (isBlock && (selection.Mode == SelectionModes.Block) && (ranges.Length > 1)) {
				// One line of the text per selected line; a single line of text goes on each line
				string[] textLines = text.Replace("\r\n", "\n").Split('\n');
				TextPosition first = selection.FirstPosition;
				for (int index = ranges.Length - 1; index >= 0; index--) {
					string lineText = (textLines.Length == 1 ? textLines[0] : (index < textLines.Length ? textLines[index] : String.Empty));
					change.ReplaceText(ranges[index], lineText);
				}
			}
			else if (isBlock) {
				// Paste a block: line after line at the caret's column
				string[] textLines = text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
				TextPosition first = selection.FirstPosition;
				int column = this.GetCharacterColumn(first);
				ITextSnapshot snapshot = this.CurrentSnapshot;
				change.DeleteText(new TextRange(selection.FirstOffset, selection.LastOffset));
				for (int index = 0; index < textLines.Length; index++) {
					int line = first.Line + index;
					if (line < snapshot.Lines.Count) {
						ITextSnapshotLine snapshotLine = snapshot.Lines[line];
						TextPosition target = this.ColumnToPosition(line, column);
						// Offsets are taken from the snapshot before the change, and positions in
						// virtual space are padded with the fill string.
						int offset = snapshot.PositionToOffset(target);
						change.InsertText(offset, this.GetVirtualCharacterFillString(target, true) + textLines[index]);
					}
					else
						change.InsertText(snapshot.Length, "\n" + new string(' ', column) + textLines[index]);
				}
			}
			else {
				// Virtual fill is added only when inserting at a bare caret; a non-empty selection
				// is replaced as is.
				string fillString = (fill && selection.IsZeroLength ? this.GetVirtualCharacterFillString(selection.EndPosition, true) : String.Empty);
				TextRange range = new TextRange(selection.FirstOffset, selection.LastOffset);
				if (range.IsZeroLength)
					change.InsertText(range.StartOffset, fillString + text);
				else
					change.ReplaceText(range, text);
			}
			// All parts go into one text change, and its result is what this call returns.
			return change.Apply();
		}

		/// <summary>Returns the position of a line at a display column, in virtual space when the line is shorter.</summary>
		private TextPosition ColumnToPosition(int line, int column) {
			string text = this.CurrentSnapshot.Lines[line].Text;
			int tabSize = Math.Max(1, this.SyntaxEditor.Document.TabSize);
			int currentColumn = 0;
			for (int index = 0; index < text.Length; index++) {
				if (currentColumn >= column)
					return new TextPosition(line, index);
				// Returns the first character index whose column reaches the target. With tab size
				// 4, "\tab" and column 5 give index 2; a column inside a tab, such as 2, lands
				// after the tab.
				currentColumn = (text[index] == '\t' ? ((currentColumn / tabSize) + 1) * tabSize : currentColumn + 1);
			}
			// A column past the line's end adds virtual characters: "ab" and column 5 give
			// character 5.
			return new TextPosition(line, text.Length + Math.Max(0, column - currentColumn));
		}

		public IEditorViewScroller Scroller {
			get { return scroller; }
		}

		public bool ScrollToCaretOnSelectionChange {
			get { return scrollToCaretOnSelectionChange; }
			set { scrollToCaretOnSelectionChange = value; }
		}

		public IEditorViewSearcher Searcher {
			get { return searcher; }
		}

		public string SelectedText {
			get {
				ITextSnapshot snapshot = this.CurrentSnapshot;
				TextRange[] ranges = selection.GetTextRanges();
				if (ranges.Length == 1)
					return snapshot.GetSubstring(ranges[0].NormalizedTextRange, LineTerminator.CarriageReturnNewline);
				StringBuilder text = new StringBuilder();
				foreach (TextRange range in ranges)
					text.Append(snapshot.GetSubstring(range.NormalizedTextRange, LineTerminator.CarriageReturnNewline)).Append("\r\n");
				return text.ToString();
			}
		}

		public IEditorViewSelection Selection {
			get { return selection; }
		}

		public ITextSnapshotReader GetReader() {
			// The reader starts at the caret, which is the selection's end.
			return this.CurrentSnapshot.GetReader(selection.EndOffset);
		}

		public QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IEditorViewIntelliPrompt IntelliPrompt {
			get { return intelliPrompt; }
		}

		IEditorViewLineCollection IEditorView.VisibleViewLines {
			get { return this.VisibleLines; }
		}

		/// <summary>Scrolls so that a position is visible.</summary>
		public void EnsurePositionIntoView(TextPosition position) {
			// The caret position goes through the scroller's caret logic. Any other position
			// scrolls only when its line isn't fully visible, which puts that line at the top.
			if (position == selection.EndPosition) {
				scroller.ScrollToCaret();
				return;
			}
			IEditorViewLine line = this.GetViewLine(position);
			if ((line != null) && (line.Visibility != TextViewLineVisibility.FullyVisible))
				this.FirstVisiblePosition = line.StartPosition;
		}

		public new bool Focus() {
			// Falls back to focusing the editor when the view itself doesn't take focus.
			return base.Focus() || this.SyntaxEditor.Focus();
		}

		private void OnSelectionChanged(object sender, EventArgs e) {
			// Auto-scroll is skipped during a mouse drag, before the view has a height, and while
			// suspended. OnResumed catches up, and so does the mouse button's release.
			if (scrollToCaretOnSelectionChange && !isMouseSelecting && (this.ActualHeight > 0) && !this.IsSuspended)
				scroller.ScrollToCaret();
			this.SyntaxEditor.CaretCore.ResumeBlinking();
			this.RenderCaret();
			this.InvalidateVisual();
		}

		private void OnCaretVisibilityChanged(object sender, EventArgs e) {
			this.RenderCaret();
		}

		/// <summary>Moves the selection through a text change of the document.</summary>
		protected override void OnSnapshotApplied(ITextSnapshot oldSnapshot, ITextChange change) {
			if ((oldSnapshot != null) && (oldSnapshot.Document == this.CurrentSnapshot.Document)) {
				// Options can ask to leave the selection where it is. Otherwise the selection is
				// moved through the change, and the selection is told whether this view made the
				// change.
				bool retain = (change != null) && change.Options.RetainSelection;
				bool fromThisView = (change != null) && (change.Options is EditorViewTextChangeOptions) && (((EditorViewTextChangeOptions)change.Options).View == this);
				if (!retain)
					selection.ApplyChange(oldSnapshot, this.CurrentSnapshot, fromThisView);
			}
			else
				selection.StartOffset = 0;
		}

		protected override void OnResumed() {
			// Only the active view scrolls to the caret when resumed.
			if (isActive && scrollToCaretOnSelectionChange && (this.ActualHeight > 0))
				scroller.ScrollToCaret();
		}

		protected override void OnLayoutCompleted() {
			// The caret bounds and scroll ranges depend on the new line layout.
			this.RenderCaret();
			this.UpdateScrollBars();
		}

		/// <summary>Draws the caret of the active view.</summary>
		private void RenderCaret() {
			// Opening the visual clears it, so each early return leaves no caret drawn: inactive
			// view, caret hidden, no snapshot, or no keyboard focus.
			using (DrawingContext context = caretVisual.RenderOpen()) {
				if (!isActive || !this.SyntaxEditor.CaretCore.IsVisible || (this.CurrentSnapshot == null) || !this.SyntaxEditor.IsKeyboardFocusWithin)
					return;
				IEditorViewLine line = this.GetViewLine(selection.EndPosition);
				if ((line == null) || (line.Visibility == TextViewLineVisibility.Hidden))
					return;
				TextBounds bounds = line.GetCharacterBounds(selection.EndPosition);
				ICaret caret = this.SyntaxEditor.Caret;
				CaretStyle style = (isOverwriteMode ? caret.OverwriteStyle : caret.InsertStyle);
				double width = (isOverwriteMode ? caret.OverwriteWidth : caret.InsertWidth);
				Rect rect;
				// A block caret covers the character, or a space width at a line end where the
				// character has no width. An underline is a strip `width` high, at least a space
				// wide. Any other style is a bar `width` wide.
				if (style == CaretStyle.Block)
					rect = new Rect(bounds.Left, bounds.Top, Math.Max(width, bounds.Width > 0 ? bounds.Width : this.SyntaxEditor.SpaceWidth), bounds.Height);
				else if (style == CaretStyle.Underline)
					rect = new Rect(bounds.Left, bounds.Bottom - width, Math.Max(width, this.SyntaxEditor.SpaceWidth), width);
				else
					rect = new Rect(bounds.Left, bounds.Top, width, bounds.Height);
				// The rectangle is in text-area coordinates and is moved into view coordinates
				// here.
				context.DrawRectangle(this.SyntaxEditor.Foreground ?? Brushes.Black, null, this.TransformFromTextArea(rect));
			}
		}

		protected override void OnRender(DrawingContext drawingContext) {
			base.OnRender(drawingContext);
			// Always paint a background so that the whole view takes mouse input
			Brush background = (this.SyntaxEditor.RenderingCache != null ? this.SyntaxEditor.RenderingCache.PlainTextBackground : null) ?? this.SyntaxEditor.Background ?? Brushes.Transparent;
			drawingContext.DrawRectangle(background, null, new Rect(this.RenderSize));
			if ((this.CurrentSnapshot == null) || selection.IsZeroLength || (!isActive && !showSelectionWhenInactive))
				return;
			// Selection rectangles, below the text
			Brush selectionBrush = (isActive && this.SyntaxEditor.IsKeyboardFocusWithin ? SystemColors.HighlightBrush : SystemColors.InactiveSelectionHighlightBrush);
			// System brushes are frozen, so the opacity is set on a copy.
			selectionBrush = selectionBrush.Clone();
			selectionBrush.Opacity = 0.4;
			foreach (IEditorViewLine line in this.VisibleLines) {
				foreach (TextRange range in selection.GetTextRanges()) {
					TextRange normalized = range.NormalizedTextRange;
					// Skips ranges that end before the line starts or start after its line
					// terminator.
					if ((normalized.EndOffset < line.StartOffset) || (normalized.StartOffset > line.EndOffsetIncludingLineTerminator))
						continue;
					// A range that ends exactly at the start of a non-empty line draws nothing on
					// it; an empty line still gets its bounds drawn.
					if ((normalized.EndOffset == line.StartOffset) && (line.StartOffset != line.EndOffset))
						continue;
					foreach (TextBounds bounds in line.GetTextBounds(normalized))
						drawingContext.DrawRectangle(selectionBrush, null, this.TransformFromTextArea(bounds.Rect));
				}
			}
		}

		public void StartMouseSelection(MouseButtonEventArgs e) {
			if (e == null)
				throw new ArgumentNullException("e");
			TextPosition position = this.HitTestPosition(e.GetPosition(this));
			// A click that hits no position, as with no snapshot or no visible lines, changes
			// nothing.
			if (position.IsEmpty)
				return;
			this.Activate();
			if (e.ClickCount == 2) {
				// The caret is moved first, because GetCurrentWordTextRange reads the selection's
				// end.
				selection.StartPosition = position;
				selection.SelectRange(this.GetCurrentWordTextRange());
				return;
			}
			// Alt starts a block selection. Shift extends from the current anchor, and a plain
			// click collapses the selection to the clicked point.
			SelectionModes mode = (((Keyboard.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt) ? SelectionModes.Block : SelectionModes.ContinuousStream);
			if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
				selection.SelectRange(selection.StartPosition, position, mode);
			else
				selection.SelectRange(position, position, mode);
			// Drag handling runs only if capture succeeded.
			isMouseSelecting = this.CaptureMouse();
		}

		/// <summary>Returns the position at a point of the view, or <see cref="TextPosition.Empty"/>.</summary>
		internal TextPosition HitTestPosition(Point point) {
			if ((this.CurrentSnapshot == null) || (this.VisibleLines.Count == 0))
				return TextPosition.Empty;
			Point textPoint = this.TransformToTextArea(point);
			// Points below the last visible line map to that line, and points above the first line
			// map to the first line.
			IEditorViewLine target = this.VisibleLines[this.VisibleLines.Count - 1];
			foreach (IEditorViewLine line in this.VisibleLines) {
				if (textPoint.Y < line.Bounds.Bottom) {
					target = line;
					break;
				}
			}
			// Clicks past a line's end land in virtual space when the editor allows it, and always
			// in block mode.
			return target.LocationToPosition(textPoint.X, LocationToPositionAlgorithm.BestFit, this.SyntaxEditor.IsVirtualSpaceAtLineEndEnabled || (selection.Mode == SelectionModes.Block));
		}

		/// <summary>Returns the view line at a point of the view, or <see langword="null"/>.</summary>
		internal IEditorViewLine HitTestLine(Point point) {
			point = this.TransformToTextArea(point);
			foreach (IEditorViewLine line in this.VisibleLines) {
				if ((point.Y >= line.Bounds.Top) && (point.Y < line.Bounds.Bottom))
					return line;
			}
			return null;
		}

		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonDown(e);
			// Input already handled by the base or a child is left alone.
			if (e.Handled)
				return;
			this.SyntaxEditor.Focus();
			this.StartMouseSelection(e);
			e.Handled = true;
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			if (!isMouseSelecting)
				return;
			Point point = e.GetPosition(this);
			// Dragging above or below the view scrolls one line for each mouse-move event.
			if (point.Y < 0)
				scroller.ScrollVerticallyByLine(-1);
			else if (point.Y > this.ActualHeight)
				scroller.ScrollVerticallyByLine(1);
			TextPosition position = this.HitTestPosition(point);
			if (!position.IsEmpty)
				selection.SelectRange(selection.StartPosition, position, selection.Mode == SelectionModes.Block || ((Keyboard.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt) ? SelectionModes.Block : SelectionModes.ContinuousStream);
		}

		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonUp(e);
			if (isMouseSelecting) {
				isMouseSelecting = false;
				this.ReleaseMouseCapture();
				// Catches up on the scroll that was held back during the drag.
				scroller.ScrollToCaret();
			}
		}

		protected override void OnMouseWheel(MouseWheelEventArgs e) {
			base.OnMouseWheel(e);
			if (e.Handled)
				return;
			// In WPF a wheel notch has a delta of 120, so Shift scrolls 60 pixels horizontally and
			// a plain wheel scrolls 3 lines. Integer division makes deltas under 40 scroll no
			// lines.
			if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
				scroller.ScrollHorizontallyByPixel(-e.Delta / 2.0);
			else
				scroller.ScrollVerticallyByLine(-e.Delta / 40);
			e.Handled = true;
		}
	}
}
