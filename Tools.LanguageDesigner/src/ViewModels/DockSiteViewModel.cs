namespace QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.ViewModels {
	using System;
	using Microsoft.Practices.Composite.Events;
	using QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.Events;

	/// <summary>
	/// The view model of the dock site: it publishes the opening and closing of its windows.
	/// </summary>
	public class DockSiteViewModel {

		private readonly IEventAggregator eventAggregator;

		/// <summary>
		/// Initializes a new instance of the <see cref="DockSiteViewModel"/> class.
		/// </summary>
		/// <param name="eventAggregator">The event aggregator.</param>
		public DockSiteViewModel(IEventAggregator eventAggregator) {
			if (eventAggregator == null) throw new ArgumentNullException("eventAggregator");
			this.eventAggregator = eventAggregator;
		}

		/// <summary>
		/// Publishes the <see cref="DocumentClosedEvent"/>.
		/// </summary>
		public void PublishDocumentClosedEvent() {
			this.eventAggregator.GetEvent<DocumentClosedEvent>().Publish(this);
		}

		/// <summary>
		/// Publishes the <see cref="DocumentOpenedEvent"/>.
		/// </summary>
		public void PublishDocumentOpenedEvent() {
			this.eventAggregator.GetEvent<DocumentOpenedEvent>().Publish(this);
		}
	}
}
