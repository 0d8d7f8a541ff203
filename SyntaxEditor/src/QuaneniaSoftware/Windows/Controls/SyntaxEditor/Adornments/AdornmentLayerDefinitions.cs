/*
 * Defines the four built-in adornment layers as shared static definitions. Each layer after the
 * first has an Ordering that names the layer before it by key with OrderPlacement.After, which
 * chains them as Highlight, Selection, Text, Caret.
 */
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments {

	/// <summary>
	/// The built-in adornment layers, from back to front.
	/// </summary>
	public static class AdornmentLayerDefinitions {
		public static readonly AdornmentLayerDefinition Highlight = new AdornmentLayerDefinition("Highlight");
		/// <summary>
		/// The ordering names its neighbour by key string, so changing a layer's key also means
		/// changing every ordering that names it.
		/// </summary>
		public static readonly AdornmentLayerDefinition Selection = new AdornmentLayerDefinition("Selection", new Ordering("Highlight", OrderPlacement.After));
		public static readonly AdornmentLayerDefinition Text = new AdornmentLayerDefinition("Text", new Ordering("Selection", OrderPlacement.After));
		public static readonly AdornmentLayerDefinition Caret = new AdornmentLayerDefinition("Caret", new Ordering("Text", OrderPlacement.After));
	}
}
