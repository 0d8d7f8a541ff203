/*
 * Queues parse requests and runs them one at a time on a single background thread, which the first
 * QueueRequest starts. QueueRequest and the worker share the queue under one lock. Callers add an
 * item and wake the worker. The worker waits while the queue is empty, takes the oldest item, then
 * parses and calls back outside the lock.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace QuaneniaSoftware.Text.Parsing.Implementation {

	/// <summary>
	/// An <see cref="IParseRequestDispatcher"/> that runs requests one at a time on a background thread.
	/// </summary>
	public class ThreadedParseRequestDispatcher : IParseRequestDispatcher {

		private class QueuedRequest {
			public IParseRequest Request;
			public Action<IParseRequest, IParseData> Callback;
		}

		private readonly object sync = new object();
		private LinkedList<QueuedRequest> queue = new LinkedList<QueuedRequest>();
		private Thread worker;

		/// <summary>Initializes a dispatcher; its thread starts with the first request.</summary>
		public ThreadedParseRequestDispatcher() {}

		public void QueueRequest(IParseRequest request, Action<IParseRequest, IParseData> callback) {
			if (request == null)
				throw new ArgumentNullException("request");
			if (request.Parser == null)
				throw new ArgumentException("The request has no parser.", "request");
			lock (sync) {
				LinkedListNode<QueuedRequest> node = queue.First;
				while (node != null) {
					LinkedListNode<QueuedRequest> next = node.Next;
					// A new request replaces every waiting request with the same key, and two null
					// keys count as equal. A request the worker has already taken is not affected.
					if (node.Value.Request.ParseKey == request.ParseKey)
						queue.Remove(node);
					node = next;
				}
				queue.AddLast(new QueuedRequest { Request = request, Callback = callback });
				if (worker == null) {
					worker = new Thread(this.Run);
					worker.IsBackground = true;
					worker.Name = "Parse request dispatcher";
					worker.Start();
				}
				Monitor.PulseAll(sync);
			}
		}

		private void Run() {
			while (true) {
				QueuedRequest item;
				lock (sync) {
					while (queue.Count == 0)
						Monitor.Wait(sync);
					item = queue.First.Value;
					queue.RemoveFirst();
				}
				IParseData data = null;
				// A parse that throws still reaches the callback, with null data. The callback
				// runs on the worker thread.
				try {
					data = item.Request.Parser.Parse(item.Request);
				}
				catch (Exception) {
					// A failed parse gives no data
				}
				if (item.Callback != null)
					item.Callback(item.Request, data);
			}
		}
	}
}
