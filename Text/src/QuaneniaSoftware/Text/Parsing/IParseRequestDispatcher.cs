using System;

namespace QuaneniaSoftware.Text.Parsing {

	/// <summary>
	/// Runs parse requests, usually away from the caller's thread, and hands each result to a callback.
	/// </summary>
	public interface IParseRequestDispatcher : IDisposable {

		/// <summary>Gets whether requests are waiting or running.</summary>
		bool IsBusy { get; }

		/// <summary>Queues a request; a queued request with the same parse key is replaced.</summary>
		void QueueRequest(IParseRequest request, Action<IParseRequest, IParseData> callback);

		/// <summary>Removes the queued requests with a parse key; returns how many were removed.</summary>
		int RemovePendingRequests(string parseKey);

		/// <summary>Waits until no request with the parse key is queued or running; returns false on timeout.</summary>
		bool WaitForParse(string parseKey, int millisecondsTimeout);
	}
}
