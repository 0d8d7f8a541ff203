using System;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.Docking;

namespace QuaneniaSoftware.Windows.Prism.Regions
{
	/// <summary>
	/// Provides an implementation of <see cref="IDockingWindowItemTypeProvider"/> that is DependencyObject-friendly.
	/// </summary>
	public class DockingWindowItemTypeProvider : Freezable, IDockingWindowItemTypeProvider
	{
		/// <summary>
		/// Identifies the ItemType dependency property.
		/// </summary>
		public static readonly DependencyProperty ItemTypeProperty = 
			DependencyProperty.RegisterAttached("ItemType", 
				typeof(DockingWindowItemType),
				typeof(DockingWindowItemTypeProvider),
				new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Identifies the Provider dependency property.
		/// </summary>
		public static readonly DependencyProperty ProviderProperty = 
			DependencyProperty.RegisterAttached("Provider", 
				typeof(IDockingWindowItemTypeProvider),
				typeof(DockingWindowItemTypeProvider),
				new FrameworkPropertyMetadata(null));

		#region IDockingWindowItemTypeProvider Members
		
		/// <summary>
		/// Returns the <see cref="DockingWindowItemType"/> for the specified item.
		/// </summary>
		/// <param name="item">The item to retrieve the <see cref="DockingWindowItemType"/> of.</param>
		/// <returns>The <see cref="DockingWindowItemType"/> of the item.</returns>
		DockingWindowItemType IDockingWindowItemTypeProvider.GetDockingWindowItemType(object item) {
			return this.ItemType;
		}
		
		#endregion

		/// <summary>
		/// Creates a new instance of the <see cref="DockingWindowItemTypeProvider"/> class.
		/// </summary>
		/// <returns>The new object that is created.</returns>
		protected override Freezable CreateInstanceCore() {
			return new DockingWindowItemTypeProvider();
		}
		
		/// <summary>
		/// Gets or sets if the item is a document or tool.
		/// </summary>
		/// <value>The <see cref="DockingWindowItemType"/>.</value>
		public DockingWindowItemType ItemType {
			get {
				return (DockingWindowItemType)this.GetValue(ItemTypeProperty);
			}
			set {
				this.SetValue(ItemTypeProperty, value);
			}
		}
		
		/// <summary>
		/// Returns the <see cref="DockingWindowItemType"/> for the specified <see cref="DependencyObject"/>.
		/// </summary>
		/// <param name="obj">The DependencyObject to retrieve the <see cref="DockingWindowItemType"/> for.</param>
		/// <returns>The <see cref="DockingWindowItemType"/>.</returns>
		public static DockingWindowItemType GetItemType(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException(nameof(obj));
			return (DockingWindowItemType)obj.GetValue(ItemTypeProperty);
		}
		
		/// <summary>
		/// Sets the <see cref="DockingWindowItemType"/> on the specified <see cref="DependencyObject"/>.
		/// </summary>
		/// <param name="obj">The DependencyObject to set the <see cref="DockingWindowItemType"/> on.</param>
		/// <param name="value">The new <see cref="DockingWindowItemType"/> value.</param>
		public static void SetItemType(DependencyObject obj, DockingWindowItemType value) {
			if (obj == null) throw new ArgumentNullException(nameof(obj));
			obj.SetValue(ItemTypeProperty, value);
		}
		
		/// <summary>
		/// Returns the <see cref="IDockingWindowItemTypeProvider"/> for the specified <see cref="DependencyObject"/>.
		/// </summary>
		/// <param name="obj">The DependencyObject to retrieve the <see cref="IDockingWindowItemTypeProvider"/> for.</param>
		/// <returns>The <see cref="IDockingWindowItemTypeProvider"/>.</returns>
		public static IDockingWindowItemTypeProvider GetProvider(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException(nameof(obj));
			return (IDockingWindowItemTypeProvider)obj.GetValue(ProviderProperty);
		}
		
		/// <summary>
		/// Sets the <see cref="IDockingWindowItemTypeProvider"/> on the specified <see cref="DependencyObject"/>.
		/// </summary>
		/// <param name="obj">The DependencyObject to set the <see cref="IDockingWindowItemTypeProvider"/> on.</param>
		/// <param name="value">The new <see cref="IDockingWindowItemTypeProvider"/> value.</param>
		public static void SetProvider(DependencyObject obj, IDockingWindowItemTypeProvider value)
		{
			if (obj == null) throw new ArgumentNullException(nameof(obj));
			obj.SetValue(ProviderProperty, value);
		}
	}
}
