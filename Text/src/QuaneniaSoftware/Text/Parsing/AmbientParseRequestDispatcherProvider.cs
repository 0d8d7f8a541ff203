namespace QuaneniaSoftware.Text.Parsing {

	/// <summary>
	/// Holds the parse request dispatcher shared by an application; <see langword="null"/> means parses run on the caller's thread.
	/// </summary>
	public static class AmbientParseRequestDispatcherProvider {

		private static IParseRequestDispatcher dispatcher;

		/// <summary>Gets or sets the shared dispatcher.</summary>
		public static IParseRequestDispatcher Dispatcher {
			get { return dispatcher; }
			set { dispatcher = value; }
		}
	}
}
