using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation
{
	/// <summary>
	/// Represents a stack of <see cref="ITextViewLayer"/> instances.
	/// </summary>
	internal class TextViewLayerStack : System.Windows.Controls.Canvas
	{
		private List<ITextViewLayer> layers = new List<ITextViewLayer>();

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public TextViewLayerStack() :
			base() {
			this.Background = BrushFactory.CreateSolidColorBrush(Colors.Transparent);
		}

		/// <summary>
		/// Notifies the layers of a snapshot change.
		/// </summary>
		/// <param name="snapshot">A <see cref="ITextSnapshot"/> representing the snapshot for which the layer is being prepared.</param>
		internal void ApplySnapshot(ITextSnapshot snapshot) {
			foreach (ITextViewLayer layer in this.layers) {
				EditorHost host = layer as EditorHost;
				if (host != null)
					host.OnSnapshotChanged(snapshot);
			}
		}

		/// <summary>
		/// Adds a <see cref="ITextViewLayer"/> to the stack, sorted by depth.
		/// </summary>
		/// <param name="layer">The <see cref="ITextViewLayer"/> to add.</param>
		/// <exception cref="ArgumentNullException"><paramref name="layer"/> is <see langword="null"/>.</exception>
		public void AddLayer(ITextViewLayer layer) {
			if (layer == null)
				throw new ArgumentNullException("layer");

			this.layers.Add(layer);

			// Sort the layers
			ITextViewLayer[] layers = OrderableHelper.Sort<ITextViewLayer>(this.layers.ToArray());
			Array.Reverse(layers);
			this.layers.Clear();
			this.layers.AddRange(layers);

			this.Children.Clear();
			foreach (ITextViewLayer innerLayer in this.layers) {
				this.Children.Add(innerLayer.VisualElement);
			}
		}

		/// <summary>
		/// Returns a layer in the stack with specific key.
		/// </summary>
		/// <returns>
		/// The <see cref="ITextViewLayer"/> instance in the stack with the specified key; otherwise, <see langword="null"/>.
		/// </returns>
		public ITextViewLayer FindLayerByKey(string key) {
			foreach (ITextViewLayer layer in this.layers) {
				if (layer.Key == key) {
					return layer;
				}
			}
			return null;
		}
	}
}
