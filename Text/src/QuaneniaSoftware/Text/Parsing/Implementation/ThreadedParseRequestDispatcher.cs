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
		private QueuedRequest running;
		private Thread worker;
		private bool isDisposed;

		/// <summary>Initializes a dispatcher; its thread starts with the first request.</summary>
		public ThreadedParseRequestDispatcher() {}

		/// <summary>Gets the exception the last failed parse threw, or <see langword="null"/>.</summary>
		public Exception LastError { get; private set; }

		public bool IsBusy {
			get {
				lock (sync)
					return queue.Count > 0 || running != null;
			}
		}

		public void QueueRequest(IParseRequest request, Action<IParseRequest, IParseData> callback) {
			if (request == null)
				throw new ArgumentNullException("request");
			if (request.Parser == null)
				throw new ArgumentException("The request has no parser.", "request");
			lock (sync) {
				if (isDisposed)
					throw new ObjectDisposedException(this.GetType().Name);
				this.RemoveQueued(request.ParseKey);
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

		public int RemovePendingRequests(string parseKey) {
			lock (sync) {
				int removed = this.RemoveQueued(parseKey);
				Monitor.PulseAll(sync);
				return removed;
			}
		}

		private int RemoveQueued(string parseKey) {
			int removed = 0;
			LinkedListNode<QueuedRequest> node = queue.First;
			while (node != null) {
				LinkedListNode<QueuedRequest> next = node.Next;
				if (node.Value.Request.ParseKey == parseKey) {
					queue.Remove(node);
					removed++;
				}
				node = next;
			}
			return removed;
		}

		private bool IsPending(string parseKey) {
			if (running != null && running.Request.ParseKey == parseKey)
				return true;
			foreach (QueuedRequest item in queue) {
				if (item.Request.ParseKey == parseKey)
					return true;
			}
			return false;
		}

		public bool WaitForParse(string parseKey, int millisecondsTimeout) {
			DateTime deadline = (millisecondsTimeout < 0 ? DateTime.MaxValue : DateTime.UtcNow.AddMilliseconds(millisecondsTimeout));
			lock (sync) {
				while (this.IsPending(parseKey)) {
					TimeSpan remaining = deadline - DateTime.UtcNow;
					if (remaining <= TimeSpan.Zero)
						return false;
					Monitor.Wait(sync, (millisecondsTimeout < 0 ? Timeout.InfiniteTimeSpan : remaining));
				}
			}
			return true;
		}

		private void Run() {
			while (true) {
				QueuedRequest item;
				lock (sync) {
					while (queue.Count == 0 && !isDisposed)
						Monitor.Wait(sync);
					if (isDisposed)
						return;
					item = queue.First.Value;
					queue.RemoveFirst();
					running = item;
				}
				IParseData data = null;
				try {
					data = item.Request.Parser.Parse(item.Request);
				}
				catch (Exception ex) {
					// A failed parse gives no data; the error is kept for the caller
					this.LastError = ex;
				}
				try {
					if (item.Callback != null)
						item.Callback(item.Request, data);
				}
				finally {
					lock (sync) {
						running = null;
						Monitor.PulseAll(sync);
					}
				}
			}
		}

		/// <summary>Drops queued requests and stops the thread after the running request.</summary>
		public void Dispose() {
			lock (sync) {
				isDisposed = true;
				queue.Clear();
				Monitor.PulseAll(sync);
			}
		}
	}
}
