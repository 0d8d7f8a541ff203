using System;

namespace QuaneniaSoftware.Text.Parsing {

	/// <summary>
	/// Runs parse requests, usually away from the caller's thread, and hands each result to a callback.
	/// </summary>
	public interface IParseRequestDispatcher {

		/// <summary>Queues a request; a queued request with the same parse key is replaced.</summary>
		void QueueRequest(IParseRequest request, Action<IParseRequest, IParseData> callback);
	}
}
