namespace QuaneniaSoftware.Products.Docking.Interop.Prism
{
	// SRName

	/// <summary>
	/// Name associated with resource strings.
	/// </summary>
	public enum SRName
	{
		ExDockSiteHasDocumentItemsSource,
		ExDockSiteHasToolItemsSource,
		ExRegionNameCannotBeChanged,
		ExRegionViewAlreadyExists,
		ExRegionViewNameAlreadyExists,
		ExRegionViewNotFound,
		ExStringCannotBeNullOrEmpty,
	}
}
