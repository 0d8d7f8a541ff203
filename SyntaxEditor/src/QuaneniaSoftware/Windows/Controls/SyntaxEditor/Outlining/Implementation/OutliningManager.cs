/*
 * Keeps the outline tree of one document and gives its collapsed nodes to views as tags. The
 * constructor hooks document events: edits first shift existing nodes through the shared cursor,
 * then, in Automatic mode, the tree is rebuilt from the language's outliner, carrying collapsed
 * flags over by absolute start offset. Each node's offsets are relative to its parent's start, so
 * every tree walk adds the parent's absolute start as it descends. Changes to collapsed state are
 * reported through OnRangeChanged to one delegate that backs both tagger events. Every public
 * method that moves the shared cursor calls Reset before it returns.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation {

	/// <summary>
	/// Keeps the outlining tree of an editor document: automatic nodes from the language's <see cref="IOutliner"/>,
	/// manual nodes from hidden selections; collapsed nodes are given to the views as collapsed region tags.
	/// </summary>
	internal class OutliningManager : IOutliningManager, ITagger<ICollapsedRegionTag>, ITagger<IIntraTextSpacerTag> {

		/// <summary>
		/// Used when AddManualNode is called without a definition.
		/// </summary>
		private static readonly OutliningNodeDefinition manualDefinition = new OutliningNodeDefinition("Manual");

		private IEditorDocument document;
		/// <summary>
		/// Holds the top-level nodes; child offsets are relative to the parent's start.
		/// </summary>
		private OutlineNode root = OutlineNode.CreateRoot();
		private EditorAdapter adapter;
		/// <summary>
		/// Shared navigation state over root, used for adding, finding and shifting nodes.
		/// </summary>
		private OutliningCursor cursor;
		private OutliningMode activeMode;
		/// <summary>
		/// Backs both TagsChanged events, so a subscriber of either tagger interface hears every
		/// change.
		/// </summary>
		private EventHandler<TagsChangedEventArgs> tagsChanged;

		/// <summary>Initializes the manager of a document, in the mode the document allows.</summary>
		public OutliningManager(IEditorDocument document) {
			if (document == null)
				throw new ArgumentNullException("document");
			this.document = document;
			adapter = new EditorAdapter(this);
			cursor = new OutliningCursor(adapter, root);
			document.TextChanged += this.OnDocumentTextChanged;
			document.LanguageChanged += this.OnDocumentLanguageChanged;
			// Parse data changes take the language path, which only rebuilds in Automatic mode.
			document.ParseDataChanged += this.OnDocumentLanguageChanged;
			// Goes through the setter, so the document's mode is applied and automatic nodes are
			// built.
			this.ActiveMode = document.OutliningMode;
		}

		/// <summary>Gets the document.</summary>
		public IEditorDocument Document {
			get { return document; }
		}

		public OutliningMode ActiveMode {
			get { return activeMode; }
			set {
				// Outlining cannot be turned on past the document's own mode: setting Automatic on
				// a document whose mode is None leaves None.
				if ((value != OutliningMode.None) && (document.OutliningMode == OutliningMode.None))
					value = OutliningMode.None;
				if (activeMode == value)
					return;
				activeMode = value;
				// Automatic nodes come from the language; other modes start from an empty tree
				this.ClearNodes();
				if (value == OutliningMode.Automatic)
					this.UpdateAutomaticNodes();
			}
		}

		public IOutliningNode RootNode {
			// Builds a new wrapper spanning the whole current snapshot on each call.
			get { return new OutliningNode(this, root, null, 0, document.CurrentSnapshot.Length); }
		}

		/// <summary>Removes every node.</summary>
		private void ClearNodes() {
			// An empty tree needs no clearing and raises no tags change.
			if (root.Children.Count == 0)
				return;
			root.Children.Clear();
			cursor.Reset();
			// Any region may have vanished, so the whole snapshot is reported.
			this.OnRangeChanged(document.CurrentSnapshot.SnapshotRange);
		}

		/// <summary>Rebuilds the tree from the language's outliner, keeping the collapsed state of nodes that start where they did.</summary>
		private void UpdateAutomaticNodes() {
			if (activeMode != OutliningMode.Automatic)
				return;
			ITextSnapshot snapshot = document.CurrentSnapshot;
			// Keys are absolute start offsets: a child at relative 30 under a parent at 10 is
			// stored under 40. A nested node with the same start is visited after its parent and
			// overwrites its entry.
			Dictionary<int, bool> collapsedStates = new Dictionary<int, bool>();
			this.CollectCollapsedStates(root, 0, collapsedStates);
			root.Children.Clear();
			cursor.Reset();
			IOutliner outliner = (document.Language != null ? document.Language.GetService<IOutliner>() : null);
			IOutliningSource source = (outliner != null ? outliner.GetOutliningSource(snapshot) : null);
			if (source != null) {
				foreach (KeyValuePair<TextRange, IOutliningNodeDefinition> nodeRange in source.GetNodeRanges()) {
					// Clamps into the snapshot: on length 100, 90..120 becomes 90..100, while
					// 150..160 becomes 100..100 and is skipped as empty.
					int start = Math.Max(0, Math.Min(snapshot.Length, nodeRange.Key.StartOffset));
					int end = Math.Max(start, Math.Min(snapshot.Length, nodeRange.Key.EndOffset));
					if (end <= start)
						continue;
					cursor.AddRegion(nodeRange.Value, new TextRange(start, end));
					bool isCollapsed;
					// The flag is restored only on a node that starts exactly at the saved offset,
					// not on one that merely contains it.
					if (collapsedStates.TryGetValue(start, out isCollapsed)) {
						cursor.NavigateToOffset(start);
						OutlineNode node = cursor.GetCurrentNode();
						if (!node.IsRoot && (cursor.GetStartOffset() == start))
							node.IsCollapsed = isCollapsed;
					}
				}
			}
			cursor.Reset();
			// One full-snapshot notice covers the whole rebuild.
			this.OnRangeChanged(snapshot.SnapshotRange);
		}

		private void CollectCollapsedStates(OutlineNode node, int absoluteStart, Dictionary<int, bool> states) {
			foreach (OutlineNode child in node.Children) {
				int childStart = absoluteStart + child.StartOffset;
				states[childStart] = child.IsCollapsed;
				this.CollectCollapsedStates(child, childStart, states);
			}
		}

		public IOutliningNode AddManualNode(TextSnapshotRange snapshotRange, IOutliningNodeDefinition definition) {
			// Manual nodes exist only in Manual mode; null is returned otherwise, and for an empty
			// range after translation and normalizing.
			if (activeMode != OutliningMode.Manual)
				return null;
			TextRange range = snapshotRange.TranslateTo(document.CurrentSnapshot, TextRangeTrackingModes.Default).TextRange.NormalizedTextRange;
			if (range.IsZeroLength)
				return null;
			cursor.AddRegion(definition ?? manualDefinition, range);
			cursor.NavigateToOffset(range.StartOffset);
			OutlineNode node = cursor.GetCurrentNode();
			// Hiding a selection collapses the new node at once
			if (!node.IsRoot) {
				node.IsCollapsed = true;
				// Only the new node's range is reported.
				this.OnRangeChanged(new TextSnapshotRange(document.CurrentSnapshot, range));
			}
			cursor.Reset();
			// Looks up a fresh wrapper at the start offset, which may be the innermost node there.
			return this.RootNode.FindNodeRecursive(range.StartOffset);
		}

		public bool RemoveManualNode(TextSnapshotOffset snapshotOffset) {
			if (activeMode != OutliningMode.Manual)
				return false;
			int offset = snapshotOffset.TranslateTo(document.CurrentSnapshot, TextOffsetTrackingMode.Default).Offset;
			cursor.NavigateToOffset(offset);
			// True only when the offset lies inside some non-root node.
			bool removed = !cursor.GetCurrentNode().IsRoot;
			if (removed)
				cursor.CollapseCurrent(true);
			cursor.Reset();
			return removed;
		}

		public void CollapseToDefinitions() {
			// Nodes whose definition marks an implementation are collapsed; every other
			// collapsible node, including those with no definition, is expanded.
			this.SetCollapsedRecursive(root, delegate(OutlineNode node) { return (node.Definition != null) && node.Definition.IsImplementation; });
		}

		public void ToggleAllOutliningExpansion() {
			// Collapse all when any top-level node is expanded, else expand all
			bool collapse = false;
			// Only top-level nodes decide the direction, but the result is applied at every depth.
			foreach (OutlineNode child in root.Children) {
				if (!child.IsCollapsed && this.IsCollapsible(child))
					collapse = true;
			}
			this.SetCollapsedRecursive(root, delegate(OutlineNode node) { return collapse; });
		}

		/// <summary>
		/// Raises one full-snapshot notice, and only if some node changed.
		/// </summary>
		private void SetCollapsedRecursive(OutlineNode node, Predicate<OutlineNode> isCollapsed) {
			bool changed = false;
			this.SetCollapsedRecursive(node, isCollapsed, ref changed);
			if (changed)
				this.OnRangeChanged(document.CurrentSnapshot.SnapshotRange);
		}

		private void SetCollapsedRecursive(OutlineNode node, Predicate<OutlineNode> isCollapsed, ref bool changed) {
			foreach (OutlineNode child in node.Children) {
				if (this.IsCollapsible(child)) {
					bool value = isCollapsed(child);
					if (child.IsCollapsed != value) {
						child.IsCollapsed = value;
						changed = true;
					}
				}
				// Descends into every child, whether collapsible or collapsed.
				this.SetCollapsedRecursive(child, isCollapsed, ref changed);
			}
		}

		private bool IsCollapsible(OutlineNode node) {
			// A node without a definition counts as collapsible.
			return (node.Definition == null) || node.Definition.IsCollapsible;
		}

		public bool ToggleOutliningExpansion(TextSnapshotOffset snapshotOffset) {
			int offset = snapshotOffset.TranslateTo(document.CurrentSnapshot, TextOffsetTrackingMode.Default).Offset;
			IOutliningNode node = this.RootNode.FindNodeRecursive(offset);
			// A collapsed node shows as one line: toggle the outermost collapsed one there, else the innermost node
			IOutliningNode target = node;
			// For an offset inside C, within collapsed B, within collapsed A, the target ends as
			// A.
			for (IOutliningNode current = node; (current != null) && !current.IsRoot; current = current.ParentNode) {
				if (current.IsCollapsed)
					target = current;
			}
			// Climbs past nodes whose definition forbids collapsing; reaching the root means there
			// is nothing to toggle.
			while ((target != null) && !target.IsRoot && !target.Definition.IsCollapsible)
				target = target.ParentNode;
			if ((target == null) || target.IsRoot)
				return false;
			target.IsCollapsed = !target.IsCollapsed;
			return true;
		}

		/// <summary>Collapses or expands a node.</summary>
		internal void SetCollapsed(OutlineNode node, TextSnapshotRange snapshotRange, bool isCollapsed) {
			// Expanding is allowed even for a node that cannot be collapsed; the root and no-op
			// requests are ignored.
			if (node.IsRoot || (node.IsCollapsed == isCollapsed) || (isCollapsed && !this.IsCollapsible(node)))
				return;
			node.IsCollapsed = isCollapsed;
			this.OnRangeChanged(snapshotRange);
		}

		public OutliningState GetOutliningState(TextSnapshotRange snapshotRange) {
			ITextSnapshot snapshot = document.CurrentSnapshot;
			TextRange line = snapshotRange.TranslateTo(snapshot, TextRangeTrackingModes.Default).TextRange.NormalizedTextRange;
			OutliningState state = OutliningState.None;
			bool isInside = false;
			this.GetOutliningState(root, 0, snapshot.Length, line, ref state, ref isInside);
			// IsTopLevel is added when the line has some flag but lies inside no expanded node
			// that started before it.
			if ((state != OutliningState.None) && !isInside)
				state |= OutliningState.IsTopLevel;
			return state;
		}

		private void GetOutliningState(OutlineNode parent, int parentStart, int parentEnd, TextRange line, ref OutliningState state, ref bool isInside) {
			foreach (OutlineNode child in parent.Children) {
				int start = parentStart + child.StartOffset;
				// An open-ended node runs to its parent's end.
				int end = (child.IsOpenEnded ? parentEnd : parentStart + child.EndOffset);
				// Relies on children being in start order, so later children cannot reach the
				// line.
				if (start > line.EndOffset)
					break;
				if (end < line.StartOffset)
					continue;
				bool startsInLine = (start >= line.StartOffset) && ((start < line.EndOffset) || (line.IsZeroLength && (start == line.StartOffset)));
				bool endsInLine = (end > line.StartOffset) && (end <= line.EndOffset);
				if (startsInLine) {
					if (child.IsCollapsed)
						state |= OutliningState.HasCollapsedNode;
					else if (!endsInLine) {
						state |= OutliningState.HasExpandedNodeStart | OutliningState.IsOpen;
					}
				}
				else if (start < line.StartOffset) {
					// A collapsed node that began earlier hides the line, so it adds no flag and
					// is not descended.
					if (child.IsCollapsed)
						continue;
					isInside = true;
					if (endsInLine)
						state |= OutliningState.HasExpandedNodeEnd;
					else if (end > line.EndOffset)
						state |= OutliningState.IsOpen;
				}
				// Only expanded nodes are searched for inner starts.
				if (!child.IsCollapsed)
					this.GetOutliningState(child, start, end, line, ref state, ref isInside);
			}
		}

		public IEnumerable<IOutliningNode> GetStartingNodes(TextSnapshotRange snapshotRange) {
			TextRange line = snapshotRange.TranslateTo(document.CurrentSnapshot, TextRangeTrackingModes.Default).TextRange.NormalizedTextRange;
			List<IOutliningNode> result = new List<IOutliningNode>();
			this.CollectStartingNodes((OutliningNode)this.RootNode, line, result);
			return result;
		}

		private void CollectStartingNodes(OutliningNode parent, TextRange line, List<IOutliningNode> result) {
			foreach (OutliningNode child in parent.GetChildren()) {
				TextRange range = child.SnapshotRange.TextRange;
				if (range.StartOffset > line.EndOffset)
					break;
				if (range.EndOffset < line.StartOffset)
					continue;
				// A zero-length line is treated as one character wide, so 20..20 accepts a start
				// of 20.
				if ((range.StartOffset >= line.StartOffset) && (range.StartOffset < Math.Max(line.EndOffset, line.StartOffset + 1)))
					result.Add(child);
				this.CollectStartingNodes(child, line, result);
			}
		}

		/// <summary>Updates the tree for an edit, then rebuilds the automatic nodes.</summary>
		private void OnDocumentTextChanged(object sender, TextSnapshotChangedEventArgs e) {
			// Nodes are shifted only when the tree has some; for each operation the deletion is
			// applied before the insertion.
			if ((e.TextChange != null) && (root.Children.Count > 0)) {
				foreach (ITextChangeOperation operation in e.TextChange.Operations) {
					if (operation.DeletionLength > 0)
						cursor.ApplyEdit(operation.StartOffset, operation.DeletionLength);
					if (operation.InsertionLength > 0)
						cursor.ApplyLengthChange(operation.StartOffset, operation.InsertionLength);
				}
				cursor.Reset();
			}
			// The rebuild reads collapsed states from the already shifted tree, so they stay with
			// their moved nodes.
			if (activeMode == OutliningMode.Automatic)
				this.UpdateAutomaticNodes();
		}

		private void OnDocumentLanguageChanged(object sender, EventArgs e) {
			if (activeMode == OutliningMode.Automatic)
				this.UpdateAutomaticNodes();
		}

		/// <summary>Tells the views that the collapsed regions of a range changed.</summary>
		internal void OnRangeChanged(TextSnapshotRange snapshotRange) {
			EventHandler<TagsChangedEventArgs> handler = tagsChanged;
			if (handler != null)
				handler(this, new TagsChangedEventArgs(snapshotRange.TranslateTo(document.CurrentSnapshot, TextRangeTrackingModes.Default)));
		}

		/// <summary>Returns a region tag for each collapsed node (outermost ones only) that overlaps the ranges.</summary>
		private List<TagSnapshotRange<RegionTag>> GetCollapsedTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object context) {
			List<TagSnapshotRange<RegionTag>> result = new List<TagSnapshotRange<RegionTag>>();
			if ((snapshotRanges == null) || (snapshotRanges.Count == 0))
				return result;
			ITextSnapshot snapshot = snapshotRanges[0].Snapshot;
			// Snapshots of another document give no tags.
			if ((snapshot == null) || (snapshot.Document != document))
				return result;
			// Without a rendering cache the spacer is 24 by 16 with baseline 12. With one, a 7 by
			// 15 space gives width ceil(21 + 6) = 27, height 15 and baseline ceil(12) = 12.
			Size size = new Size(24, 16);
			double baseline = 12;
			ITextView view = context as ITextView;
			if ((view != null) && (view.SyntaxEditor.RenderingCache != null)) {
				Size spaceSize = view.SyntaxEditor.RenderingCache.DefaultTextRunProperties.SpaceSize;
				size = new Size(Math.Ceiling(spaceSize.Width * 3 + 6), Math.Ceiling(spaceSize.Height));
				baseline = Math.Ceiling(spaceSize.Height * 0.8);
			}
			this.CollectCollapsedTags(root, 0, snapshot.Length, snapshot, snapshotRanges, size, baseline, result);
			return result;
		}

		private void CollectCollapsedTags(OutlineNode parent, int parentStart, int parentEnd, ITextSnapshot snapshot, NormalizedTextSnapshotRangeCollection snapshotRanges, Size size, double baseline, List<TagSnapshotRange<RegionTag>> result) {
			foreach (OutlineNode child in parent.Children) {
				int start = parentStart + child.StartOffset;
				// End is clamped to the snapshot length, which covers open-ended nodes and stale
				// offsets.
				int end = Math.Min(snapshot.Length, (child.IsOpenEnded ? parentEnd : parentStart + child.EndOffset));
				bool overlaps = false;
				foreach (TextSnapshotRange range in snapshotRanges) {
					// The second test accepts a zero-length query at a node's start: query 50..50
					// against node 50..80 fails the first test but passes this one.
					if ((start < range.EndOffset) && (end > range.StartOffset) || ((start == range.StartOffset) && (end > start)))
						overlaps = true;
				}
				if (!overlaps)
					continue;
				// Only the outermost collapsed node becomes a tag and its descendants are skipped;
				// an empty collapsed node is searched through instead.
				if (child.IsCollapsed && (end > start))
					result.Add(new TagSnapshotRange<RegionTag>(new TextSnapshotRange(snapshot, start, end), new RegionTag(child, size, baseline)));
				else
					this.CollectCollapsedTags(child, start, end, snapshot, snapshotRanges, size, baseline, result);
			}
		}

		/// <summary>
		/// Both taggers return the same RegionTag objects over the same ranges.
		/// </summary>
		IEnumerable<TagSnapshotRange<ICollapsedRegionTag>> ITagger<ICollapsedRegionTag>.GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object context) {
			List<TagSnapshotRange<ICollapsedRegionTag>> result = new List<TagSnapshotRange<ICollapsedRegionTag>>();
			foreach (TagSnapshotRange<RegionTag> tag in this.GetCollapsedTags(snapshotRanges, context))
				result.Add(new TagSnapshotRange<ICollapsedRegionTag>(tag.SnapshotRange, tag.Tag));
			return result;
		}

		IEnumerable<TagSnapshotRange<IIntraTextSpacerTag>> ITagger<IIntraTextSpacerTag>.GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object context) {
			List<TagSnapshotRange<IIntraTextSpacerTag>> result = new List<TagSnapshotRange<IIntraTextSpacerTag>>();
			foreach (TagSnapshotRange<RegionTag> tag in this.GetCollapsedTags(snapshotRanges, context))
				result.Add(new TagSnapshotRange<IIntraTextSpacerTag>(tag.SnapshotRange, tag.Tag));
			return result;
		}

		event EventHandler<TagsChangedEventArgs> ITagger<ICollapsedRegionTag>.TagsChanged {
			add { tagsChanged += value; }
			remove { tagsChanged -= value; }
		}

		event EventHandler<TagsChangedEventArgs> ITagger<IIntraTextSpacerTag>.TagsChanged {
			add { tagsChanged += value; }
			remove { tagsChanged -= value; }
		}
	}
}
