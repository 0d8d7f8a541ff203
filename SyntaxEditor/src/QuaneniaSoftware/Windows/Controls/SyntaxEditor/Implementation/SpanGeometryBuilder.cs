/*
 * Builds WPF outline geometries that highlight text in an editor view. CreateRangeGeometry covers
 * the horizontal span between two positions on each line; CreateTextRangeGeometry follows an
 * offset range and can stretch it to line edges; CreateLinesBoundsGeometry returns one rectangle
 * over every line the range touches. The first two gather per-line TextBounds for the visible
 * lines plus one neighbour line on each side, and turn each segment into a rectangle offset by
 * half a pixel. They then pass the per-line lists to AddLineConnectors, which bridges vertically
 * adjacent lines so GetOutlinedPathGeometry merges everything into one shape.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using Range = QuaneniaSoftware.Text.Utility.Range;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation
{
	internal static class SpanGeometryBuilder
	{
		internal static Geometry CreateRangeGeometry(IEditorView view, TextPositionRange positionRange)
		{
			// Normalizing first makes FirstPosition and LastPosition come out in document order
			// for the x and line lookups below.
			positionRange.Normalize();
			if (positionRange.IsZeroLength)
			{
				return null;
			}
			List<IEditorViewLine> viewLines = new List<IEditorViewLine>(view.VisibleViewLines);
			if (viewLines.Count == 0)
			{
				return null;
			}
			// The line just above the first visible line and the line just below the last are
			// added, so the outline and its connectors can reach one line beyond the visible ones
			// on each side.
			IEditorViewLine adjacentLine = viewLines[0].PreviousLine;
			if (adjacentLine != null)
			{
				viewLines.Insert(0, adjacentLine);
			}
			adjacentLine = viewLines[viewLines.Count - 1].NextLine;
			if (adjacentLine != null)
			{
				viewLines.Add(adjacentLine);
			}
			PathGeometry pathGeometry = new PathGeometry();
			// Nonzero fill keeps overlapping rectangles and connectors filled instead of
			// cancelling each other out, so the outline is taken around their union.
			pathGeometry.FillRule = FillRule.Nonzero;
			List<IList<TextBounds>> boundsLines = new List<IList<TextBounds>>();
			TextPosition firstPosition = positionRange.FirstPosition;
			TextPosition lastPosition = positionRange.LastPosition;
			IEditorViewLine firstViewLine = view.GetViewLine(firstPosition);
			IEditorViewLine lastViewLine = view.GetViewLine(lastPosition);
			TextBounds firstBounds = firstViewLine.GetCharacterBounds(firstPosition);
			TextBounds lastBounds = lastViewLine.GetCharacterBounds(lastPosition);
			// The leading edge is Left for left-to-right characters and Right for right-to-left
			// ones. It is rounded to whole units so both ends compare cleanly.
			int firstX = (int)Math.Round(firstBounds.IsLeftToRight ? firstBounds.Left : firstBounds.Right);
			int lastX = (int)Math.Round(lastBounds.IsLeftToRight ? lastBounds.Left : lastBounds.Right);
			Range horizontalRange = new Range(firstX, lastX);
			horizontalRange.Normalize();
			// When both positions share an x coordinate, the span is replaced by a fixed range
			// starting at zero. Otherwise no line would yield any bounds.
			if (horizontalRange.Length == 0)
			{
				horizontalRange = new Range(0, 3578000);
			}
			foreach (IEditorViewLine viewLine in viewLines)
			{
				// A line counts if its own position range meets the selection. A hard-broken line
				// ending on the selection's start line gets a second check against the start
				// character.
				bool include = positionRange.IntersectsWith(new TextPositionRange(viewLine.StartPosition, viewLine.EndPosition));
				if (!include && viewLine.HasHardLineBreak)
				{
					TextPosition endPosition = viewLine.EndPosition;
					if (endPosition.Line == positionRange.StartPosition.Line)
					{
						include = (endPosition.Character < positionRange.StartPosition.Character);
					}
				}
				if (!include)
				{
					continue;
				}
				// Every included line is clipped to the same horizontal span. Its x limits are
				// mapped back to positions on that line, so the result covers the same columns on
				// each row.
				TextPositionRange lineRange = new TextPositionRange(
					viewLine.LocationToPosition(horizontalRange.Min, LocationToPositionAlgorithm.BestFit, true),
					viewLine.LocationToPosition(horizontalRange.Max, LocationToPositionAlgorithm.BestFit, true));
				IList<TextBounds> lineBounds = viewLine.GetTextBounds(lineRange);
				if (lineBounds.Count <= 0)
				{
					continue;
				}
				boundsLines.Add(lineBounds);
				foreach (TextBounds current in lineBounds)
				{
					if (current.IsYValid)
					{
						// Edges are rounded and shifted by 0.5, with one unit taken off the width
						// and height, so strokes fall on pixel centres. For example, Left 10.4,
						// Right 50.6, Top 20.2 and Height 16 give x 10.5, y 20.5, width 40 and
						// height 15.
						Rect rect = new Rect(Math.Round(current.Left) + 0.5, Math.Round(current.Top) + 0.5, Math.Max(0.0, Math.Round(current.Right) - Math.Round(current.Left) - 1.0), Math.Max(0.0, Math.Round(current.Height - 1.0)));
						RectangleGeometry rectangleGeometry = new RectangleGeometry();
						rectangleGeometry.Rect = rect;
						rectangleGeometry.Freeze();
						pathGeometry.AddGeometry(rectangleGeometry);
					}
				}
			}
			// Lines whose bounds have no valid Y were added to boundsLines but got no rectangle
			// above. They only take part through the connectors.
			SpanGeometryBuilder.AddLineConnectors(pathGeometry, boundsLines);
			pathGeometry.Freeze();
			// Outlining flattens the separate rectangles into one combined path.
			return pathGeometry.GetOutlinedPathGeometry();
		}

		internal static Geometry CreateTextRangeGeometry(IEditorView view, ITextRangeProvider rangeProvider, bool extendToLineEdges)
		{
			if (rangeProvider == null)
			{
				throw new ArgumentNullException(Module.a("", 3));
			}
			TextRange textRange = rangeProvider.TextRange;
			if (textRange.IsZeroLength)
			{
				return null;
			}
			List<IEditorViewLine> viewLines = new List<IEditorViewLine>(view.VisibleViewLines);
			if (viewLines.Count == 0)
			{
				return null;
			}
			IEditorViewLine adjacentLine = viewLines[0].PreviousLine;
			if (adjacentLine != null)
			{
				viewLines.Insert(0, adjacentLine);
			}
			adjacentLine = viewLines[viewLines.Count - 1].NextLine;
			if (adjacentLine != null)
			{
				viewLines.Add(adjacentLine);
			}
			PathGeometry pathGeometry = new PathGeometry();
			pathGeometry.FillRule = FillRule.Nonzero;
			List<IList<TextBounds>> boundsLines = new List<IList<TextBounds>>();
			foreach (IEditorViewLine viewLine in viewLines)
			{
				if (!textRange.IntersectsWith(viewLine.TextRange))
				{
					continue;
				}
				IList<TextBounds> lineBounds = viewLine.GetTextBounds(textRange);
				if (lineBounds.Count <= 0)
				{
					continue;
				}
				if (extendToLineEdges)
				{
					TextBounds firstBounds = lineBounds[0];
					// On a line that continues the range from an earlier line, a segment starting
					// at x 0 is moved to -1 and widened by 1, so its right edge stays in place.
					if (firstBounds.Left == 0.0 && textRange.StartOffset < viewLine.StartOffset)
					{
						firstBounds = new TextBounds(-1.0, firstBounds.Top, firstBounds.Width + 1.0, firstBounds.Height, firstBounds.FlowDirection);
						lineBounds[0] = firstBounds;
					}
					// When the range runs past this line, the highlight is stretched so its right
					// edge sits at 1000000. A single segment is widened itself; otherwise a new
					// segment is appended, starting at the character bounds of the line end.
					if (textRange.EndOffset > viewLine.EndOffset)
					{
						if (lineBounds.Count == 1)
						{
							lineBounds[0] = new TextBounds(firstBounds.Left, firstBounds.Top, 1000000.0 - firstBounds.Left, firstBounds.Height, firstBounds.FlowDirection);
						}
						else
						{
							TextBounds endBounds = viewLine.GetCharacterBounds(viewLine.EndOffset);
							lineBounds.Add(new TextBounds(endBounds.Left, endBounds.Top, 1000000.0 - endBounds.Left, endBounds.Height, endBounds.FlowDirection));
						}
					}
				}
				boundsLines.Add(lineBounds);
				foreach (TextBounds current in lineBounds)
				{
					if (current.IsYValid)
					{
						Rect rect = new Rect(Math.Round(current.Left) + 0.5, Math.Round(current.Top) + 0.5, Math.Max(0.0, Math.Round(current.Right) - Math.Round(current.Left) - 1.0), Math.Max(0.0, Math.Round(current.Height - 1.0)));
						RectangleGeometry rectangleGeometry = new RectangleGeometry();
						rectangleGeometry.Rect = rect;
						rectangleGeometry.Freeze();
						pathGeometry.AddGeometry(rectangleGeometry);
					}
				}
			}
			SpanGeometryBuilder.AddLineConnectors(pathGeometry, boundsLines);
			pathGeometry.Freeze();
			return pathGeometry.GetOutlinedPathGeometry();
		}

		internal static Geometry CreateLinesBoundsGeometry(IEditorView view, ITextRangeProvider rangeProvider)
		{
			if (rangeProvider == null)
			{
				throw new ArgumentNullException(Module.a("", 9));
			}
			TextRange textRange = rangeProvider.TextRange;
			TextRange normalizedTextRange = textRange.NormalizedTextRange;
			if (normalizedTextRange.IsZeroLength)
			{
				return null;
			}
			List<IEditorViewLine> viewLines = new List<IEditorViewLine>(view.VisibleViewLines);
			if (viewLines.Count == 0)
			{
				return null;
			}
			double top = double.PositiveInfinity;
			double bottom = double.NegativeInfinity;
			foreach (IEditorViewLine editorViewLine in viewLines)
			{
				// Lines that end before the range starts, or start at or after its end, are
				// skipped.
				if (editorViewLine.EndOffset < normalizedTextRange.StartOffset)
				{
					continue;
				}
				int startOffset = editorViewLine.StartOffset;
				int offsetAdjustment = normalizedTextRange.IsZeroLength ? 1 : 0;
				if (startOffset - offsetAdjustment >= normalizedTextRange.EndOffset)
				{
					continue;
				}
				Rect bounds = editorViewLine.Bounds;
				top = Math.Min(top, bounds.Top);
				bottom = Math.Max(bottom, bounds.Bottom);
			}
			// Either value still being infinite means no visible line touched the range.
			if (double.IsInfinity(top) || double.IsInfinity(bottom))
			{
				return null;
			}
			RectangleGeometry rectangleGeometry = new RectangleGeometry();
			// For example, top 32 and bottom 80 give a rectangle at y 32.5 with height 47,
			// starting at x -1.
			rectangleGeometry.Rect = new Rect(-1.0, top + 0.5, 1000000.0, bottom - top - 1.0);
			rectangleGeometry.Freeze();
			return rectangleGeometry.GetOutlinedPathGeometry();
		}

		/// <summary>
		/// Compares each pair of consecutive lines whose first segments touch vertically.
		/// Overlapping segments are walked in a merge-like order, and a bridging rectangle is added
		/// over each overlap.
		/// </summary>
		private static void AddLineConnectors(PathGeometry pathGeometry, IList<IList<TextBounds>> boundsLines)
		{
			SpanGeometryBuilder.AlignFirstLineBounds(boundsLines);
			SpanGeometryBuilder.AlignLastLineBounds(boundsLines);
			if (boundsLines.Count <= 1)
			{
				return;
			}
			for (int lineIndex = 1; lineIndex < boundsLines.Count; lineIndex++)
			{
				IList<TextBounds> currentBounds = boundsLines[lineIndex];
				IList<TextBounds> previousBounds = boundsLines[lineIndex - 1];
				// Lines count as adjacent only if the previous line's bottom equals the current
				// line's top exactly.
				if (previousBounds == null || previousBounds[0].Bottom != currentBounds[0].Top)
				{
					continue;
				}
				int previousIndex = 0;
				int currentIndex = 0;
				while (previousIndex < previousBounds.Count && currentIndex < currentBounds.Count)
				{
					Rect previousRect = previousBounds[previousIndex].Rect;
					if (previousRect.IntersectsWith(currentBounds[currentIndex].Rect))
					{
						Rect rect = Rect.Union(previousRect, currentBounds[currentIndex].Rect);
						// The bridge is the union of both segments, adjusted to the same
						// half-pixel convention and grown one unit above and below. For example,
						// previous [0,100] with height 16 over current [0,40] gives x 0.5, y -1,
						// width 99 and height 34.
						rect.Width = Math.Max(0.0, Math.Round(rect.Right) - Math.Round(rect.Left) - 1.0);
						rect.Height += 2.0;
						rect.X = Math.Round(rect.X) + 0.5;
						rect.Y -= 1.0;
						RectangleGeometry rectangleGeometry = new RectangleGeometry();
						rectangleGeometry.Rect = rect;
						rectangleGeometry.Freeze();
						pathGeometry.AddGeometry(rectangleGeometry);
					}
					// Whichever segment ends further left is advanced, or both when they end
					// together, so each overlapping pair is visited once.
					double currentRight = currentBounds[currentIndex].Right;
					double previousRight = previousBounds[previousIndex].Right;
					if (currentRight == previousRight)
					{
						previousIndex++;
						currentIndex++;
					}
					else if (currentRight > previousRight)
					{
						previousIndex++;
					}
					else
					{
						currentIndex++;
					}
				}
			}
		}

		/// <summary>
		/// A leading line with invalid Y is placed directly above the next line, at that line's Y
		/// minus its own height. This lets the Bottom/Top comparison in AddLineConnectors match it.
		/// </summary>
		private static void AlignFirstLineBounds(IList<IList<TextBounds>> boundsLines)
		{
			if (boundsLines.Count <= 0 || boundsLines[0].Count <= 0 || boundsLines[0][0].IsYValid)
			{
				return;
			}
			IList<TextBounds> lineBounds = boundsLines[0];
			boundsLines.RemoveAt(0);
			double y = double.NaN;
			if (boundsLines.Count > 0 && boundsLines[0].Count > 0 && boundsLines[0][0].IsYValid)
			{
				y = boundsLines[0][0].Y - lineBounds[0].Height;
			}
			if (double.IsNaN(y))
			{
				return;
			}
			// TextBounds is rebuilt from the moved Rect, keeping each segment's flow direction.
			for (int index = lineBounds.Count - 1; index >= 0; index--)
			{
				Rect rect = lineBounds[index].Rect;
				rect.Y = y;
				lineBounds[index] = new TextBounds(rect, lineBounds[index].FlowDirection);
			}
			boundsLines.Insert(0, lineBounds);
		}

		/// <summary>
		/// A trailing line with invalid Y is placed at the previous line's bottom, mirroring
		/// AlignFirstLineBounds.
		/// </summary>
		private static void AlignLastLineBounds(IList<IList<TextBounds>> boundsLines)
		{
			if (boundsLines.Count <= 0 || boundsLines[boundsLines.Count - 1].Count <= 0 || boundsLines[boundsLines.Count - 1][0].IsYValid)
			{
				return;
			}
			IList<TextBounds> lineBounds = boundsLines[boundsLines.Count - 1];
			boundsLines.RemoveAt(boundsLines.Count - 1);
			double y = double.NaN;
			if (boundsLines.Count > 0 && boundsLines[boundsLines.Count - 1].Count > 0 && boundsLines[boundsLines.Count - 1][0].IsYValid)
			{
				y = boundsLines[boundsLines.Count - 1][0].Bottom;
			}
			if (double.IsNaN(y))
			{
				return;
			}
			for (int index = lineBounds.Count - 1; index >= 0; index--)
			{
				Rect rect = lineBounds[index].Rect;
				rect.Y = y;
				lineBounds[index] = new TextBounds(rect, lineBounds[index].FlowDirection);
			}
			boundsLines.Add(lineBounds);
		}
	}
}
