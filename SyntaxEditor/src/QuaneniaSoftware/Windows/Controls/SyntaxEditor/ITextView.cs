using System;
using System.Windows;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// A view that lays out and shows the text of a snapshot.
	/// </summary>
	public interface ITextView {

		/// <summary>Gets the manager of the ranges hidden by collapsed regions.</summary>
		ICollapsedRegionManager CollapsedRegionManager { get; }

		/// <summary>Creates a tag aggregator over the view's document.</summary>
		ITagAggregator<T> CreateTagAggregator<T>() where T : ITag;

		/// <summary>Gets the snapshot the view shows.</summary>
		ITextSnapshot CurrentSnapshot { get; }

		/// <summary>Converts an offset of the current snapshot to a position.</summary>
		TextPosition OffsetToPosition(int offset);

		/// <summary>Converts a position to an offset of the current snapshot.</summary>
		int PositionToOffset(TextPosition position);

		/// <summary>Gets the editor that owns the view.</summary>
		SyntaxEditor SyntaxEditor { get; }

		/// <summary>Gets the bounds of the text area's viewport, in view coordinates.</summary>
		Rect TextAreaViewportBounds { get; }

		/// <summary>Converts a rectangle from text area coordinates to view coordinates.</summary>
		Rect TransformFromTextArea(Rect rect);

		/// <summary>Converts a point from text area coordinates to view coordinates.</summary>
		Point TransformFromTextArea(Point point);

		/// <summary>Converts a rectangle from view coordinates to text area coordinates.</summary>
		Rect TransformToTextArea(Rect rect);

		/// <summary>Converts a point from view coordinates to text area coordinates.</summary>
		Point TransformToTextArea(Point point);

		/// <summary>Gets the options that format the view lines.</summary>
		TextViewLineFormattingOptions ViewLineFormattingOptions { get; }

		/// <summary>Gets the view lines that are visible.</summary>
		ITextViewLineCollection VisibleViewLines { get; }

		/// <summary>Gets the element that shows the view.</summary>
		FrameworkElement VisualElement { get; }

		/// <summary>Occurs after the view's margins are destroyed.</summary>
		event EventHandler MarginsDestroyed;

		/// <summary>Occurs after the text area is laid out.</summary>
		event EventHandler<TextViewTextAreaLayoutEventArgs> TextAreaLayout;
	}
}
