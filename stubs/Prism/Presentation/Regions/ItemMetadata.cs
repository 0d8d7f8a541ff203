// Stand-in for Prism 2 (Microsoft.Practices.Composite), which no package registry serves:
// only the members this solution calls, doing their work plainly.

namespace Microsoft.Practices.Composite.Presentation.Regions {
	using System;
	using System.Windows;

	/// <summary>
	/// A view held by a region, with its name and whether it is active.
	/// </summary>
	public class ItemMetadata : DependencyObject {

		/// <summary>Identifies the <see cref="Name"/> dependency property.</summary>
		public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(string), typeof(ItemMetadata), new PropertyMetadata(null, OnMetadataPropertyChanged));

		/// <summary>Identifies the <see cref="IsActive"/> dependency property.</summary>
		public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register("IsActive", typeof(bool), typeof(ItemMetadata), new PropertyMetadata(false, OnMetadataPropertyChanged));

		/// <summary>
		/// Initializes a new instance of the <see cref="ItemMetadata"/> class.
		/// </summary>
		/// <param name="item">The view.</param>
		public ItemMetadata(object item) {
			this.Item = item;
		}

		/// <summary>Occurs when <see cref="Name"/> or <see cref="IsActive"/> changes.</summary>
		public event EventHandler MetadataChanged;

		/// <summary>Gets the view.</summary>
		public object Item { get; private set; }

		/// <summary>Gets or sets the name of the view.</summary>
		public string Name {
			get { return (string)this.GetValue(NameProperty); }
			set { this.SetValue(NameProperty, value); }
		}

		/// <summary>Gets or sets whether the view is active.</summary>
		public bool IsActive {
			get { return (bool)this.GetValue(IsActiveProperty); }
			set { this.SetValue(IsActiveProperty, value); }
		}

		private static void OnMetadataPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			ItemMetadata itemMetadata = (ItemMetadata)d;
			EventHandler handler = itemMetadata.MetadataChanged;
			if (handler != null)
				handler(itemMetadata, EventArgs.Empty);
		}
	}
}
