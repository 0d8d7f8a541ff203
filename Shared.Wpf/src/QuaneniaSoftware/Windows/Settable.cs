namespace QuaneniaSoftware.Windows {

	/// <summary>
	/// Wraps a value so that a stored <c>null</c> value can be told apart from no value at all.
	/// </summary>
	/// <typeparam name="T">The type of the value.</typeparam>
	public sealed class Settable<T> {

		private T value;

		/// <summary>
		/// Initializes a new instance of the <see cref="Settable{T}"/> class.
		/// </summary>
		/// <param name="value">The value.</param>
		public Settable(T value) {
			this.value = value;
		}

		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <value>The value.</value>
		public T Value {
			get { return value; }
		}

	}

}
