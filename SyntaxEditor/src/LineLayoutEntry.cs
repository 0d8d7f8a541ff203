/*
 * Holds the layout of one logical line range as a list of per-visual-line layouts built from
 * formatted text lines, with the entry's own range reaching one offset past the given end.
 * GetLayoutAt maps an offset to its visual-line layout, Shift moves every offset after an edit,
 * and Dispose releases the layouts.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Media.TextFormatting;

internal class LineLayoutEntry : DisposableObject, ITextRangeProvider
{
	private TextRange textRange;

	private TextViewLineLayoutCollection layouts = new TextViewLineLayoutCollection();

	internal LineLayoutEntry(double fontSize, double lineHeight, TextRange range, IList<TextLine> textLines, LayoutOptions options, IList<SpacerEntry> spacers)
	{
		textRange = new TextRange(range.StartOffset, range.EndOffset + 1);
		// Each layout's start within the text source is the sum of the character lengths of the
		// layouts before it.
		int characterOffset = 0;
		for (int index = 0; index < textLines.Count; index++)
		{
			TextViewLineLayout layout = new TextViewLineLayout(index, characterOffset, index == textLines.Count - 1, lineHeight, range, textLines[index], options, spacers);
			layouts.Add(layout);
			characterOffset += layout.TextSourceCharacterRange.Length;
		}
		// With no text lines, a single layout without a TextLine is added, so after construction
		// Layouts holds at least one item and GetLayoutAt's fallback has something to return.
		if (textLines.Count == 0)
		{
			TextViewLineLayout layout = new TextViewLineLayout(0, characterOffset, true, lineHeight, range, null, options, spacers);
			layouts.Add(layout);
		}
		ApplyTransform(fontSize);
	}

	/// <summary>
	/// One transform instance is shared by all layouts: mode 0 above font size 12, mode 1
	/// otherwise.
	/// </summary>
	private void ApplyTransform(double fontSize)
	{
		int mode;
		if (fontSize > 12.0)
		{
			mode = 0;
		}
		else
		{
			mode = 1;
		}
		TextViewLineTransform transform = new TextViewLineTransform(mode, 0.5);
		foreach (TextViewLineLayout layout in layouts)
		{
			layout.Transform = transform;
		}
	}

	private static int FindIndex(IIndexedTextRangeProviderCollection collection, int offset)
	{
		int low = 0;
		int high = collection.GetCount() - 1;
		while (low <= high)
		{
			int mid = (low + high) / 2;
			if (collection.GetItem(mid).TextRange.Contains(offset))
			{
				return mid;
			}
			if (collection.GetItem(mid).TextRange.EndOffset <= offset)
			{
				low = mid + 1;
			}
			else
			{
				high = mid - 1;
			}
		}
		if (high < 0)
		{
			return -1;
		}
		if (collection.GetItem(high).TextRange.EndOffset <= offset)
		{
			return ~(high + 1);
		}
		return ~high;
	}

	/// <summary>
	/// Binary search narrows the starting point only when there are more than 15 layouts. The first
	/// layout that contains offset, or is zero-length and starts at it, is returned; otherwise the
	/// last layout is returned.
	/// </summary>
	public TextViewLineLayout GetLayoutAt(int offset)
	{
		int startIndex = 0;
		if (layouts.Count > 15)
		{
			startIndex = FindIndex(layouts, offset);
			if (startIndex < 0)
			{
				startIndex = ~startIndex;
			}
		}
		for (int index = startIndex; index < layouts.Count; index++)
		{
			TextViewLineLayout layout = layouts[index];
			if (layout.TextRange.Contains(offset))
			{
				return layout;
			}
			if (layout.TextRange.IsZeroLength && layout.TextRange.StartOffset == offset)
			{
				return layout;
			}
		}
		return layouts[layouts.Count - 1];
	}

	/// <summary>
	/// Moves the entry's range and every layout's offsets by delta, as LayoutCache.ApplyEdit does
	/// for entries after an edit.
	/// </summary>
	public void Shift(int delta)
	{
		textRange = new TextRange(textRange.StartOffset + delta, textRange.EndOffset + delta);
		foreach (TextViewLineLayout layout in layouts)
		{
			layout.ShiftOffsets(delta);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			foreach (TextViewLineLayout layout in layouts)
			{
				layout.Dispose();
			}
			layouts.Clear();
		}
		base.Dispose(disposing);
	}

	public IList<TextViewLineLayout> Layouts
	{
		get
		{
			return layouts;
		}
	}

	/// <summary>
	/// The setter throws, so the range changes only through Shift.
	/// </summary>
	public TextRange TextRange
	{
		get
		{
			return textRange;
		}
		set
		{
			throw new NotSupportedException();
		}
	}

	public override string ToString()
	{
		return string.Format(CultureInfo.CurrentCulture, "as<{0}>", new object[1] { textRange });
	}
}
