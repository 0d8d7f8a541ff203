/*
 * Hosts an editable document in a WPF control that owns a view manager, a caret with a blink
 * timer, a rendering cache and a macro recording, and wires them together. Setting Document moves
 * the subscription to the document's text-changing and text-changed events, so each change reaches
 * the views, then the view manager, then the language's text-change sinks, then the public events.
 * Keyboard input arrives either as text, which is typed through the active view's selection, or as
 * routed commands that a static registry maps back to edit-action types and runs on the active
 * view. Nested Begin/End pairs for updates, deferred recalculation, pastes and undo units all feed
 * one update counter that suspends and resumes the views. Dependency-property callbacks push font,
 * display, margin, style and split changes into the rendering cache and the view manager.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using QuaneniaSoftware.Products.SyntaxEditor;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// A code editor control: shows an <see cref="IEditorDocument"/> in up to four split views and edits it through edit actions.
	/// </summary>
	[TemplatePart(Name = "PART_ViewHost", Type = typeof(EditorViewHost))]
	public class SyntaxEditor : Control {

		private SyntaxEditorLicenseToken licenseToken;
		/// <summary>
		/// Created by the field initializer, so it already exists when the constructor sets
		/// Document and OnDocumentChanged walks its views.
		/// </summary>
		private EditorViewManager viewManager = new EditorViewManager();
		private Caret caret;
		/// <summary>
		/// Drives caret blinking; its tick callback only forwards ticks with id 0, the id
		/// OnCaretBlinkReset starts and stops.
		/// </summary>
		private UniversalTimer caretTimer;
		private MacroRecording macroRecording = new MacroRecording();
		private RenderingCache renderingCache;
		private EditorViewHost viewHost;
		private IEditorDocument document;
		/// <summary>
		/// Nesting counters. updateDepth counts every open batch of any kind, because each Begin
		/// method below also calls BeginUpdate; the other three count only their own kind so that
		/// each End method can ignore an unmatched call.
		/// </summary>
		private int updateDepth;
		private int deferRecalcDepth;
		private int undoUnitDepth;
		private int pasteDepth;
		private bool isOverwriteMode;
		private PrintSettings printSettings = new PrintSettings();
		/// <summary>
		/// Stays null until the IntelliPrompt property is first read.
		/// </summary>
		private SessionManager intelliPrompt;

		/// <summary>The commands of the edit actions, keyed by action type.</summary>
		private static readonly Dictionary<Type, RoutedUICommand> editActionCommands = new Dictionary<Type, RoutedUICommand>();

		#region Routed events and dependency properties

		/// <summary>
		/// Bubbling routed events; the CLR events further down add and remove handlers on these, so
		/// handlers attached on an ancestor element receive them as well.
		/// </summary>
		public static readonly RoutedEvent CutCopyDragEvent = EventManager.RegisterRoutedEvent("CutCopyDrag", RoutingStrategy.Bubble, typeof(EventHandler<CutCopyDragEventArgs>), typeof(SyntaxEditor));
		public static readonly RoutedEvent PasteDragDropEvent = EventManager.RegisterRoutedEvent("PasteDragDrop", RoutingStrategy.Bubble, typeof(EventHandler<PasteDragDropEventArgs>), typeof(SyntaxEditor));
		public static readonly RoutedEvent ViewOpenedEvent = EventManager.RegisterRoutedEvent("ViewOpened", RoutingStrategy.Bubble, typeof(EventHandler<TextViewEventArgs>), typeof(SyntaxEditor));
		public static readonly RoutedEvent ViewSplitAddedEvent = EventManager.RegisterRoutedEvent("ViewSplitAdded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SyntaxEditor));
		public static readonly RoutedEvent ViewSplitMovedEvent = EventManager.RegisterRoutedEvent("ViewSplitMoved", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SyntaxEditor));
		public static readonly RoutedEvent ViewSplitRemovedEvent = EventManager.RegisterRoutedEvent("ViewSplitRemoved", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SyntaxEditor));

		/// <summary>
		/// Display properties share OnDisplayPropertyChanged, which redraws every view; margin
		/// properties share OnMarginVisibilityPropertyChanged; properties with no callback are only
		/// read when an action or input handler needs them.
		/// </summary>
		public static readonly DependencyProperty AreLineModificationMarksVisibleProperty = DependencyProperty.Register("AreLineModificationMarksVisible", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(false, OnDisplayPropertyChanged));
		public static readonly DependencyProperty CanCutCopyBlankLineWhenNoSelectionProperty = DependencyProperty.Register("CanCutCopyBlankLineWhenNoSelection", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(true));
		public static readonly DependencyProperty CanCutCopyDragWithHtmlProperty = DependencyProperty.Register("CanCutCopyDragWithHtml", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(true));
		public static readonly DependencyProperty CanCutCopyDragWithRtfProperty = DependencyProperty.Register("CanCutCopyDragWithRtf", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(true));
		public static readonly DependencyProperty CanMoveCaretToNextLineAtLineEndProperty = DependencyProperty.Register("CanMoveCaretToNextLineAtLineEnd", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(true));
		public static readonly DependencyProperty CanMoveCaretToPreviousLineAtLineStartProperty = DependencyProperty.Register("CanMoveCaretToPreviousLineAtLineStart", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(true));
		/// <summary>
		/// Both split-permission properties only recompute which splits the view manager offers;
		/// neither adds nor removes a split itself.
		/// </summary>
		public static readonly DependencyProperty CanSplitHorizontallyProperty = DependencyProperty.Register("CanSplitHorizontally", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(true, OnSplitPropertyChanged));
		public static readonly DependencyProperty CanSplitVerticallyProperty = DependencyProperty.Register("CanSplitVertically", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(false, OnSplitPropertyChanged));
		public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register("Document", typeof(IEditorDocument), typeof(SyntaxEditor), new FrameworkPropertyMetadata(null, OnDocumentPropertyChanged));
		public static readonly DependencyProperty HighlightingStyleRegistryProperty = DependencyProperty.Register("HighlightingStyleRegistry", typeof(IHighlightingStyleRegistry), typeof(SyntaxEditor), new FrameworkPropertyMetadata(null, OnHighlightingStyleRegistryPropertyChanged));
		/// <summary>
		/// A value of 0.0 means no split, which is the default; HasHorizontalSplit and
		/// HasVerticalSplit are built on that rule.
		/// </summary>
		public static readonly DependencyProperty HorizontalSplitPercentageProperty = DependencyProperty.Register("HorizontalSplitPercentage", typeof(double), typeof(SyntaxEditor), new FrameworkPropertyMetadata(0.0, OnHorizontalSplitPercentagePropertyChanged));
		public static readonly DependencyProperty IsBlockSelectionEnabledProperty = DependencyProperty.Register("IsBlockSelectionEnabled", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(true));
		public static readonly DependencyProperty IsCollapsibleRegionHighlightingEnabledProperty = DependencyProperty.Register("IsCollapsibleRegionHighlightingEnabled", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(true));
		public static readonly DependencyProperty IsIndicatorMarginVisibleProperty = DependencyProperty.Register("IsIndicatorMarginVisible", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(false, OnMarginVisibilityPropertyChanged));
		public static readonly DependencyProperty IsLineNumberMarginVisibleProperty = DependencyProperty.Register("IsLineNumberMarginVisible", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(false, OnMarginVisibilityPropertyChanged));
		public static readonly DependencyProperty IsOutliningMarginVisibleProperty = DependencyProperty.Register("IsOutliningMarginVisible", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(true, OnMarginVisibilityPropertyChanged));
		public static readonly DependencyProperty IsRulerMarginVisibleProperty = DependencyProperty.Register("IsRulerMarginVisible", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(false, OnMarginVisibilityPropertyChanged));
		public static readonly DependencyProperty IsVirtualSpaceAtLineEndEnabledProperty = DependencyProperty.Register("IsVirtualSpaceAtLineEndEnabled", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(false));
		public static readonly DependencyProperty IsWhitespaceVisibleProperty = DependencyProperty.Register("IsWhitespaceVisible", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(false, OnDisplayPropertyChanged));
		public static readonly DependencyProperty IsWordWrapEnabledProperty = DependencyProperty.Register("IsWordWrapEnabled", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(false, OnDisplayPropertyChanged));
		public static readonly DependencyProperty ScrollToCaretOnSelectAllProperty = DependencyProperty.Register("ScrollToCaretOnSelectAll", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(false));
		public static readonly DependencyProperty SelectionCollapsesOnCopyProperty = DependencyProperty.Register("SelectionCollapsesOnCopy", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(false));
		public static readonly DependencyProperty SelectionCollapsesToAnchorProperty = DependencyProperty.Register("SelectionCollapsesToAnchor", typeof(bool), typeof(SyntaxEditor), new FrameworkPropertyMetadata(false));
		public static readonly DependencyProperty VerticalSplitPercentageProperty = DependencyProperty.Register("VerticalSplitPercentage", typeof(double), typeof(SyntaxEditor), new FrameworkPropertyMetadata(0.0, OnVerticalSplitPercentagePropertyChanged));
		public static readonly DependencyProperty VisibleWhitespaceForegroundProperty = DependencyProperty.Register("VisibleWhitespaceForeground", typeof(Brush), typeof(SyntaxEditor), new FrameworkPropertyMetadata(Brushes.LightGray, OnDisplayPropertyChanged));

		#endregion

		/// <summary>
		/// Theme style key, focusability, Tab handling and font defaults are set once per type
		/// here, before any instance exists.
		/// </summary>
		static SyntaxEditor() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(SyntaxEditor), new FrameworkPropertyMetadata(typeof(SyntaxEditor)));
			FocusableProperty.OverrideMetadata(typeof(SyntaxEditor), new FrameworkPropertyMetadata(true));
			// With TabNavigation set to None, Tab does not move focus among the editor's inner
			// elements.
			KeyboardNavigation.TabNavigationProperty.OverrideMetadata(typeof(SyntaxEditor), new FrameworkPropertyMetadata(KeyboardNavigationMode.None));
			// WPF treats the comma-separated name as a fallback list, so the first installed
			// family in it is used.
			FontFamilyProperty.OverrideMetadata(typeof(SyntaxEditor), new FrameworkPropertyMetadata(new FontFamily(GetDefaultFontFamilyName()), OnFontPropertyChanged));
			FontSizeProperty.OverrideMetadata(typeof(SyntaxEditor), new FrameworkPropertyMetadata(13.0, OnFontPropertyChanged));
			ForegroundProperty.OverrideMetadata(typeof(SyntaxEditor), new FrameworkPropertyMetadata(Brushes.Black, OnFontPropertyChanged));
			// Registers the class key bindings and the Print command binding, so every
			// SyntaxEditor instance shares them without per-instance setup.
			SyntaxEditorKeyBindings.Register();
			CommandManager.RegisterClassCommandBinding(typeof(SyntaxEditor), new CommandBinding(ApplicationCommands.Print, OnPrintCommandExecuted));
		}

		/// <summary>
		/// Marks the command handled so that it does not bubble further once this editor has
		/// printed.
		/// </summary>
		private static void OnPrintCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
			((SyntaxEditor)sender).Print();
			e.Handled = true;
		}

		/// <summary>Asks for a printer and prints the document, each page laid out with the printer margins.</summary>
		public void Print() {
			System.Windows.Controls.PrintDialog dialog = new System.Windows.Controls.PrintDialog();
			// ShowDialog returns a nullable bool; both false (cancelled) and null end the call
			// without printing.
			if (dialog.ShowDialog() != true)
				return;
			this.Print(dialog);
		}

		/// <summary>Prints the document on the printer a dialog chose.</summary>
		public void Print(System.Windows.Controls.PrintDialog dialog) {
			if (dialog == null)
				throw new ArgumentNullException("dialog");
			// With no document there is nothing to paginate, so the call returns quietly instead
			// of throwing.
			if (this.Document == null)
				return;
			// Pages are sized to the printer's printable area as reported by the dialog; a null
			// DocumentTitle becomes an empty job description.
			Size pageSize = new Size(dialog.PrintableAreaWidth, dialog.PrintableAreaHeight);
			dialog.PrintDocument(this.CreateDocumentPaginator(pageSize), this.PrintSettings.DocumentTitle ?? string.Empty);
		}

		/// <summary>Returns a paginator that splits the document into pages of a size.</summary>
		public System.Windows.Documents.DocumentPaginator CreateDocumentPaginator(Size pageSize) {
			// A new paginator is built for each request from the editor, the page size and a
			// printer margin factory.
			return new EditorDocumentPaginator(this, pageSize, new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins.Implementation.DefaultPrinterViewMarginFactory());
		}

		/// <summary>Initializes the editor with an empty document.</summary>
		public SyntaxEditor() {
			// Caret, timer and rendering cache are created before Document is set, because setting
			// it runs OnDocumentChanged, which touches the views.
			licenseToken = new SyntaxEditorLicenseToken(this);
			caret = new Caret(this);
			caretTimer = new UniversalTimer(this.OnCaretTimerTick);
			renderingCache = new RenderingCache(this);
			// Assigned through the dependency property, so OnDocumentChanged subscribes to the new
			// document's text events; DocumentChanged has no subscribers yet at this point.
			this.Document = new EditorDocument();
		}

		#region Properties

		public bool AreLineModificationMarksVisible { get { return (bool)GetValue(AreLineModificationMarksVisibleProperty); } set { SetValue(AreLineModificationMarksVisibleProperty, value); } }
		public bool CanCutCopyBlankLineWhenNoSelection { get { return (bool)GetValue(CanCutCopyBlankLineWhenNoSelectionProperty); } set { SetValue(CanCutCopyBlankLineWhenNoSelectionProperty, value); } }
		public bool CanCutCopyDragWithHtml { get { return (bool)GetValue(CanCutCopyDragWithHtmlProperty); } set { SetValue(CanCutCopyDragWithHtmlProperty, value); } }
		public bool CanCutCopyDragWithRtf { get { return (bool)GetValue(CanCutCopyDragWithRtfProperty); } set { SetValue(CanCutCopyDragWithRtfProperty, value); } }
		public bool CanMoveCaretToNextLineAtLineEnd { get { return (bool)GetValue(CanMoveCaretToNextLineAtLineEndProperty); } set { SetValue(CanMoveCaretToNextLineAtLineEndProperty, value); } }
		public bool CanMoveCaretToPreviousLineAtLineStart { get { return (bool)GetValue(CanMoveCaretToPreviousLineAtLineStartProperty); } set { SetValue(CanMoveCaretToPreviousLineAtLineStartProperty, value); } }
		public bool CanSplitHorizontally { get { return (bool)GetValue(CanSplitHorizontallyProperty); } set { SetValue(CanSplitHorizontallyProperty, value); } }
		public bool CanSplitVertically { get { return (bool)GetValue(CanSplitVerticallyProperty); } set { SetValue(CanSplitVerticallyProperty, value); } }
		public bool IsBlockSelectionEnabled { get { return (bool)GetValue(IsBlockSelectionEnabledProperty); } set { SetValue(IsBlockSelectionEnabledProperty, value); } }
		public bool IsCollapsibleRegionHighlightingEnabled { get { return (bool)GetValue(IsCollapsibleRegionHighlightingEnabledProperty); } set { SetValue(IsCollapsibleRegionHighlightingEnabledProperty, value); } }
		public bool IsIndicatorMarginVisible { get { return (bool)GetValue(IsIndicatorMarginVisibleProperty); } set { SetValue(IsIndicatorMarginVisibleProperty, value); } }
		public bool IsLineNumberMarginVisible { get { return (bool)GetValue(IsLineNumberMarginVisibleProperty); } set { SetValue(IsLineNumberMarginVisibleProperty, value); } }
		public bool IsOutliningMarginVisible { get { return (bool)GetValue(IsOutliningMarginVisibleProperty); } set { SetValue(IsOutliningMarginVisibleProperty, value); } }
		public bool IsRulerMarginVisible { get { return (bool)GetValue(IsRulerMarginVisibleProperty); } set { SetValue(IsRulerMarginVisibleProperty, value); } }
		public bool IsVirtualSpaceAtLineEndEnabled { get { return (bool)GetValue(IsVirtualSpaceAtLineEndEnabledProperty); } set { SetValue(IsVirtualSpaceAtLineEndEnabledProperty, value); } }
		public bool IsWhitespaceVisible { get { return (bool)GetValue(IsWhitespaceVisibleProperty); } set { SetValue(IsWhitespaceVisibleProperty, value); } }
		public bool IsWordWrapEnabled { get { return (bool)GetValue(IsWordWrapEnabledProperty); } set { SetValue(IsWordWrapEnabledProperty, value); } }
		public bool ScrollToCaretOnSelectAll { get { return (bool)GetValue(ScrollToCaretOnSelectAllProperty); } set { SetValue(ScrollToCaretOnSelectAllProperty, value); } }
		public bool SelectionCollapsesOnCopy { get { return (bool)GetValue(SelectionCollapsesOnCopyProperty); } set { SetValue(SelectionCollapsesOnCopyProperty, value); } }
		public bool SelectionCollapsesToAnchor { get { return (bool)GetValue(SelectionCollapsesToAnchorProperty); } set { SetValue(SelectionCollapsesToAnchorProperty, value); } }
		public Brush VisibleWhitespaceForeground { get { return (Brush)GetValue(VisibleWhitespaceForegroundProperty); } set { SetValue(VisibleWhitespaceForegroundProperty, value); } }

		/// <summary>Gets the manager of the editor's open IntelliPrompt sessions.</summary>
		public IIntelliPromptManager IntelliPrompt {
			// Lazily created on first read; later reads return the same manager.
			get {
				if (intelliPrompt == null)
					intelliPrompt = new SessionManager();
				return intelliPrompt;
			}
		}

		/// <summary>Gets or sets the document shown.</summary>
		public IEditorDocument Document { get { return (IEditorDocument)GetValue(DocumentProperty); } set { SetValue(DocumentProperty, value); } }

		/// <summary>Gets or sets the highlighting style registry; <see langword="null"/> uses the ambient one.</summary>
		public IHighlightingStyleRegistry HighlightingStyleRegistry { get { return (IHighlightingStyleRegistry)GetValue(HighlightingStyleRegistryProperty); } set { SetValue(HighlightingStyleRegistryProperty, value); } }

		/// <summary>Gets the registry in use: the editor's own or the ambient one.</summary>
		public IHighlightingStyleRegistry HighlightingStyleRegistryResolved {
			// Resolution happens on every read, so clearing HighlightingStyleRegistry falls back
			// to the ambient registry at once.
			get { return this.HighlightingStyleRegistry ?? AmbientHighlightingStyleRegistry.Instance; }
		}

		/// <summary>Gets or sets where the horizontal split sits (0 for none).</summary>
		public double HorizontalSplitPercentage { get { return (double)GetValue(HorizontalSplitPercentageProperty); } set { SetValue(HorizontalSplitPercentageProperty, value); } }

		/// <summary>Gets or sets where the vertical split sits (0 for none).</summary>
		public double VerticalSplitPercentage { get { return (double)GetValue(VerticalSplitPercentageProperty); } set { SetValue(VerticalSplitPercentageProperty, value); } }

		/// <summary>Gets or sets whether the views are split horizontally.</summary>
		public bool HasHorizontalSplit {
			get { return this.HorizontalSplitPercentage != 0; }
			// Turning the split on keeps an existing position and otherwise places it at 0.5;
			// turning it off writes 0. Example: with the percentage at 0.3, setting true keeps
			// 0.3; with it at 0, setting true writes 0.5.
			set { this.HorizontalSplitPercentage = (value ? (this.HasHorizontalSplit ? this.HorizontalSplitPercentage : 0.5) : 0); }
		}

		/// <summary>Gets or sets whether the views are split vertically.</summary>
		public bool HasVerticalSplit {
			get { return this.VerticalSplitPercentage != 0; }
			// Same rule as HasHorizontalSplit: true keeps a nonzero percentage or writes 0.5, and
			// false writes 0.
			set { this.VerticalSplitPercentage = (value ? (this.HasVerticalSplit ? this.VerticalSplitPercentage : 0.5) : 0); }
		}

		/// <summary>Gets the view that has (or last had) the focus.</summary>
		public IEditorView ActiveView {
			get { return viewManager.ActiveView; }
		}

		/// <summary>Gets the caret.</summary>
		public ICaret Caret {
			get { return caret; }
		}

		/// <summary>
		/// Exposes the concrete caret for internal callers that need members outside ICaret.
		/// </summary>
		internal Caret CaretCore {
			get { return caret; }
		}

		/// <summary>Gets or sets whether typing overwrites.</summary>
		public bool IsOverwriteModeActive {
			get { return isOverwriteMode; }
			set {
				isOverwriteMode = value;
				// Pushes the new mode to the views that already exist; OnViewChanged applies the
				// stored flag to views added later.
				viewManager.ApplyViewFlags(true, value);
			}
		}

		/// <summary>Gets the macro recording of the editor.</summary>
		public IMacroRecording MacroRecording {
			get { return macroRecording; }
		}

		/// <summary>Gets the print settings.</summary>
		public PrintSettings PrintSettings {
			get { return printSettings; }
		}

		internal RenderingCache RenderingCache {
			get { return renderingCache; }
		}

		/// <summary>Gets the width of a wide character of the default font.</summary>
		public double CharacterWidth {
			// Read from the rendering cache's default run properties, which OnFontPropertyChanged
			// and OnApplyTemplate refresh, so the width follows font changes.
			get { return renderingCache.DefaultTextRunProperties.CharacterSize.Width; }
		}

		/// <summary>Gets the width of a space of the default font.</summary>
		public double SpaceWidth {
			get { return renderingCache.DefaultTextRunProperties.SpaceSize.Width; }
		}

		#endregion

		#region Events

		public event EventHandler<EditorDocumentChangedEventArgs> DocumentChanged;
		public event EventHandler<EditorSnapshotChangedEventArgs> DocumentTextChanged;
		public event EventHandler<EditorSnapshotChangingEventArgs> DocumentTextChanging;

		public event EventHandler<CutCopyDragEventArgs> CutCopyDrag {
			add { AddHandler(CutCopyDragEvent, value); }
			remove { RemoveHandler(CutCopyDragEvent, value); }
		}

		public event EventHandler<PasteDragDropEventArgs> PasteDragDrop {
			add { AddHandler(PasteDragDropEvent, value); }
			remove { RemoveHandler(PasteDragDropEvent, value); }
		}

		public event EventHandler<TextViewEventArgs> ViewOpened {
			add { AddHandler(ViewOpenedEvent, value); }
			remove { RemoveHandler(ViewOpenedEvent, value); }
		}

		#endregion

		#region Static helpers

		/// <summary>Returns the name of the default monospace font.</summary>
		public static string GetDefaultFontFamilyName() {
			// Consolas comes first with Courier New as the fallback; the static constructor uses
			// this as the default FontFamily.
			return "Consolas, Courier New";
		}

		/// <summary>Returns the cursor shown over the line selection margin.</summary>
		public static Cursor GetSelectionReverseCursor() {
			return Cursors.Arrow;
		}

		#endregion

		#region Views

		/// <summary>Makes a view the active view.</summary>
		public void ActivateView(EditorView view) {
			viewManager.ActiveView = view;
		}

		/// <summary>Returns the view at a placement, or <see langword="null"/>.</summary>
		public IEditorView GetView(EditorViewPlacement placement) {
			return viewManager.GetView(placement);
		}

		/// <summary>Called by the view manager when a view is added or removed.</summary>
		internal void OnViewChanged(EditorView addedView, EditorView removedView) {
			// A view added by a split picks up the current overwrite flag, so every view shows the
			// same typing mode.
			if (addedView != null)
				addedView.ApplyFlags(true, isOverwriteMode);
			// Before the template has been applied there is no host; the new view is then shown
			// when OnApplyTemplate finds the host.
			if (viewHost != null) {
				viewHost.UpdateChildVisuals(false);
				viewHost.InvalidateMeasure();
			}
		}

		/// <summary>Returns what lies under a point of the editor.</summary>
		public IHitTestResult HitTest(Point point) {
			// Views are tried in the manager's order and the first one whose bounds contain the
			// point decides the result.
			foreach (EditorView view in viewManager.Views) {
				Point viewPoint = this.TranslatePoint(point, view);
				// The bounds test includes the right and bottom edges, so a point exactly on the
				// shared edge of two views goes to whichever view comes first.
				if ((viewPoint.X < 0) || (viewPoint.Y < 0) || (viewPoint.X > view.ActualWidth) || (viewPoint.Y > view.ActualHeight))
					continue;
				IEditorViewLine line = view.HitTestLine(viewPoint);
				TextPosition position = view.HitTestPosition(viewPoint);
				// An empty position, such as a point beyond the text, gives offset -1 instead of
				// an offset into the snapshot.
				return new HitTestResult(view, line, position, (position.IsEmpty ? -1 : view.PositionToOffset(position)));
			}
			// A point outside every view gives a result with no view, no line, an empty position
			// and offset -1.
			return new HitTestResult(null, null, TextPosition.Empty, -1);
		}

		#endregion

		#region Batching

		/// <summary>Starts a batch of changes; the views are laid out once at <see cref="EndUpdate"/>.</summary>
		public void BeginUpdate() {
			// Only the outermost call suspends the views. Example: two nested BeginUpdate calls
			// raise the depth to 2, and the views stay suspended until both have ended.
			if (updateDepth++ == 0)
				viewManager.SuspendViews();
		}

		/// <summary>Ends a batch of changes.</summary>
		public void EndUpdate() {
			// An EndUpdate with no open batch is ignored, which keeps the counter from going below
			// zero.
			if (updateDepth <= 0)
				return;
			if (--updateDepth == 0)
				viewManager.ResumeViews();
		}

		/// <summary>Starts a block in which layout and rendering are put off.</summary>
		public void BeginDeferRecalc() {
			// Nests inside the shared update counter. Example: BeginDeferRecalc followed by
			// BeginUndoUnit gives updateDepth 2, and the views resume only after both End calls.
			deferRecalcDepth++;
			this.BeginUpdate();
		}

		/// <summary>Ends a block started with <see cref="BeginDeferRecalc"/>.</summary>
		public void EndDeferRecalc() {
			// An unmatched call returns before EndUpdate, so it cannot close a batch that another
			// Begin method opened.
			if (deferRecalcDepth <= 0)
				return;
			deferRecalcDepth--;
			this.EndUpdate();
		}

		/// <summary>Starts a paste; the changes of a paste form one batch.</summary>
		public void BeginPasteOperation() {
			// IsPasting reads this counter, so nested pastes report true until the last
			// EndPasteOperation.
			pasteDepth++;
			this.BeginUpdate();
		}

		/// <summary>Ends a paste.</summary>
		public void EndPasteOperation() {
			if (pasteDepth <= 0)
				return;
			pasteDepth--;
			this.EndUpdate();
		}

		/// <summary>Gets whether a paste is running.</summary>
		public bool IsPasting {
			get { return pasteDepth > 0; }
		}

		/// <summary>Starts an undo unit: the changes made until <see cref="EndUndoUnit"/> undo as one, and the views are laid out once.</summary>
		public void BeginUndoUnit() {
			// The undo unit is opened only when the document's history is the concrete UndoHistory
			// type; with any other history the depth and view batching still happen, so the End
			// call stays balanced.
			QuaneniaSoftware.Text.Undo.UndoHistory history = (this.Document != null ? this.Document.UndoHistory as QuaneniaSoftware.Text.Undo.UndoHistory : null);
			if (history != null)
				history.BeginUnit();
			undoUnitDepth++;
			this.BeginUpdate();
		}

		/// <summary>Ends an undo unit.</summary>
		public void EndUndoUnit() {
			if (undoUnitDepth <= 0)
				return;
			// The undo unit is closed before the views resume, so the views are laid out once,
			// after the whole unit has been recorded.
			undoUnitDepth--;
			QuaneniaSoftware.Text.Undo.UndoHistory history = (this.Document != null ? this.Document.UndoHistory as QuaneniaSoftware.Text.Undo.UndoHistory : null);
			if (history != null)
				history.EndUnit();
			this.EndUpdate();
		}

		#endregion

		#region Services

		/// <summary>Returns the IntelliPrompt providers (language services) of a type, sorted by their orderings when asked.</summary>
		public IList<T> GetIntelliPromptProviders<T>(bool ordered) where T : class {
			// Providers come from the current document's language; with no document or no language
			// the list is empty.
			List<T> services = new List<T>();
			IEditorDocument current = this.Document;
			if ((current != null) && (current.Language != null)) {
				foreach (T service in current.Language.GetServices<T>()) {
					// Null entries from the language are skipped.
					if (service != null)
						services.Add(service);
				}
			}
			// Sorting is skipped for zero or one provider, since those lists are already in order.
			if (ordered && (services.Count > 1))
				services = new List<T>(OrderableHelper.Sort<T>(services.ToArray()));
			return services;
		}

		/// <summary>Returns whether a selection mode may be used: block selections only while <see cref="IsBlockSelectionEnabled"/>.</summary>
		public bool IsSelectionModeAllowed(SelectionModes mode) {
			// Continuous-stream selections are always allowed. Example: with
			// IsBlockSelectionEnabled false, Block returns false and ContinuousStream returns
			// true.
			return (mode != SelectionModes.Block) || this.IsBlockSelectionEnabled;
		}

		#endregion

		#region Macro recording

		/// <summary>Records an edit action into the macro being recorded.</summary>
		internal void RecordEditAction(IEditAction action) {
			// The action is passed to the macro recording, which owns it from here on.
			macroRecording.RecordAction(action);
		}

		#endregion

		#region Document

		/// <summary>
		/// Static callback for the Document property; it forwards the old and new values to the
		/// instance.
		/// </summary>
		private static void OnDocumentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((SyntaxEditor)d).OnDocumentChanged((IEditorDocument)e.OldValue, (IEditorDocument)e.NewValue);
		}

		private void OnDocumentChanged(IEditorDocument oldDocument, IEditorDocument newDocument) {
			if (oldDocument != null) {
				// Unsubscribing from the old document stops its later edits from reaching this
				// editor's views and events.
				oldDocument.TextChanging -= this.OnDocumentTextChanging;
				oldDocument.TextChanged -= this.OnDocumentTextChanged;
			}
			document = newDocument;
			// A null document leaves the editor with no text events to follow.
			if (newDocument != null) {
				newDocument.TextChanging += this.OnDocumentTextChanging;
				newDocument.TextChanged += this.OnDocumentTextChanged;
			}
			// Each view is reattached, its selection start is reset to offset 0 and it is laid out
			// again, so no view keeps positions from the previous document.
			foreach (EditorView view in viewManager.Views) {
				view.AttachDocument();
				view.Selection.StartOffset = 0;
				view.Layout();
			}
			// Raised only after the views have switched, so handlers see the editor already
			// showing the new document.
			EventHandler<EditorDocumentChangedEventArgs> handler = this.DocumentChanged;
			if (handler != null)
				handler(this, new EditorDocumentChangedEventArgs(oldDocument, newDocument));
		}

		/// <summary>
		/// The language's sinks are told first, then the public handlers, and all of them share one
		/// args object.
		/// </summary>
		private void OnDocumentTextChanging(object sender, TextSnapshotChangingEventArgs e) {
			EditorSnapshotChangingEventArgs args = new EditorSnapshotChangingEventArgs(e.TextChange);
			IEditorDocument current = this.Document;
			if ((current != null) && (current.Language != null)) {
				foreach (IEditorDocumentTextChangeEventSink sink in current.Language.GetServices<IEditorDocumentTextChangeEventSink>())
					sink.NotifyDocumentTextChanging(this, args);
			}
			EventHandler<EditorSnapshotChangingEventArgs> handler = this.DocumentTextChanging;
			if (handler != null)
				handler(this, args);
			// Any listener that sets Cancel cancels the document change; this handler only ever
			// sets e.Cancel to true, so a cancel from another subscriber is never undone here.
			if (args.Cancel)
				e.Cancel = true;
		}

		private void OnDocumentTextChanged(object sender, TextSnapshotChangedEventArgs e) {
			// The views follow the change at once, so that actions see the new text; drawing is queued
			foreach (EditorView view in viewManager.Views)
				view.ApplySnapshot(e.NewSnapshot, e.TextChange);
			// The view manager is updated after every view has taken the new snapshot.
			viewManager.OnSnapshotChanged(e);
			EditorSnapshotChangedEventArgs args = new EditorSnapshotChangedEventArgs(e);
			// Sinks and public handlers run last, so they see views that already show the new
			// text.
			IEditorDocument current = this.Document;
			if ((current != null) && (current.Language != null)) {
				foreach (IEditorDocumentTextChangeEventSink sink in current.Language.GetServices<IEditorDocumentTextChangeEventSink>())
					sink.NotifyDocumentTextChanged(this, args);
			}
			EventHandler<EditorSnapshotChangedEventArgs> handler = this.DocumentTextChanged;
			if (handler != null)
				handler(this, args);
		}

		#endregion

		#region Property changes

		/// <summary>
		/// Font, size and foreground changes rebuild the default text run properties and then
		/// redraw every view.
		/// </summary>
		private static void OnFontPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			SyntaxEditor editor = (SyntaxEditor)d;
			// The guard covers a callback that arrives before the constructor has created the
			// rendering cache.
			if (editor.renderingCache == null)
				return;
			editor.renderingCache.UpdateDefaultRunProperties(editor);
			editor.viewManager.InvalidateAll();
		}

		private static void OnDisplayPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			// Word wrap changes the line layout, so margin visibility is recomputed as well as the
			// views being redrawn.
			if (e.Property == IsWordWrapEnabledProperty)
				OnMarginVisibilityPropertyChanged(d, e);
			((SyntaxEditor)d).viewManager.InvalidateAll();
		}

		/// <summary>
		/// Each view recomputes its margins from the editor's current margin properties.
		/// </summary>
		private static void OnMarginVisibilityPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			foreach (EditorView view in ((SyntaxEditor)d).viewManager.Views)
				view.UpdateMarginVisibility();
		}

		private static void OnHighlightingStyleRegistryPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			SyntaxEditor editor = (SyntaxEditor)d;
			// The default run properties are rebuilt only when RefreshStyles reports a change; the
			// views are redrawn in either case.
			if (editor.renderingCache.RefreshStyles(editor.HighlightingStyleRegistryResolved))
				editor.renderingCache.UpdateDefaultRunProperties(editor);
			editor.viewManager.InvalidateAll();
		}

		/// <summary>
		/// Changing whether a split is allowed only recomputes which splits the view manager
		/// offers.
		/// </summary>
		private static void OnSplitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			SyntaxEditor editor = (SyntaxEditor)d;
			editor.viewManager.UpdateSplitAvailability(editor);
		}

		private static void OnHorizontalSplitPercentagePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			SyntaxEditor editor = (SyntaxEditor)d;
			// The split is applied first, so the availability check that follows sees the new
			// layout.
			editor.viewManager.ApplyHorizontalSplit(editor);
			editor.viewManager.UpdateSplitAvailability(editor);
		}

		private static void OnVerticalSplitPercentagePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			SyntaxEditor editor = (SyntaxEditor)d;
			editor.viewManager.ApplyVerticalSplit(editor);
			editor.viewManager.UpdateSplitAvailability(editor);
		}

		#endregion

		#region Template, focus, caret and input

		public override void OnApplyTemplate() {
			// The host from any earlier template is updated first with argument true, the view
			// manager and styles are refreshed, and then the new template's host is found and
			// updated with argument false.
			base.OnApplyTemplate();
			if (viewHost != null)
				viewHost.UpdateChildVisuals(true);
			viewManager.RefreshViews(this);
			renderingCache.RefreshStyles(this.HighlightingStyleRegistryResolved);
			renderingCache.UpdateDefaultRunProperties(this);
			// A template without a PART_ViewHost element leaves viewHost null; the views are still
			// refreshed and prepared.
			viewHost = this.GetTemplateChild("PART_ViewHost") as EditorViewHost;
			if (viewHost != null)
				viewHost.UpdateChildVisuals(false);
			viewManager.PrepareViews();
		}

		protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e) {
			base.OnGotKeyboardFocus(e);
			// Gaining focus restarts blinking and redraws every view so the caret shows again.
			caret.ResumeBlinking();
			viewManager.InvalidateAll();
		}

		protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e) {
			base.OnLostKeyboardFocus(e);
			// Focus moving to an element inside the editor keeps the caret blinking; only focus
			// leaving the editor as a whole suspends it.
			if (!this.IsKeyboardFocusWithin) {
				caret.SuspendBlinking(false);
				viewManager.InvalidateAll();
			}
		}

		/// <summary>Restarts the caret blink timer; called by the caret when it is reset.</summary>
		private void OnCaretBlinkReset(object sender, EventArgs e) {
			// A blink interval of 0 keeps the caret shown: no timer then
			if (caret.BlinkInterval > 0)
				caretTimer.Start(0, caret.BlinkInterval);
			else
				caretTimer.Stop(0);
		}

		/// <summary>
		/// Id 0 is the only timer id this editor starts, and its ticks are passed to the caret.
		/// </summary>
		private void OnCaretTimerTick(UniversalTimer timer, int id) {
			if (id == 0)
				caret.HandleTimerTick(timer);
		}

		protected override void OnInitialized(EventArgs e) {
			base.OnInitialized(e);
			// The blink-reset handler is attached once, when the element is initialized, so later
			// caret resets restart or stop the timer.
			caret.AddBlinkResetHandler(this.OnCaretBlinkReset);
		}

		protected override void OnTextInput(TextCompositionEventArgs e) {
			base.OnTextInput(e);
			// Input already handled, empty input, or input with no active view or no document is
			// left alone.
			if (e.Handled || String.IsNullOrEmpty(e.Text) || (this.ActiveView == null) || (this.Document == null))
				return;
			string text = e.Text;
			// Escape and backspace characters arrive as text input too, but they are not inserted.
			if (text == "\u001b" || text == "\b")
				return;
			// A carriage return is typed as a line feed, and a tab is not typed here when the
			// document converts tabs to spaces.
			if (text == "\r")
				text = "\n";
			else if ((text == "\t") && this.Document.AutoConvertTabsToSpaces)
				return;
			IEditorView view = this.ActiveView;
			EditorViewTextChangeOptions options = new EditorViewTextChangeOptions(view);
			// CheckReadOnly makes the replacement honour read-only text.
			options.CheckReadOnly = true;
			// In overwrite mode an empty selection is widened over the next character so that
			// typing replaces it. Example: text "abc" with the caret at 1, typing 'x' selects 1..2
			// and gives "axc"; at offset 3, the end, nothing is widened and 'x' is inserted.
			if (isOverwriteMode && view.Selection.IsZeroLength && (text != "\n")) {
				int offset = view.Selection.EndOffset;
				ITextSnapshot snapshot = view.CurrentSnapshot;
				// A line break is never overwritten, so typing at the end of a line inserts
				// instead of joining the next line.
				if ((offset < snapshot.Length) && (snapshot[offset] != '\n') && (snapshot[offset] != '\r'))
					view.Selection.EndOffset = offset + 1;
			}
			// Typing goes through the active view's selection replacement with the Typing change
			// type; e.Handled then keeps the input from being processed again further up.
			view.ReplaceSelectedText(TextChangeTypes.Typing, text, options);
			e.Handled = true;
		}

		#endregion

		/// <summary>Returns the command that runs an edit action type on the active view.</summary>
		public static RoutedUICommand GetEditActionCommand(Type editActionType) {
			RoutedUICommand command;
			// An action type that was never registered gives null.
			return editActionCommands.TryGetValue(editActionType, out command) ? command : null;
		}

		/// <summary>Registers the command of an edit action type with its key gestures.</summary>
		internal static void RegisterEditAction(Type editActionType, params KeyGesture[] gestures) {
			RoutedUICommand command;
			// A type already registered reuses its command, so gestures from later calls add key
			// bindings to the same command and the class command binding is made only once per
			// type.
			if (!editActionCommands.TryGetValue(editActionType, out command)) {
				// A trailing "Action" is removed to form the command name. Example:
				// "MoveDownAction" gives "MoveDown", and a type named "Indent" keeps its name.
				string name = editActionType.Name.EndsWith("Action", StringComparison.Ordinal) ? editActionType.Name.Substring(0, editActionType.Name.Length - 6) : editActionType.Name;
				command = new RoutedUICommand(name, name, typeof(SyntaxEditor));
				editActionCommands.Add(editActionType, command);
				CommandManager.RegisterClassCommandBinding(typeof(SyntaxEditor), new CommandBinding(command, OnEditActionCommandExecuted, OnEditActionCommandCanExecute));
			}
			foreach (KeyGesture gesture in gestures)
				CommandManager.RegisterClassInputBinding(typeof(SyntaxEditor), new KeyBinding(command, gesture));
		}

		private static IEditAction CreateEditAction(ICommand command) {
			// A linear search over the registry; each call creates a new action instance through
			// the type's parameterless constructor.
			foreach (KeyValuePair<Type, RoutedUICommand> pair in editActionCommands) {
				if (pair.Value == command)
					return (IEditAction)Activator.CreateInstance(pair.Key);
			}
			// Commands that are not in the registry give null, and both command handlers check for
			// it.
			return null;
		}

		private static void OnEditActionCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
			SyntaxEditor editor = (SyntaxEditor)sender;
			IEditAction action = CreateEditAction(e.Command);
			// With no active view the command is left unhandled, so it keeps routing.
			if ((action != null) && (editor.ActiveView != null)) {
				editor.ActiveView.ExecuteEditAction(action);
				e.Handled = true;
			}
		}

		private static void OnEditActionCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			SyntaxEditor editor = (SyntaxEditor)sender;
			IEditAction action = CreateEditAction(e.Command);
			// A new action instance is created for each CanExecute query; the command is enabled
			// only when the action exists, a view is active and the action accepts that view.
			e.CanExecute = (action != null) && (editor.ActiveView != null) && action.CanExecute(editor.ActiveView);
			// Handled is set even when the result is false, so the query stops at this editor.
			e.Handled = true;
		}

		/// <summary>
		/// The result of <see cref="HitTest"/>.
		/// </summary>
		private sealed class HitTestResult : IHitTestResult {
			/// <summary>
			/// Holds the values HitTest found; a point outside every view has a null view and line
			/// and an offset of -1.
			/// </summary>
			private IEditorView view;
			private IEditorViewLine viewLine;
			private TextPosition position;
			private int offset;

			/// <summary>
			/// Takes the values as computed by HitTest; no checks are made here.
			/// </summary>
			internal HitTestResult(IEditorView view, IEditorViewLine viewLine, TextPosition position, int offset) {
				this.view = view;
				this.viewLine = viewLine;
				this.position = position;
				this.offset = offset;
			}

			public IEditorView View { get { return view; } }
			public IEditorViewLine ViewLine { get { return viewLine; } }
			public TextPosition Position { get { return position; } }
			public int Offset { get { return offset; } }
		}
	}
}
