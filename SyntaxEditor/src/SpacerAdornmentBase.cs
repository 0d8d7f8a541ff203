using System.Windows;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

/// <summary>
/// A run of a line's layout options: a styled range, a collapsed range or an intra-text spacer.
/// </summary>
internal abstract class SpacerAdornmentBase {

	private IHighlightingStyle style;

	/// <summary>Gets or sets the document range the run covers.</summary>
	public virtual TextRange TextRange { get; set; }

	/// <summary>Gets the spacer tag the run reserves room for, or <see langword="null"/>.</summary>
	public TagSnapshotRange<IIntraTextSpacerTag> TagRange {
		get { return this.GetSpacerRange(); }
	}

	/// <summary>Gets whether the run stands for a collapsed range of fixed width.</summary>
	public bool IsCollapsed {
		get { return this.IsFixedWidth(); }
	}

	/// <summary>Returns whether another run may be merged into this one.</summary>
	public virtual bool CanCombineWith(SpacerAdornmentBase other) {
		return false;
	}

	/// <summary>Returns whether this run makes a following run redundant.</summary>
	public virtual bool CanSplitWith(SpacerAdornmentBase other) {
		return false;
	}

	/// <summary>Returns whether the run paints a background.</summary>
	public virtual bool HasBackground() {
		IHighlightingStyle current = this.GetHighlightingStyle();
		return (current != null) && (current.Background != null);
	}

	/// <summary>Returns whether the run has a fixed width instead of its text's.</summary>
	public virtual bool IsFixedWidth() {
		return false;
	}

	/// <summary>Returns the spacer tag the run reserves room for, or <see langword="null"/>.</summary>
	public virtual TagSnapshotRange<IIntraTextSpacerTag> GetSpacerRange() {
		return null;
	}

	/// <summary>Returns the highlighting style of the run, or <see langword="null"/>.</summary>
	public virtual IHighlightingStyle GetHighlightingStyle() {
		return style;
	}

	/// <summary>Returns the style whose background the run paints.</summary>
	public IHighlightingStyle GetStyle() {
		return this.GetHighlightingStyle();
	}

	/// <summary>Returns the decorations of the run's text, or <see langword="null"/>.</summary>
	public virtual TextDecorationCollection GetTextDecorations() {
		IHighlightingStyle current = this.GetHighlightingStyle();
		return (current != null ? QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle.GetTextDecorations(current) : null);
	}

	/// <summary>Applies a style to the run; an overlay keeps the values the new style leaves unset.</summary>
	public void ApplyHighlight(IHighlightingStyle newStyle, bool overlay) {
		IHighlightingStyle current = this.GetHighlightingStyle();
		if (overlay && (current != null) && (newStyle != null))
			style = new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle(newStyle, current);
		else
			style = newStyle;
	}

	/// <summary>Cuts the run at an offset: this run keeps the part before it and the part after is returned.</summary>
	public SpacerAdornmentBase SplitAt(int offset) {
		TextRange range = this.TextRange;
		HighlightRange remainder = new HighlightRange(new TextRange(offset, range.EndOffset), this.GetHighlightingStyle());
		this.TextRange = new TextRange(range.StartOffset, offset);
		return remainder;
	}
}
