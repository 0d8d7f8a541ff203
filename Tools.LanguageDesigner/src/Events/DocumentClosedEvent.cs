namespace QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.Events {
	using Microsoft.Practices.Composite.Presentation.Events;
	using QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.ViewModels;

	/// <summary>
	/// Published when windows close in the dock site; the payload is the dock site's view model.
	/// </summary>
	public class DocumentClosedEvent : CompositePresentationEvent<DockSiteViewModel> {
	}
}
