/*
 * Walks and edits a tree of OutlineNode regions in which a node's StartOffset and EndOffset are
 * relative to its parent's start, and an open-ended node ends where its nearest closed ancestor,
 * or the document, ends. The cursor holds the current node, an index among its children and a
 * stack of saved parent frames; parentOffset is the sum of those ancestors' starts and is added
 * back to get absolute offsets. NavigateToOffset rebuilds the path from the root by binary search.
 * The editing methods then move nodes between parents, converting offsets on each move and
 * reporting changed spans through the host's NotifyRangeChanged. Clones copy the frame list but
 * share the nodes, so structural edits made through one cursor are seen by all of them.
 */
using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

internal class OutliningCursor
{
	/// <summary>
	/// Absolute offset of the current node's parent start: the sum of the StartOffset of each node
	/// on the stack, kept in step by Push and Pop.
	/// </summary>
	private int parentOffset;
	private OutlineNode node;
	private EditorAdapter host;
	/// <summary>
	/// Slot among the current node's children: either the child being looked at or, after a search
	/// misses, the slot where the offset would fall; Count means past the last child.
	/// </summary>
	private int index;
	/// <summary>
	/// Innermost parent is at position 0 and the root is last; null until the first Push.
	/// </summary>
	private List<SavedFrame> stack;

	public OutliningCursor(EditorAdapter host, OutlineNode node)
	{
		this.host = host;
		this.node = node;
	}

	/// <summary>
	/// The frame list is copied into a new list, so Push and Pop on the copy leave the source's
	/// path alone; the nodes themselves are shared.
	/// </summary>
	private OutliningCursor(OutliningCursor source)
	{
		this.parentOffset = source.parentOffset;
		this.node = source.node;
		this.host = source.host;

		if ((source.stack != null) && (source.stack.Count > 0))
			this.stack = new List<SavedFrame>(source.stack);

		this.index = source.index;
	}

	private bool ChildContains(int childIndex, int offset)
	{
		if ((childIndex < 0) || (childIndex >= this.node.Children.Count))
			return false;

		// Child offsets are relative to this node's start, so both parentOffset and this node's
		// start are removed; the test is half-open, [start, end).
		int relativeOffset = offset - this.parentOffset - this.node.StartOffset;
		if (this.node.Children[childIndex].StartOffset > relativeOffset)
			return false;

		return (this.GetChildEnd(childIndex) > relativeOffset);
	}

	/// <summary>
	/// Moves descendants that start at or after endOffset (in this node's parent frame) into target
	/// at insertIndex, adding shift to bring them into target's frame. A child ending before the
	/// limit is skipped, one starting at endOffset - 1 is unwrapped with its children kept, and one
	/// straddling the limit is entered and handled recursively. Starts at this.index and moves the
	/// cursor as it works, so it is run on a clone.
	/// </summary>
	private void ReparentTrailingChildren(OutlineNode target, int insertIndex, int shift, int endOffset)
	{
		while (this.index < this.node.Children.Count)
		{
			int childStart = this.node.Children[this.index].StartOffset;
			if (childStart + this.node.StartOffset >= endOffset)
			{
				// Move all remaining children over to the target
				while (this.index < this.node.Children.Count)
				{
					OutlineNode child = this.node.Children[this.index];
					child.StartOffset = child.StartOffset + shift;
					if (!child.IsOpenEnded)
						child.EndOffset = child.EndOffset + shift;
					target.Children.Insert(insertIndex++, child);
					this.node.Children.RemoveAt(this.index);
				}
				return;
			}

			if (childStart + this.node.StartOffset == endOffset - 1)
			{
				this.SelectIndex(this.index);
				this.CollapseCurrent(true);
				// No advance: the unwrapped child's first grandchild now sits at this.index and is
				// examined next.
				continue;
			}

			int childEnd = this.GetChildEnd(this.index);
			if (childEnd + this.node.StartOffset < endOffset)
			{
				this.index++;
				continue;
			}

			// Read before SelectIndex makes the straddling child current, because the recursive
			// limit must be expressed in this node's coordinates.
			int nodeStart = this.node.StartOffset;
			this.SelectIndex(this.index);
			this.ReparentTrailingChildren(target, insertIndex, shift + this.node.StartOffset, endOffset - nodeStart);
			this.Pop();

			if (this.index < this.node.Children.Count)
				this.node.Children[this.index++].EndOffset = -1;
		}
	}

	private bool Contains(int offset)
	{
		// The root covers the whole document, so every offset is inside it.
		if (this.node.IsRoot)
			return true;

		int relativeOffset = offset - this.parentOffset;
		if (this.node.StartOffset > relativeOffset)
			return false;

		return (this.GetRelativeEnd() > relativeOffset);
	}

	private int GetChildEnd(int childIndex)
	{
		if (!this.node.Children[childIndex].IsOpenEnded)
			return this.node.Children[childIndex].EndOffset;

		// An open-ended child ends where this node ends; that end is in the parent's frame, so
		// this node's start is subtracted.
		return this.GetRelativeEnd() - this.node.StartOffset;
	}

	private int GetRelativeEnd()
	{
		if (!this.node.IsOpenEnded)
			return this.node.EndOffset;

		// Walks outward, subtracting each ancestor's start so delta maps into the current parent
		// frame, and stops at the first closed ancestor. Example under a root starting at 0:
		// closed parent with start 10 and end 50 gives delta -10 and result 40, which GetEndOffset
		// turns into 10 + 40 = 50.
		int delta = 0;
		if (this.stack != null)
		{
			foreach (SavedFrame frame in this.stack)
			{
				delta -= frame.Node.StartOffset;
				if (!frame.Node.IsOpenEnded)
					return frame.Node.EndOffset + delta;
			}
		}

		// No closed ancestor: the document length, shifted into the same frame by the summed
		// starts.
		return this.host.DocumentLength + delta;
	}

	private void Push(OutlineNode child)
	{
		if (this.stack == null)
			this.stack = new List<SavedFrame>(2);

		// The frame keeps the parent and this child's slot so Pop restores both.
		this.stack.Insert(0, new SavedFrame(this.node, this.index));
		this.parentOffset += this.node.StartOffset;
		this.node = child;
		this.index = 0;
	}

	private void Pop()
	{
		if ((this.stack == null) || (this.stack.Count == 0))
			return;

		SavedFrame frame = this.stack[0];
		this.stack.RemoveAt(0);
		this.parentOffset -= frame.Node.StartOffset;
		this.node = frame.Node;
		this.index = frame.Index;
	}

	public bool AddRegion(IOutliningNodeDefinition nodeDefinition, TextRange range)
	{
		// At the deepest node containing the range start, each enclosing node that starts there,
		// ends just after it, or ends inside the range is unwrapped, children kept. Example:
		// existing 5..15 and new range 10..20: 15 <= 20, so 5..15 is unwrapped.
		this.NavigateToOffset(range.StartOffset);
		while (!this.node.IsRoot && ((this.GetStartOffset() == range.StartOffset) || (this.GetEndOffset() - 1 == range.StartOffset) ||
			(this.GetEndOffset() <= range.EndOffset)))
		{
			this.CollapseCurrent(true);
		}

		// The same pass around the range's last character unwraps enclosing nodes that begin at or
		// after the range start.
		this.NavigateToOffset(range.EndOffset - 1);
		while (!this.node.IsRoot && ((this.GetStartOffset() == range.EndOffset) || (this.GetEndOffset() - 1 == range.EndOffset) ||
			(this.GetStartOffset() >= range.StartOffset)))
		{
			this.CollapseCurrent(true);
		}

		this.NavigateToOffset(range.StartOffset);
		OutlineNode newNode = new OutlineNode(nodeDefinition);
		// Re-navigation leaves the cursor in the new region's parent with index at its insertion
		// slot; offsets are converted into that parent's child frame.
		newNode.StartOffset = range.StartOffset - this.parentOffset - this.node.StartOffset;
		newNode.EndOffset = range.EndOffset - this.parentOffset - this.node.StartOffset;
		this.node.Children.Insert(this.index++, newNode);

		// Move the siblings that fall within the range into the new node
		while (this.index < this.node.Children.Count)
		{
			OutlineNode sibling = this.node.Children[this.index];
			// FindChildIndex's binary search relies on children ordered by start, so the first
			// sibling at or past the new end ends the move.
			if (sibling.StartOffset >= newNode.EndOffset)
				break;

			this.node.Children.RemoveAt(this.index);
			sibling.StartOffset = sibling.StartOffset - newNode.StartOffset;
			if (!sibling.IsOpenEnded)
				sibling.EndOffset = sibling.EndOffset - newNode.StartOffset;
			newNode.Children.Add(sibling);
		}

		// Leaves the cursor inside the new region; the method always returns true.
		this.NavigateToOffset(range.StartOffset);
		this.host.NotifyRangeChanged(new TextSnapshotRange(this.host.Document.CurrentSnapshot, range));
		return true;
	}

	/// <summary>
	/// Inserts a zero-length node at the cursor's current slot, so the cursor must already sit in
	/// the intended parent; RebalanceNodes then makes it take in the following siblings.
	/// </summary>
	public void InsertRegionAt(IOutliningNodeDefinition nodeDefinition, int offset)
	{
		OutlineNode newNode = new OutlineNode(nodeDefinition);
		newNode.StartOffset = offset - this.parentOffset - this.node.StartOffset;
		newNode.EndOffset = newNode.StartOffset;
		this.node.Children.Insert(this.index, newNode);

		this.host.NotifyRangeChanged(new TextSnapshotRange(this.host.Document.CurrentSnapshot, offset, offset));

		this.SelectIndex(this.index);
		this.RebalanceNodes();
	}

	public int FindNodeEnd(int offset)
	{
		// Moves incrementally from the current position: enters the child at index if it holds
		// offset, or climbs out of nodes that no longer contain it. Offsets at or past the
		// document length skip the movement.
		if (offset < this.host.DocumentLength)
		{
			if (this.index < this.node.Children.Count)
			{
				if (this.ChildContains(this.index, offset))
					this.Push(this.node.Children[this.index]);
			}
			else if (!this.Contains(offset))
			{
				while (!this.node.IsRoot)
				{
					this.Pop();
					this.index++;
					if (this.Contains(offset))
						break;
				}

				if ((this.index < this.node.Children.Count) && this.ChildContains(this.index, offset))
					this.Push(this.node.Children[this.index]);
			}
		}

		// Next boundary: the absolute start of the next child, or the last offset inside the
		// current node when no child remains.
		if (this.index >= this.node.Children.Count)
			return this.parentOffset + this.GetRelativeEnd() - 1;

		return this.parentOffset + this.node.StartOffset + this.node.Children[this.index].StartOffset;
	}

	public bool SkipToNextNode(bool skipCollapsed)
	{
		// Pre-order step; entering a node resets index to 0, so the next call visits its first
		// child. Returns false once the root has no children left.
		if (!(skipCollapsed && this.node.IsCollapsed) && (this.index < this.node.Children.Count))
		{
			this.SelectIndex(this.index);
			return true;
		}

		if (this.node.IsRoot)
			return false;

		this.Pop();
		this.index++;
		return this.SkipToNextNode(skipCollapsed);
	}

	public OutliningCursor CreateChildCursor(int childIndex)
	{
		if ((childIndex < 0) || (childIndex >= this.node.Children.Count))
			return null;

		// index is set before Push so the saved frame records childIndex and a later Pop lands on
		// that slot.
		OutliningCursor cursor = new OutliningCursor(this);
		cursor.index = childIndex;
		cursor.Push(this.node.Children[childIndex]);
		return cursor;
	}

	public OutliningCursor Clone()
	{
		return new OutliningCursor(this);
	}

	public OutliningCursor CreateParentCursor()
	{
		if (this.node.IsRoot)
			return null;

		OutliningCursor cursor = new OutliningCursor(this);
		cursor.Pop();
		return cursor;
	}

	public void ResizeForOffset(int offset)
	{
		if (this.node.IsRoot)
			return;

		int relativeOffset = offset - this.parentOffset;
		if (this.node.StartOffset >= relativeOffset)
			throw new ArgumentOutOfRangeException("offset", "offset");

		// Compares the last child's end in the parent frame by adding this node's start; only then
		// must trailing children move out.
		bool childrenOverflow = (this.index < this.node.Children.Count) &&
			(this.node.Children[this.node.Children.Count - 1].EndOffset + this.node.StartOffset >= relativeOffset);
		this.node.EndOffset = relativeOffset;

		if (childrenOverflow)
		{
			// The clone does the moving so this cursor keeps its place; children past the new end
			// go into the parent just after this node.
			OutliningCursor cursor = this.Clone();
			cursor.ReparentTrailingChildren(this.stack[0].Node, this.stack[0].Index + 1, this.node.StartOffset, relativeOffset);
		}

		this.host.NotifyRangeChanged(new TextSnapshotRange(this.host.Document.CurrentSnapshot, offset, offset));
		this.Pop();
		this.index++;
	}

	public int GetEndOffset()
	{
		return this.parentOffset + this.GetRelativeEnd();
	}

	public TextSnapshotRange GetSpanRange()
	{
		return new TextSnapshotRange(this.host.Document.CurrentSnapshot, this.GetStartOffset(), this.GetEndOffset());
	}

	public int GetStartOffset()
	{
		return this.parentOffset + this.node.StartOffset;
	}

	public OutlineNode GetCurrentNode()
	{
		return this.node;
	}

	public int FindChildIndex(int offset)
	{
		// A hit returns the containing child's index; a miss returns the complement of the
		// insertion slot. Example: children 0..10 and 20..30, relative offset 15: high ends at 0,
		// start 0 <= 15, so ~1 = -2 is returned.
		int relativeOffset = offset - this.parentOffset - this.node.StartOffset;
		int low = 0;
		int high = this.node.Children.Count - 1;

		while (low <= high)
		{
			int middle = (low + high) / 2;
			if ((relativeOffset >= this.node.Children[middle].StartOffset) && (relativeOffset < this.GetChildEnd(middle)))
				return middle;

			if (relativeOffset >= this.node.Children[middle].StartOffset)
				low = middle + 1;
			else
				high = middle - 1;
		}

		// No child starts at or before the offset: -1 is ~0, slot 0.
		if (high < 0)
			return -1;

		if (relativeOffset >= this.node.Children[high].StartOffset)
			return ~(high + 1);

		return ~high;
	}

	public EditorAdapter GetHost()
	{
		return this.host;
	}

	public void NavigateToOffset(int offset)
	{
		this.Reset();

		// The document end is outside every half-open range, so it is placed by descending through
		// trailing open-ended children and pointing index past all children.
		if (offset == this.host.DocumentLength)
		{
			while ((this.node.Children.Count > 0) && this.node.Children[this.node.Children.Count - 1].IsOpenEnded)
				this.SelectIndex(this.node.Children.Count - 1);

			this.index = this.node.Children.Count;
			return;
		}

		while (true)
		{
			int childIndex = this.FindChildIndex(offset);
			if (childIndex < 0)
			{
				this.index = ~childIndex;
				return;
			}

			this.index = childIndex;
			this.Push(this.node.Children[this.index]);
		}
	}

	public void SelectIndex(int childIndex)
	{
		if ((childIndex < 0) || (childIndex >= this.node.Children.Count))
			return;

		this.index = childIndex;
		this.Push(this.node.Children[childIndex]);
	}

	public void MoveToParent()
	{
		if (!this.node.IsRoot)
			this.Pop();
	}

	public int GetStackDepth()
	{
		if (this.stack == null)
			return 0;

		return this.stack.Count;
	}

	public void RebalanceNodes()
	{
		// The old absolute end is read before EndOffset is overwritten, so the reported span runs
		// from the old end to the new one.
		if (this.node.IsRoot || this.node.IsOpenEnded)
			return;

		int previousEndOffset = this.GetEndOffset();
		this.node.EndOffset = -1;

		OutlineNode parent = this.stack[0].Node;
		int siblingIndex = this.stack[0].Index + 1;
		if (siblingIndex < parent.Children.Count)
		{
			// Find the deepest open-ended node that takes the following siblings
			OutlineNode target = this.node;
			// Accumulates negated starts down to the target, turning parent-frame offsets into the
			// target's frame.
			int shift = -target.StartOffset;
			while ((target.Children.Count > 0) && target.Children[target.Children.Count - 1].IsOpenEnded)
			{
				target = target.Children[target.Children.Count - 1];
				shift -= target.StartOffset;
			}

			while (siblingIndex < parent.Children.Count)
			{
				OutlineNode sibling = parent.Children[siblingIndex];
				parent.Children.RemoveAt(siblingIndex);
				sibling.StartOffset = sibling.StartOffset + shift;
				// A sibling whose shifted start is zero or less is removed from the parent and not
				// added to the target.
				if (sibling.StartOffset <= 0)
					continue;

				if (!sibling.IsOpenEnded)
					sibling.EndOffset = sibling.EndOffset + shift;
				target.Children.Add(sibling);
			}
		}

		this.host.NotifyRangeChanged(new TextSnapshotRange(this.host.Document.CurrentSnapshot, previousEndOffset, this.GetEndOffset()));
	}

	public void CollapseCurrent(bool keepChildren)
	{
		if (this.node.IsRoot)
			return;

		// Reported before Pop, since GetSpanRange reads the current node.
		OutlineNode removedNode = this.node;
		this.host.NotifyRangeChanged(this.GetSpanRange());
		// Pop leaves index on the removed node's slot, where its children are spliced in order;
		// the cursor ends in the parent.
		this.Pop();

		if (this.index < this.node.Children.Count)
		{
			int insertIndex = this.index;
			this.node.Children.RemoveAt(insertIndex);

			if (keepChildren)
			{
				foreach (OutlineNode child in removedNode.Children)
				{
					child.StartOffset = child.StartOffset + removedNode.StartOffset;
					if (!child.IsOpenEnded)
						child.EndOffset = child.EndOffset + removedNode.StartOffset;
					this.node.Children.Insert(insertIndex++, child);
				}
			}
		}
	}

	public void Reset()
	{
		this.parentOffset = 0;
		this.index = 0;

		// The root is the bottom frame; with an empty stack the current node is kept.
		if ((this.stack == null) || (this.stack.Count <= 0))
			return;

		this.node = this.stack[this.stack.Count - 1].Node;
		this.stack.Clear();
	}

	public void ApplyEdit(int offset, int length)
	{
		// Applies removal of length characters at offset, walking forward in pre-order and
		// handling each node by where [offset, offset + length) falls against it.
		this.NavigateToOffset(offset);

		if (!this.node.IsRoot && this.node.IsCollapsed)
			this.host.UpdateCollapsedState(this, new bool?(false));

		if (!this.node.IsRoot && (offset == this.GetStartOffset()))
			this.CollapseCurrent(true);

		if (this.index < this.node.Children.Count)
			this.SelectIndex(this.index);

		int endOffset = offset + length;
		while (!this.node.IsRoot)
		{
			bool enterChildren = false;
			bool nodeRemoved = false;

			if (offset > this.GetStartOffset())
			{
				// Removal runs to or past the end of a node it starts inside: outside Automatic
				// mode the node is unwrapped; in Automatic mode it is rebalanced and its children
				// visited.
				if (endOffset >= this.GetEndOffset())
				{
					if (this.host.ActiveMode != OutliningMode.Automatic)
					{
						this.CollapseCurrent(true);
						nodeRemoved = true;
					}
					else
					{
						this.RebalanceNodes();
						enterChildren = true;
					}
				}
				else
				{
					if (!this.node.IsOpenEnded)
						this.node.EndOffset = this.node.EndOffset - length;
					enterChildren = true;
				}
			}
			else if (endOffset <= this.GetStartOffset())
			{
				this.node.StartOffset = this.node.StartOffset - length;
				if (!this.node.IsOpenEnded)
					this.node.EndOffset = this.node.EndOffset - length;
			}
			else if (endOffset >= this.GetEndOffset())
			{
				this.CollapseCurrent(false);
				nodeRemoved = true;
			}
			else
			{
				this.CollapseCurrent(true);
				nodeRemoved = true;
				enterChildren = true;
			}

			if (enterChildren && (this.index < this.node.Children.Count))
			{
				this.SelectIndex(this.index);
				continue;
			}

			this.Pop();
			if (!nodeRemoved)
				this.index++;

			if (this.index < this.node.Children.Count)
				this.SelectIndex(this.index);
		}
	}

	public void ApplyLengthChange(int offset, int length)
	{
		// Applies insertion of length characters at offset. Example: root children A 0..100 and C
		// at 120, inserting 5 at 50: A's end becomes 105, then the cursor steps to C and shifts it
		// to 125.
		this.NavigateToOffset(offset);

		if (!this.node.IsRoot && this.node.IsCollapsed && (offset > this.GetStartOffset()))
			this.host.UpdateCollapsedState(this, new bool?(false));

		if ((offset > this.GetStartOffset()) && (this.index < this.node.Children.Count))
			this.SelectIndex(this.index);

		while (!this.node.IsRoot)
		{
			// A node starting before the insertion point grows; one starting at or after it,
			// including exactly at offset, moves right whole.
			if (offset > this.GetStartOffset())
			{
				if (!this.node.IsOpenEnded)
					this.node.EndOffset = this.node.EndOffset + length;
			}
			else
			{
				this.node.StartOffset = this.node.StartOffset + length;
				if (!this.node.IsOpenEnded)
					this.node.EndOffset = this.node.EndOffset + length;
			}

			this.Pop();
			this.index++;

			if (this.index < this.node.Children.Count)
				this.SelectIndex(this.index);
		}
	}

	/// <summary>
	/// Parent node and the slot of the entered child, restored together by Pop.
	/// </summary>
	private struct SavedFrame
	{
		public int Index;
		public OutlineNode Node;

		public SavedFrame(OutlineNode node, int index)
		{
			this.Node = node;
			this.Index = index;
		}
	}
}
