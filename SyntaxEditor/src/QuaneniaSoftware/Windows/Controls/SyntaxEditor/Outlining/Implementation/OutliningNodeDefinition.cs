using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation {

	/// <summary>
	/// What a kind of outlining node looks like and allows.
	/// </summary>
	public class OutliningNodeDefinition : IOutliningNodeDefinition {

		private string key;

		/// <summary>Initializes a collapsible definition with a key.</summary>
		public OutliningNodeDefinition(string key) {
			if (key == null)
				throw new ArgumentNullException("key");
			this.key = key;
			this.IsCollapsible = true;
		}

		/// <summary>Gets or sets the content shown in place of a collapsed node; <see langword="null"/> shows "...".</summary>
		public object DefaultCollapsedContent { get; set; }

		/// <summary>Gets or sets whether nodes can be collapsed.</summary>
		public bool IsCollapsible { get; set; }

		/// <summary>Gets or sets whether nodes start collapsed.</summary>
		public bool IsDefaultCollapsed { get; set; }

		/// <summary>Gets or sets whether nodes hold implementation, which collapse to definitions collapses.</summary>
		public bool IsImplementation { get; set; }

		public string Key {
			get { return key; }
		}
	}
}
