using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting {

	/// <summary>
	/// Maps classification types to highlighting styles.
	/// </summary>
	public interface IHighlightingStyleRegistry {

		/// <summary>Gets or sets the style of a classification type; <see langword="null"/> when none is registered.</summary>
		IHighlightingStyle this[IClassificationType classificationType] { get; set; }

		/// <summary>Gets the classification types that have a style.</summary>
		IEnumerable<IClassificationType> ClassificationTypes { get; }

		/// <summary>Occurs after a style is registered or removed.</summary>
		event EventHandler Changed;
	}
}
