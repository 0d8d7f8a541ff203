#pragma warning disable 1591

internal partial class OffsetSpacer : SpacerAdornmentBase
{
	private QuaneniaSoftware.Text.Tagging.TagSnapshotRange<QuaneniaSoftware.Text.Tagging.IIntraTextSpacerTag> _tags;
	private QuaneniaSoftware.Text.TextRange _textRange;

	public OffsetSpacer(int offset, QuaneniaSoftware.Text.Tagging.TagSnapshotRange<QuaneniaSoftware.Text.Tagging.IIntraTextSpacerTag> tags)
	{
		this.TextRange = new QuaneniaSoftware.Text.TextRange(offset);
		this.SetSpacerRange(tags);
	}

	public override bool CanCombineWith(SpacerAdornmentBase other)
	{
		return false;
	}

	public override bool CanSplitWith(SpacerAdornmentBase other)
	{
		return false;
	}

	public override bool HasBackground()
	{
		return false;
	}

	/// <summary>Gets the tag range that contains the spacer tags.</summary>
	public override QuaneniaSoftware.Text.Tagging.TagSnapshotRange<QuaneniaSoftware.Text.Tagging.IIntraTextSpacerTag> GetSpacerRange()
	{
		return this._tags;
	}

	private void SetSpacerRange(QuaneniaSoftware.Text.Tagging.TagSnapshotRange<QuaneniaSoftware.Text.Tagging.IIntraTextSpacerTag> value)
	{
		this._tags = value;
	}

	public bool IsSelectable()
	{
		return false;
	}

	public override QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyle GetHighlightingStyle()
	{
		return null;
	}

	public override System.Windows.TextDecorationCollection GetTextDecorations()
	{
		return null;
	}

	public override QuaneniaSoftware.Text.TextRange TextRange
	{
		get
		{
			return this._textRange;
		}
		set
		{
			this._textRange = value;
		}
	}

	public override string ToString()
	{
		return string.Concat("", this.TextRange, "");
	}
}

internal partial class RangeSpacer : SpacerAdornmentBase
{
	private QuaneniaSoftware.Text.Tagging.TagSnapshotRange<QuaneniaSoftware.Text.Tagging.IIntraTextSpacerTag> _tags;
	private QuaneniaSoftware.Text.TextRange _textRange;

	public RangeSpacer(QuaneniaSoftware.Text.TextRange textRange, QuaneniaSoftware.Text.Tagging.TagSnapshotRange<QuaneniaSoftware.Text.Tagging.IIntraTextSpacerTag> tags)
	{
		this.TextRange = textRange;
		this.SetSpacerRange(tags);
	}

	public override bool CanCombineWith(SpacerAdornmentBase other)
	{
		return false;
	}

	public override bool CanSplitWith(SpacerAdornmentBase other)
	{
		return false;
	}

	public override bool HasBackground()
	{
		return false;
	}

	/// <summary>Gets the tag range that contains the spacer tags.</summary>
	public override QuaneniaSoftware.Text.Tagging.TagSnapshotRange<QuaneniaSoftware.Text.Tagging.IIntraTextSpacerTag> GetSpacerRange()
	{
		return this._tags;
	}

	private void SetSpacerRange(QuaneniaSoftware.Text.Tagging.TagSnapshotRange<QuaneniaSoftware.Text.Tagging.IIntraTextSpacerTag> value)
	{
		this._tags = value;
	}

	public override bool IsFixedWidth()
	{
		return true;
	}

	public override QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyle GetHighlightingStyle()
	{
		return null;
	}

	public override System.Windows.TextDecorationCollection GetTextDecorations()
	{
		return null;
	}

	public override QuaneniaSoftware.Text.TextRange TextRange
	{
		get
		{
			return this._textRange;
		}
		set
		{
			this._textRange = value;
		}
	}

	public override string ToString()
	{
		return string.Concat("", this.TextRange, "");
	}
}

internal partial class EditorTextRangeProvider : System.Windows.Automation.Provider.ITextRangeProvider
{
	private QuaneniaSoftware.Text.ITextSnapshot _snapshot;
	private QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor _editor;
	private QuaneniaSoftware.Text.TextRange _range;

	public EditorTextRangeProvider(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, QuaneniaSoftware.Text.TextRange range) {
		if (editor == null)
			throw new System.ArgumentNullException("editor");

		this.SetEditor(editor);
		this.SetRange(range);
		if (this.GetEditor().Document != null)
			this.SetSnapshot(this.GetEditor().Document.CurrentSnapshot);
	}

	private EditorTextRangeProvider(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, QuaneniaSoftware.Text.TextRange range, QuaneniaSoftware.Text.ITextSnapshot snapshot) {
		if (editor == null)
			throw new System.ArgumentNullException("editor");

		this.SetSnapshot(snapshot);
		this.SetEditor(editor);
		this.SetRange(range);
	}

	private System.Collections.Generic.List<QuaneniaSoftware.Windows.Controls.SyntaxEditor.ITextViewLine> GetVisibleViewLines() {
		var textRange = this.GetTranslatedRange();
		var lines = new System.Collections.Generic.List<QuaneniaSoftware.Windows.Controls.SyntaxEditor.ITextViewLine>();
		if (this.GetEditor().ActiveView != null) {
			foreach (QuaneniaSoftware.Windows.Controls.SyntaxEditor.ITextViewLine line in this.GetEditor().ActiveView.VisibleViewLines) {
				if (textRange.OverlapsWith(line.TextRange))
					lines.Add(line);
			}
		}
		return lines;
	}

	private QuaneniaSoftware.Text.TextRange GetTranslatedRange() {
		if ((this.GetEditor().Document != null) && (this.GetSnapshot() != null))
			return this.GetRange().Translate(this.GetSnapshot(), this.GetEditor().Document.CurrentSnapshot, QuaneniaSoftware.Text.TextRangeTrackingModes.Default);
		return this.GetRange();
	}

	public QuaneniaSoftware.Text.ITextSnapshot GetSnapshot() {
		return this._snapshot;
	}

	private void SetSnapshot(QuaneniaSoftware.Text.ITextSnapshot value) {
		this._snapshot = value;
	}

	public QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor GetEditor() {
		return this._editor;
	}

	private void SetEditor(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor value) {
		this._editor = value;
	}

	public QuaneniaSoftware.Text.TextRange GetRange() {
		return this._range;
	}

	private void SetRange(QuaneniaSoftware.Text.TextRange value) {
		this._range = value;
	}

	/// <summary>Adds the current text range to the collection of text ranges represented by the control.</summary>
	/// <exception cref="System.Windows.Automation.ElementNotEnabledException">The range or control represented by the provider is not in an enabled state.</exception>
	/// <exception cref="InvalidOperationException">The text control does not support this operation.</exception>
	void System.Windows.Automation.Provider.ITextRangeProvider.AddToSelection() { throw new System.InvalidOperationException(); }
	/// <summary>Returns a new <see cref="System.Windows.Automation.Provider.ITextRangeProvider" /> that is a copy of the existing range.</summary>
	/// <returns>A new <see cref="System.Windows.Automation.Provider.ITextRangeProvider" /> that is a clone of the original.</returns>
	/// <exception cref="System.Windows.Automation.ElementNotEnabledException">The range or control represented by the provider is not in an enabled state.</exception>
	System.Windows.Automation.Provider.ITextRangeProvider System.Windows.Automation.Provider.ITextRangeProvider.Clone() { return new EditorTextRangeProvider(this.GetEditor(), this.GetRange(), this.GetSnapshot()); }
	/// <summary>Indicates whether two <see cref="System.Windows.Automation.Provider.ITextRangeProvider" /> objects represent identical text spans.</summary>
	/// <param name="range"><see cref="System.Windows.Automation.Provider.ITextRangeProvider" /> was to compare.</param>
	/// <returns>True if the ranges are identical; otherwise false.</returns>
	/// <exception cref="System.Windows.Automation.ElementNotEnabledException">The range or control represented by the provider is not in an enabled state.</exception>
	/// <exception cref="System.ArgumentException">The <paramref name="range" /> parameter is not an object supported by the control provider.</exception>
	bool System.Windows.Automation.Provider.ITextRangeProvider.Compare(System.Windows.Automation.Provider.ITextRangeProvider range) {
		if (range == null)
			throw new System.ArgumentNullException("range");
		
		var other = range as EditorTextRangeProvider;
		if (other == null)
			throw new System.ArgumentException("range");

		var thisRange = this.GetTranslatedRange();
		var otherRange = other.GetTranslatedRange();
		if (other.GetEditor() != this.GetEditor())
			return false;
		return (thisRange.CompareTo(otherRange) == 0);
	}
	
	/// <summary>Compares the endpoints of the <see cref="System.Windows.Automation.Provider.ITextRangeProvider" /> and another text range.</summary>
	/// <param name="endpoint"><see cref="System.Windows.Automation.Text.TextPatternRangeEndpoint" /> must be compared.</param>
	/// <param name="targetRange"><see cref="System.Windows.Automation.Provider.ITextRangeProvider" /> to compare.</param>
	/// <param name="targetEndpoint"><see cref="System.Windows.Automation.Text.TextPatternRangeEndpoint" /> of targetRange to compare.</param>
	/// <returns>-1 if the endpoint of the original text range occurs before the endpoint of the specified text range, 0 if the endpoints are at the same location, or 1 if the endpoint of the original range occurs after the endpoint of the targetRange.</returns>
	int System.Windows.Automation.Provider.ITextRangeProvider.CompareEndpoints(System.Windows.Automation.Text.TextPatternRangeEndpoint endpoint, System.Windows.Automation.Provider.ITextRangeProvider targetRange, System.Windows.Automation.Text.TextPatternRangeEndpoint targetEndpoint) {
		if (targetRange == null)
			throw new System.ArgumentNullException("targetRange");
		
		var other = targetRange as EditorTextRangeProvider;
		if (other != null) {
			var thisRange = this.GetTranslatedRange();
			var otherRange = other.GetTranslatedRange();

			int thisOffset;
			if (endpoint == System.Windows.Automation.Text.TextPatternRangeEndpoint.Start)
				thisOffset = thisRange.FirstOffset;
			else
				thisOffset = thisRange.LastOffset;

			int thatOffset;
			if (targetEndpoint == System.Windows.Automation.Text.TextPatternRangeEndpoint.Start)
				thatOffset = otherRange.FirstOffset;
			else
				thatOffset = otherRange.LastOffset;
				
			return thisOffset.CompareTo(thatOffset);
		}
		else throw new System.ArgumentException("targetRange");
	}
	
	/// <summary>Returns a text range subset that contains the specified text.</summary>
	/// <param name="text"><see cref="string" /> was to search for.</param>
	/// <param name="backward">True if the last occurring text range should be returned instead of the first; otherwise false.</param>
	/// <param name="ignoreCase">True if case should be ignored; otherwise false.</param>
	/// <returns>A text range subset that contains the specified text, or null if no match is found.</returns>
	/// <exception cref="System.Windows.Automation.ElementNotEnabledException">The range or control represented by the provider is not in an enabled state.</exception>
	System.Windows.Automation.Provider.ITextRangeProvider System.Windows.Automation.Provider.ITextRangeProvider.FindText(string text, bool backward, bool ignoreCase) {
		if (text == null)
			throw new System.ArgumentNullException("text");
			
		var textRange = this.GetTranslatedRange();
		var textSnapshot = this.GetEditor().Document.CurrentSnapshot;
		
		var options = new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditorSearchOptions();
		options.FindText = text;
		options.MatchCase = !ignoreCase;
		options.SearchUp = backward;
		
		var results = textSnapshot.FindNext(options, textRange.FirstOffset, true, textRange);
		if (results.Results.Count > 0)
			return new EditorTextRangeProvider(this.GetEditor(), ((System.Collections.Generic.IList<QuaneniaSoftware.Text.Searching.ISearchResult>)results.Results)[0].TextRange);
		return null;
	}
	
	/// <summary>Returns the value of the specified text attribute across the entire text range or indicates whether the entire text range has multiple values.</summary>
	/// <param name="textAttributeId">The Id of the text attribute of interest.</param>
	/// <returns>An object that represents the value of the specified text attribute across the entire text range, or an object that has the value AutomationAttribute. NotSupportedValue that indicates the text range contains multiple values.</returns>
	/// <exception cref="System.Windows.Automation.ElementNotEnabledException">The range or control represented by the provider is not in an enabled state.</exception>
	object System.Windows.Automation.Provider.ITextRangeProvider.GetAttributeValue(int textAttributeId) { return System.Windows.Automation.AutomationElement.NotSupported; }
	/// <summary>Returns a collection of screen coordinates that represent the bounding rectangle of this text range.</summary>
	/// <returns>An array of doubles that contains horizontal and vertical screen coordinates (relative to the upper-left corner of the desktop) and size ((x,y,width,height) for each disjoint text range.</returns>
	/// <exception cref="System.Windows.Automation.ElementNotEnabledException">The range or control represented by the provider is not in an enabled state.</exception>
	/// <exception cref="System.Windows.Automation.ElementNotAvailableException">The element represented by the provider is no longer available.</exception>
	double[] System.Windows.Automation.Provider.ITextRangeProvider.GetBoundingRectangles() {
		var lines = this.GetVisibleViewLines();
		var result = new double[lines.Count * 4];
		var ptr = 0;
		for (int i = 0; i < result.Length; i += 4) {
			var line = lines[ptr / 4];
			result[i] = line.Bounds.Left;
			result[i + 1] = line.Bounds.Top;
			result[i + 2] = line.Bounds.Width;
			result[i + 3] = line.Bounds.Height;
			ptr += 4;
		}
		return result;
	}
	
	/// <summary>Returns an array of embedded elements (controls and Automation elements) that are inside this text range.</summary>
	/// <returns>An array of <see cref="System.Windows.Automation.Provider.IRawElementProviderSimple" /> that contains the elements that are inside this text range.</returns>
	/// <exception cref="System.Windows.Automation.ElementNotEnabledException">The range or control represented by the provider is not in an enabled state.</exception>
	System.Windows.Automation.Provider.IRawElementProviderSimple[] System.Windows.Automation.Provider.ITextRangeProvider.GetChildren() { return new System.Windows.Automation.Provider.IRawElementProviderSimple[0]; }
	/// <summary>Provides an automation child element that is enclosed by this text range.</summary>
	/// <returns>A Microsoft.Windows.Automation.Provider.IRawElementProviderSimple that is the child element.</returns>
	/// <exception cref="System.Windows.Automation.ElementNotEnabledException">The range or control represented by the provider is not in an enabled state.</exception>
	System.Windows.Automation.Provider.IRawElementProviderSimple System.Windows.Automation.Provider.ITextRangeProvider.GetEnclosingElement() { return null; }
	/// <summary>Retrieve the string representation of the given text range.</summary>
	/// <param name="maxLength">The maximum number of characters to return or -1 for no maximum.</param>
	/// <returns>The entire text range as a string. An empty string will be returned if the range is empty. A maximum of maxLength characters will be returned. Preexisting line endings and any line endings added for wordwrap MUST be included and count towards the total number of characters. For example, if the entire range consists of "foo bar\n" and new-line is "\r\n", then providers should return all eight characters if maxLength is 8 or more and return the first seven characters otherwise.</returns>
	/// <exception cref="System.Windows.Automation.ElementNotEnabledException">The range or control represented by the provider is not in an enabled state.</exception>
	/// <exception cref="System.ArgumentOutOfRangeException">The <paramref name="maxLength" /> parameter is less than -1.</exception>
	string System.Windows.Automation.Provider.ITextRangeProvider.GetText(int maxLength) {
		if (maxLength < -1)
			throw new System.ArgumentOutOfRangeException("maxLength");
		
		var result = this.GetEditor().Document.CurrentSnapshot.GetSubstring(this.GetTranslatedRange());
		if ((maxLength != -1) && (result != null) && (result.Length > maxLength))
			result = result.Substring(0, maxLength);
		return result;
	}
	
	/// <summary>Moves the text range forward or backward by the requested number of text units.</summary>
	/// <param name="unit">The <see cref="System.Windows.Automation.Text.TextUnit" /> by which to move the range forward or backward.</param>
	/// <param name="count">The number of units to move. A positive value moves the range forward. A negative value moves it backward. A value of 0 does not move the text range.</param>
	/// <returns>The number of steps that the text range was moved.</returns>
	/// <exception cref="System.Windows.Automation.ElementNotEnabledException">The range or control represented by the provider is not in an enabled state.</exception>
	int System.Windows.Automation.Provider.ITextRangeProvider.Move(System.Windows.Automation.Text.TextUnit unit, int count) {
		return 0;
	}
	
	/// <summary>Moves one endpoint of the range to match the endpoint of another range.</summary>
	/// <param name="endpoint"><see cref="System.Windows.Automation.Text.TextPatternRangeEndpoint" /> of the current text range that is to be moved.</param>
	/// <param name="targetRange"><see cref="System.Windows.Automation.Provider.ITextRangeProvider" /> containing the endpoint to move to.</param>
	/// <param name="targetEndpoint"><see cref="System.Windows.Automation.Text.TextPatternRangeEndpoint" /> of the input range to move to.</param>
	/// <exception cref="System.Windows.Automation.ElementNotEnabledException">The range or control represented by the provider is not in an enabled state.</exception>
	void System.Windows.Automation.Provider.ITextRangeProvider.MoveEndpointByRange(System.Windows.Automation.Text.TextPatternRangeEndpoint endpoint, System.Windows.Automation.Provider.ITextRangeProvider targetRange, System.Windows.Automation.Text.TextPatternRangeEndpoint targetEndpoint) { }
	/// <summary>Moves one endpoint of the text range the specified number of text units within the document range.</summary>
	/// <param name="endpoint"><see cref="System.Windows.Automation.Text.TextPatternRangeEndpoint" /> to move.</param>
	/// <param name="unit"><see cref="System.Windows.Automation.Text.TextUnit" /> by which to move the endpoint.</param>
	/// <param name="count">The number of units to move. A positive value moves forward. A negative value moves backward. A value of 0 does not move the endpoint.</param>
	/// <returns>The number of units actually moved. This may be less than the requested number if the document end point is reached.</returns>
	/// <exception cref="System.Windows.Automation.ElementNotEnabledException">The range or control represented by the provider is not in an enabled state.</exception>
	int System.Windows.Automation.Provider.ITextRangeProvider.MoveEndpointByUnit(System.Windows.Automation.Text.TextPatternRangeEndpoint endpoint, System.Windows.Automation.Text.TextUnit unit, int count) {
		return 0;
	}
	
	/// <summary>Remove this text range from the collection of text ranges represented by the control.</summary>
	/// <exception cref="System.Windows.Automation.ElementNotEnabledException">The range or control represented by the provider is not in an enabled state.</exception>
	/// <exception cref="InvalidOperationException">The specified element was not found in the selection.</exception>
	void System.Windows.Automation.Provider.ITextRangeProvider.RemoveFromSelection() { throw new System.InvalidOperationException(); }
	/// <summary>Ensures this text range is scrolled into view of the client.</summary>
	/// <param name="alignToTop">True if the text range should be scrolled so that it is vertically aligned with the top of the viewport. If false, the text range will be vertically aligned with the bottom of the viewport.</param>
	/// <exception cref="System.Windows.Automation.ElementNotEnabledException">The range or control represented by the control is not in an enabled state.</exception>
	/// <exception cref="System.Windows.Automation.ElementNotAvailableException">The range represented by the provider is no longer available or the control is not connected to the user interface.</exception>
	void System.Windows.Automation.Provider.ITextRangeProvider.ScrollIntoView(bool alignToTop) {
		var editorView = this.GetEditor().ActiveView as QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorView;
		
		if (editorView != null) {
			var rangePositions = this.GetEditor().Document.CurrentSnapshot.TextRangeToPositionRange(this.GetTranslatedRange());
			rangePositions.Normalize();
			if (alignToTop)
				editorView.EnsurePositionIntoView(rangePositions.FirstPosition);
			else
				editorView.EnsurePositionIntoView(rangePositions.LastPosition);
		}
	}
	
	/// <summary>Selects the span of text that this text range covers.</summary>
	/// <exception cref="System.Windows.Automation.ElementNotEnabledException">The range or control represented by the provider is not in an enabled state.</exception>
	void System.Windows.Automation.Provider.ITextRangeProvider.Select() {
		this.GetEditor().ActiveView.Selection.TextRange = this.GetTranslatedRange();
	}
}

internal abstract class TextExporterBase : QuaneniaSoftware.Text.Exporters.ITextExporter
{
	private QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry _highlightingStyleRegistry;
	private QuaneniaSoftware.Text.LineTerminator _lineTerminator;

	public abstract string DataFormat
	{
		get;
	}

	public abstract string Export(QuaneniaSoftware.Text.ITextSnapshot snapshot, System.Collections.Generic.ICollection<QuaneniaSoftware.Text.TextRange> textRanges);

	protected TextExporterBase()
	{
		this.LineTerminator = QuaneniaSoftware.Text.LineTerminator.CarriageReturnNewline;
	}

	/// <summary>Gets the underlying <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry" />.</summary>
	/// <returns>The underlying <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry" />.</returns>
	public QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry GetHighlightingStyleRegistry()
	{
		return this._highlightingStyleRegistry;
	}

	public void SetHighlightingStyleRegistry(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.IHighlightingStyleRegistry value)
	{
		this._highlightingStyleRegistry = value;
	}
	
	/// <summary>Gets or sets the way that line terminators are included when exporting.</summary>
	/// <returns>The way that line terminators are included when exporting.</returns>
	public QuaneniaSoftware.Text.LineTerminator LineTerminator
	{
		get
		{
			return this._lineTerminator;
		}
		set
		{
			this._lineTerminator = value;
		}
	}
}
