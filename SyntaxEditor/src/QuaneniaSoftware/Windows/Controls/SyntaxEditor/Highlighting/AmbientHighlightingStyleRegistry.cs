/*
 * Maps classification types to highlighting styles, and one shared instance serves editors that
 * are given no registry. The indexer reads and writes the map and raises Changed after every
 * write.
 */
using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting {

	/// <summary>
	/// The highlighting style registry editors use when they are given none.
	/// </summary>
	public class AmbientHighlightingStyleRegistry : IHighlightingStyleRegistry {

		private static readonly AmbientHighlightingStyleRegistry instance = new AmbientHighlightingStyleRegistry();
		/// <summary>
		/// Entries are keyed by the type's Key string, compared ordinally, so two type objects with
		/// the same key share one entry. Each entry also holds the type that was set last, so
		/// ClassificationTypes can return it.
		/// </summary>
		private Dictionary<string, KeyValuePair<IClassificationType, IHighlightingStyle>> styles = new Dictionary<string, KeyValuePair<IClassificationType, IHighlightingStyle>>(StringComparer.Ordinal);

		/// <summary>Initializes an empty registry.</summary>
		public AmbientHighlightingStyleRegistry() {}

		/// <summary>Gets the shared registry.</summary>
		public static AmbientHighlightingStyleRegistry Instance {
			get { return instance; }
		}

		public IHighlightingStyle this[IClassificationType classificationType] {
			get {
				// A null type reads as no style, while the setter throws for a null type.
				if (classificationType == null)
					return null;
				KeyValuePair<IClassificationType, IHighlightingStyle> pair;
				return styles.TryGetValue(classificationType.Key, out pair) ? pair.Value : null;
			}
			set {
				if (classificationType == null)
					throw new ArgumentNullException("classificationType");
				// Assigning null removes the entry. Changed is still raised below even when
				// nothing was registered for that key.
				if (value == null)
					styles.Remove(classificationType.Key);
				else
					styles[classificationType.Key] = new KeyValuePair<IClassificationType, IHighlightingStyle>(classificationType, value);
				// The handler is copied to a local so an unsubscription between the null check and
				// the call cannot cause a null call.
				EventHandler handler = this.Changed;
				if (handler != null)
					handler(this, EventArgs.Empty);
			}
		}

		public IEnumerable<IClassificationType> ClassificationTypes {
			get {
				// This yields the stored types in dictionary order, one for each registered key.
				foreach (KeyValuePair<IClassificationType, IHighlightingStyle> pair in styles.Values)
					yield return pair.Key;
			}
		}

		public event EventHandler Changed;
	}
}
