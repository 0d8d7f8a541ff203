/*
 * Hosts the adornments of one layer on a WPF Canvas. AddAdornment places each element through
 * Canvas.SetLeft and SetTop and records it with its tag and removal callback. Every removal path
 * (by element, by tag, or on a switch to another document) goes through RemoveAt, which keeps the
 * entry list and Children in step and then fires the callback.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// An adornment layer of a view: a canvas whose elements sit at text area locations.
	/// </summary>
	internal class EditorHost : Canvas, ITextViewLayer, IAdornmentLayer {

		private ITextView view;
		private AdornmentLayerDefinition definition;
		/// <summary>
		/// Runs parallel to Children for the adornments added here, with one entry per AddAdornment
		/// call. An element added twice therefore has two entries.
		/// </summary>
		private List<Entry> entries = new List<Entry>();

		/// <summary>Initializes the layer of a view.</summary>
		public EditorHost(ITextView view, AdornmentLayerDefinition definition) {
			if (view == null)
				throw new ArgumentNullException("view");
			if (definition == null)
				throw new ArgumentNullException("definition");
			this.view = view;
			this.definition = definition;
			this.IsHitTestVisible = true;
		}

		/// <summary>Gets the view.</summary>
		public ITextView View {
			get { return view; }
		}

		public AdornmentLayerDefinition Definition {
			get { return definition; }
		}

		public string Key {
			get { return definition.Key; }
		}

		public IEnumerable<Ordering> Orderings {
			get { return definition.Orderings; }
		}

		public UIElement VisualElement {
			get { return this; }
		}

		public void AddAdornment(UIElement element, Point location, object tag, Action<UIElement> removedCallback) {
			if (element == null)
				throw new ArgumentNullException("element");
			// The location is stored only as Canvas attached properties, so the element sits
			// relative to the canvas's top-left and this class never moves it afterwards.
			Canvas.SetLeft(element, location.X);
			Canvas.SetTop(element, location.Y);
			this.Children.Add(element);
			entries.Add(new Entry(element, tag, removedCallback));
		}

		public void RemoveAdornment(UIElement element) {
			// Walks backwards so RemoveAt can shrink the list without skipping an entry. Every
			// entry for the element is removed, not just the first.
			for (int index = entries.Count - 1; index >= 0; index--) {
				if (entries[index].Element == element)
					this.RemoveAt(index);
			}
		}

		public void RemoveAdornments(object tag) {
			// object.Equals also matches a null tag, so passing null removes the adornments that
			// were added with a null tag.
			for (int index = entries.Count - 1; index >= 0; index--) {
				if (object.Equals(entries[index].Tag, tag))
					this.RemoveAt(index);
			}
		}

		private void RemoveAt(int index) {
			Entry entry = entries[index];
			// The entry leaves the list and Children before its callback runs, so the callback
			// sees the element already detached.
			entries.RemoveAt(index);
			this.Children.Remove(entry.Element);
			if (entry.RemovedCallback != null)
				entry.RemovedCallback(entry.Element);
		}

		/// <summary>Drops the adornments when the view moves to another document's snapshot.</summary>
		public void OnSnapshotChanged(ITextSnapshot snapshot) {
			// Clears every adornment when the new snapshot is null, the view has none, or the new
			// snapshot comes from a different document. A newer snapshot of the same document
			// leaves them in place.
			if ((snapshot == null) || (view.CurrentSnapshot == null) || (snapshot.Document != view.CurrentSnapshot.Document)) {
				for (int index = entries.Count - 1; index >= 0; index--)
					this.RemoveAt(index);
			}
		}

		private sealed class Entry {
			public readonly UIElement Element;
			public readonly object Tag;
			public readonly Action<UIElement> RemovedCallback;

			public Entry(UIElement element, object tag, Action<UIElement> removedCallback) {
				this.Element = element;
				this.Tag = tag;
				this.RemovedCallback = removedCallback;
			}
		}
	}
}
