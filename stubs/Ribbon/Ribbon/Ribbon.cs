// Stand-in for the maker's ribbon control (QuaneniaSoftware.Windows.Controls.Ribbon), which is not in the first
// commit: only the members this solution calls, done plainly with standard WPF controls.

namespace QuaneniaSoftware.Windows.Controls.Ribbon {
	using System.Collections.ObjectModel;
	using System.Collections.Specialized;
	using System.Windows;
	using System.Windows.Controls;
	using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;

	/// <summary>
	/// A ribbon shown as a tab strip: its own tabs first, then the tabs of its contextual tab groups.
	/// </summary>
	public class Ribbon : TabControl {

		private readonly ObservableCollection<ContextualTabGroup> contextualTabGroups = new ObservableCollection<ContextualTabGroup>();

		/// <summary>
		/// Initializes a new instance of the <see cref="Ribbon"/> class.
		/// </summary>
		public Ribbon() {
			this.contextualTabGroups.CollectionChanged += this.OnContextualTabGroupsChanged;
		}

		/// <summary>Gets the contextual tab groups; their tabs are added to the ribbon's tabs.</summary>
		public ObservableCollection<ContextualTabGroup> ContextualTabGroups {
			get { return this.contextualTabGroups; }
		}

		/// <summary>Gets or sets the selected tab.</summary>
		public Tab SelectedTab {
			get { return this.SelectedItem as Tab; }
			set { this.SelectedItem = value; }
		}

		private void OnContextualTabGroupsChanged(object sender, NotifyCollectionChangedEventArgs e) {
			if (e.OldItems != null) {
				foreach (ContextualTabGroup group in e.OldItems) {
					group.Items.CollectionChanged -= this.OnContextualTabsChanged;
					foreach (Tab tab in group.Items)
						this.Items.Remove(tab);
				}
			}
			if (e.NewItems != null) {
				foreach (ContextualTabGroup group in e.NewItems) {
					group.Items.CollectionChanged += this.OnContextualTabsChanged;
					foreach (Tab tab in group.Items)
						this.Items.Add(tab);
				}
			}
		}

		private void OnContextualTabsChanged(object sender, NotifyCollectionChangedEventArgs e) {
			if (e.OldItems != null) {
				foreach (Tab tab in e.OldItems)
					this.Items.Remove(tab);
			}
			if (e.NewItems != null) {
				foreach (Tab tab in e.NewItems)
					this.Items.Add(tab);
			}
		}
	}
}
