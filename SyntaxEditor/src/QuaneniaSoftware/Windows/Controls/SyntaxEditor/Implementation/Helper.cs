using System;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Offset helpers that treat a surrogate pair, a CR+LF pair and a collapsed range as one character.
	/// </summary>
	internal static class Helper {

		/// <summary>Moves an offset out of a collapsed range, to its start or end.</summary>
		public static int GetVisualSnapshotOffset(IEditorView view, TextSnapshotOffset snapshotOffset, bool moveBackward) {
			int offset = Math.Max(0, Math.Min(snapshotOffset.Snapshot.Length, snapshotOffset.Offset));
			ICollapsedRegionManager manager = view.CollapsedRegionManager;
			if (manager != null) {
				TextSnapshotRange collapsedRange = manager.GetCollapsedRange(new TextSnapshotOffset(snapshotOffset.Snapshot, offset));
				if (!collapsedRange.IsDeleted && (offset > collapsedRange.StartOffset) && (offset < collapsedRange.EndOffset))
					return (moveBackward ? collapsedRange.StartOffset : collapsedRange.EndOffset);
			}
			return offset;
		}

		/// <summary>Keeps an offset inside the snapshot and out of collapsed ranges.</summary>
		public static int ConstrainOffsetToSpace(IEditorView view, TextSnapshotOffset snapshotOffset, bool moveBackward) {
			return GetVisualSnapshotOffset(view, snapshotOffset, moveBackward);
		}

		/// <summary>Returns where a word navigation lands once collapsed ranges are stepped over.</summary>
		public static int GetOffsetAfterLogicalNavigation(IEditorView view, TextSnapshotOffset snapshotOffset, bool moveBackward) {
			return GetVisualSnapshotOffset(view, snapshotOffset, moveBackward);
		}

		/// <summary>Returns the start of the character that holds an offset.</summary>
		public static int GetCharacterOffsetToLeft(IEditorView view, TextSnapshotOffset snapshotOffset, bool skipCollapsedRanges) {
			ITextSnapshot snapshot = snapshotOffset.Snapshot;
			int offset = snapshotOffset.Offset;
			if (offset <= 0)
				return 0;
			if (offset >= snapshot.Length)
				return snapshot.Length;
			char c = snapshot[offset];
			if (char.IsLowSurrogate(c) && char.IsHighSurrogate(snapshot[offset - 1]))
				offset--;
			else if ((c == '\n') && (snapshot[offset - 1] == '\r'))
				offset--;
			if (skipCollapsedRanges)
				offset = GetVisualSnapshotOffset(view, new TextSnapshotOffset(snapshot, offset), true);
			return offset;
		}

		/// <summary>Returns the end of the character that starts at an offset.</summary>
		public static int GetCharacterOffsetToRight(IEditorView view, TextSnapshotOffset snapshotOffset, bool skipCollapsedRanges) {
			ITextSnapshot snapshot = snapshotOffset.Snapshot;
			int offset = snapshotOffset.Offset;
			if (offset >= snapshot.Length)
				return snapshot.Length;
			char c = snapshot[offset];
			offset++;
			if ((offset < snapshot.Length) && ((char.IsHighSurrogate(c) && char.IsLowSurrogate(snapshot[offset])) || ((c == '\r') && (snapshot[offset] == '\n'))))
				offset++;
			ICollapsedRegionManager manager = view.CollapsedRegionManager;
			if (manager != null) {
				TextSnapshotRange collapsedRange = manager.GetCollapsedRange(new TextSnapshotOffset(snapshot, snapshotOffset.Offset));
				if (!collapsedRange.IsDeleted && (collapsedRange.StartOffset == snapshotOffset.Offset))
					offset = Math.Max(offset, collapsedRange.EndOffset);
			}
			if (skipCollapsedRanges)
				offset = GetVisualSnapshotOffset(view, new TextSnapshotOffset(snapshot, offset), false);
			return offset;
		}

		/// <summary>Returns the end of the character after an offset, used to size a deletion next to virtual space.</summary>
		public static int GetVirtualCharacterOffsetsAfter(IEditorView view, TextSnapshotOffset snapshotOffset, bool skipCollapsedRanges) {
			return GetCharacterOffsetToRight(view, snapshotOffset, skipCollapsedRanges);
		}
	}
}
