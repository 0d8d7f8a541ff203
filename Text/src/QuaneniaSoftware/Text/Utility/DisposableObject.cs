using System;

namespace QuaneniaSoftware.Text.Utility {

	/// <summary>
	/// A base class that implements the dispose pattern.
	/// </summary>
	public abstract class DisposableObject : IDisposable {

		private bool isDisposed;

		/// <summary>Initializes a new instance of the <see cref="DisposableObject"/> class.</summary>
		protected DisposableObject() {}

		/// <summary>Finalizes the object.</summary>
		~DisposableObject() {
			this.Dispose(false);
		}

		/// <summary>Gets whether the object has been disposed.</summary>
		public bool IsDisposed {
			get { return isDisposed; }
		}

		/// <summary>Releases the object's resources.</summary>
		public void Dispose() {
			if (!isDisposed) {
				this.Dispose(true);
				isDisposed = true;
			}
			GC.SuppressFinalize(this);
		}

		/// <summary>Releases resources; <paramref name="disposing"/> is false when called from the finalizer.</summary>
		protected virtual void Dispose(bool disposing) {}
	}
}
