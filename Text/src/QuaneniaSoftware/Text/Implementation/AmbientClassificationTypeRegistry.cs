namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// Holds the registry shared by every language of an application.
	/// </summary>
	public static class AmbientClassificationTypeRegistry {

		private static IClassificationTypeRegistry instance = new ClassificationTypeRegistry();

		/// <summary>Gets or sets the shared registry.</summary>
		public static IClassificationTypeRegistry Instance {
			get { return instance; }
			set { instance = value ?? new ClassificationTypeRegistry(); }
		}
	}
}
