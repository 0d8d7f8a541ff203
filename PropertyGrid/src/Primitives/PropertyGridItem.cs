using System.ComponentModel;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{
	/// <summary>Represents a <see cref="PropertyGrid.PropertyGridItem"/>.</summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public abstract class PropertyGridItem : FrameworkElement, IDataAccessor, ILogicalParent, INotifyPropertyChanged
	{

		/// <summary>Identifies the <see cref="Description"/> dependency property.</summary>
		/// <value>The identifier for the <see cref="Description"/> dependency property.</value>
		public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(PropertyGridItem), new FrameworkPropertyMetadata(default(PropertyChangedCallback)));
		/// <summary>Identifies the <see cref="DisplayName"/> dependency property.</summary>
		/// <value>The identifier for the <see cref="DisplayName"/> dependency property.</value>
		public static readonly DependencyProperty DisplayNameProperty = DependencyProperty.Register(nameof(DisplayName), typeof(string), typeof(PropertyGridItem), new FrameworkPropertyMetadata(default(PropertyChangedCallback)));
		/// <summary>Identifies the <see cref="SortImportance"/> dependency property.</summary>
		/// <value>The identifier for the <see cref="SortImportance"/> dependency property.</value>
		public static readonly DependencyProperty SortImportanceProperty = DependencyProperty.Register("SortImportance", typeof(PropertyGridSortImportance), typeof(PropertyGridItem), new FrameworkPropertyMetadata(PropertyGridSortImportance.Properties));

		/// <summary>Occurs when a property value changes.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>Gets or sets the descriptive text for the element.</summary>
		/// <value>The descriptive text for the element.</value>
		public string Description {
			get {
				return (string)this.GetValue(DescriptionProperty); 
			} set { 
				this.SetValue(DescriptionProperty, value); 
			} 
		}

		/// <summary>
		/// Gets or sets the display name.
		/// </summary>
		/// <value>
		/// The display name.
		/// </value>
		public string DisplayName {
			get {
				return (string)this.GetValue(DisplayNameProperty); 
			} set { 
				this.SetValue(DisplayNameProperty, value); 
			} 
		}

		/// <summary>Called when a dependency property changes value.</summary>
		/// <param name="propertyName">The name of the changed property.</param>
		protected void OnPropertyChanged(string propertyName) {
			this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>Notifies listeners that a dependency property has changed value.</summary>
		/// <param name="e">Identifies the changed property.</param>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) {
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Gets or sets the sort hint.
		/// </summary>
		/// <value>The sort hint.</value>
		public PropertyGridSortImportance SortImportance {
			get {
				return (PropertyGridSortImportance)this.GetValue(SortImportanceProperty); 
			} set { 
				this.SetValue(SortImportanceProperty, value); 
			} 
		}

		void ILogicalParent.AddLogicalChild(object child)
		{
			this.AddLogicalChild(child);
		}

		void ILogicalParent.RemoveLogicalChild(object child)
		{
			this.RemoveLogicalChild(child);
		}
	}
}
