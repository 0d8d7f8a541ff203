/*
 * Caches layout entries for the lines of a text view in a list sorted by text range, where no two
 * entries overlap. GetEntries and GetEntryAt first turn an offset into logical line ranges,
 * widened over collapsed regions. For each range they reuse the cached entry containing its start,
 * or build one, insert it and evict the entries it overlaps. ApplyEdit keeps the cache in step
 * with text changes by dropping entries an edit touches and shifting later ones, and TrimIfLarge
 * empties the cache past 200 entries.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

internal class LayoutCache
{
	/// <summary>
	/// The binary search in FindIndex and every insert and removal below rely on this list staying
	/// sorted and non-overlapping.
	/// </summary>
	private List<LineLayoutEntry> entries = new List<LineLayoutEntry>();

	/// <summary>
	/// Returns the index of the entry containing offset, or the bitwise complement of the index
	/// where it would be inserted; with ranges 0–10 and 20–30 and offset 15, the search ends with
	/// high at 0, whose end 10 is at or before 15, giving ~1.
	/// </summary>
	private int FindIndex(int offset)
	{
		int low = 0;
		int high = entries.Count - 1;
		while (low <= high)
		{
			int mid = (low + high) / 2;
			if (entries[mid].TextRange.Contains(offset))
			{
				return mid;
			}
			if (entries[mid].TextRange.EndOffset <= offset)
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
		if (entries[high].TextRange.EndOffset <= offset)
		{
			return ~(high + 1);
		}
		return ~high;
	}

	/// <summary>
	/// Reuses the entry containing the range's start; otherwise builds one with TextLayoutHelper
	/// and inserts it at its sorted position.
	/// </summary>
	[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
	private LineLayoutEntry GetOrCreateEntry(ITextView view, ITagAggregator<IClassificationTag> classificationTagAggregator, ITagAggregator<IIntraTextSpacerTag> spacerTagAggregator, TextRange textRange)
	{
		int offset = textRange.StartOffset;
		LineLayoutEntry entry = null;
		int index = FindIndex(offset);
		if (index < 0)
		{
			index = ~index;
		}
		if (index < entries.Count && entries[index].TextRange.Contains(offset))
		{
			entry = entries[index];
		}
		if (entry != null)
		{
			return entry;
		}

		entry = TextLayoutHelper.BuildLayout(view, classificationTagAggregator, spacerTagAggregator, textRange);
		// The built entry may start elsewhere than requested, so the insertion index is walked
		// forward past entries starting at or before the new start, or back over entries ending
		// after it.
		if (entry.TextRange.StartOffset != offset)
		{
			offset = entry.TextRange.StartOffset;
			bool isAfterEntry = index < entries.Count && offset >= entries[index].TextRange.EndOffset;
			if (isAfterEntry)
			{
				int next = index + 1;
				while (next < entries.Count && offset >= entries[next].TextRange.StartOffset)
				{
					index = next;
					next++;
				}
			}
			else
			{
				int previous = index - 1;
				while (previous >= 0 && offset < entries[previous].TextRange.EndOffset)
				{
					index = previous;
					previous--;
				}
			}
		}

		entries.Insert(index, entry);
		// Following entries that start before the new entry's end overlap it and are removed.
		offset = entry.TextRange.EndOffset;
		index++;
		while (index < entries.Count && entries[index].TextRange.StartOffset < offset)
		{
			entries.RemoveAt(index);
		}
		return entry;
	}

	private IList<TextRange> GetLineRanges(ITextView view, int offset, double availableHeight, double lineHeight)
	{
		List<TextRange> ranges = new List<TextRange>();
		int count;
		if (view.SyntaxEditor.IsWordWrapEnabled)
		{
			count = 1;
		}
		else
		{
			// Without word wrap, one range per line that fits: 100 over 16 gives 6, and zero or
			// negative heights still give 1.
			count = Math.Max(1, (int)(Math.Max(0.0, availableHeight) / Math.Max(1.0, lineHeight)));
		}

		LineLayoutEntry nextEntry = null;
		// With several lines wanted, the first cached entry at or after offset is noted so the
		// loop stops on reaching it, which can return fewer ranges than count.
		if (count > 1)
		{
			int index = FindIndex(offset);
			if (index < 0)
			{
				index = ~index;
			}
			if (index < entries.Count)
			{
				nextEntry = entries[index];
			}
		}

		ICollapsedRegionManager collapsedRegionManager = view.CollapsedRegionManager;
		int line = view.OffsetToPosition(offset).Line;
		ITextSnapshotLineCollection lines = view.CurrentSnapshot.Lines;
		while (count-- > 0 && line < lines.Count)
		{
			TextRange range = lines.GetLineTextRange(line++);
			if (collapsedRegionManager != null)
			{
				ITextSnapshot snapshot = view.CurrentSnapshot;
				// While the character before the start lies in a collapsed region, the start moves
				// back to the start of the line where that region begins; repeating merges
				// adjacent regions.
				while (range.StartOffset > 0)
				{
					TextSnapshotRange collapsedRange = collapsedRegionManager.GetCollapsedRange(new TextSnapshotOffset(snapshot, range.StartOffset - 1));
					if (collapsedRange.IsDeleted)
					{
						break;
					}
					TextRange firstLineRange = lines.GetLineTextRange(lines.IndexOf(collapsedRange.StartOffset));
					range = new TextRange(firstLineRange.StartOffset, range.EndOffset);
				}
				// Likewise the end grows to the end of the line where a collapsed region finishes,
				// and line skips past it so hidden lines are not emitted again.
				while (range.EndOffset < snapshot.Length)
				{
					TextSnapshotRange collapsedRange = collapsedRegionManager.GetCollapsedRange(new TextSnapshotOffset(snapshot, range.EndOffset));
					if (collapsedRange.IsDeleted)
					{
						break;
					}
					line = lines.IndexOf(collapsedRange.EndOffset);
					range = new TextRange(range.StartOffset, lines.GetLineTextRange(line).EndOffset);
					line++;
				}
			}
			ranges.Add(range);
			if (nextEntry != null && range.EndOffset + 1 >= nextEntry.TextRange.StartOffset)
			{
				break;
			}
		}
		return ranges;
	}

	/// <summary>
	/// Stops at the first entry that does not overlap range, which relies on the sorted order.
	/// </summary>
	private void RemoveOverlapping(TextRange range, int index)
	{
		while (index < entries.Count && entries[index].TextRange.OverlapsWith(range))
		{
			entries.RemoveAt(index);
		}
	}

	public void Clear()
	{
		entries.Clear();
	}

	public int ItemCount
	{
		get
		{
			return entries.Count;
		}
	}

	public LineLayoutEntry GetEntryAt(ITextView view, ITagAggregator<IClassificationTag> classificationTagAggregator, ITagAggregator<IIntraTextSpacerTag> spacerTagAggregator, int offset)
	{
		// Zero heights ask GetLineRanges for one range, so null comes back only when offset's line
		// yields none.
		IList<TextRange> ranges = GetLineRanges(view, offset, 0.0, 0.0);
		if (ranges.Count == 1)
		{
			return GetOrCreateEntry(view, classificationTagAggregator, spacerTagAggregator, ranges[0]);
		}
		return null;
	}

	public IList<LineLayoutEntry> GetEntries(ITextView view, ITagAggregator<IClassificationTag> classificationTagAggregator, ITagAggregator<IIntraTextSpacerTag> spacerTagAggregator, int offset, double availableHeight, double lineHeight)
	{
		List<LineLayoutEntry> result = new List<LineLayoutEntry>();
		IList<TextRange> ranges = GetLineRanges(view, offset, availableHeight, lineHeight);
		if (ranges.Count <= 0)
		{
			return result;
		}
		foreach (TextRange range in ranges)
		{
			result.Add(GetOrCreateEntry(view, classificationTagAggregator, spacerTagAggregator, range));
		}
		return result;
	}

	/// <summary>
	/// Entries before the edit stay, entries overlapping the edited range are dropped, and every
	/// entry after them is shifted by delta.
	/// </summary>
	public void ApplyEdit(TextRange range, int delta)
	{
		int index = FindIndex(range.FirstOffset);
		if (index < 0)
		{
			index = ~index;
		}
		RemoveOverlapping(range, index);
		if (delta == 0)
		{
			return;
		}
		for (; index < entries.Count; index++)
		{
			entries[index].Shift(delta);
		}
	}

	public void TrimIfLarge()
	{
		if (entries.Count > 200)
		{
			Clear();
		}
	}
}
