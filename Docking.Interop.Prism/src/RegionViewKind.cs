/// <summary>
/// Defines how an item added to the <see cref="Microsoft.Practices.Composite.Regions.IRegion.Views"/> collection should be marshaled into a
/// <see cref="QuaneniaSoftware.Windows.Controls.Docking.DockingWindowCollection"/> to create a <see cref="QuaneniaSoftware.Windows.Controls.Docking.DockingWindow"/>
/// for it.
/// </summary>
/// <remarks>Specifies a value from 0 to 2, inclusively.</remarks>
internal enum RegionViewKind
{
	Document,
	Tool,
	Mixed,
}
