namespace QuaneniaSoftware.Windows {

	/// <summary>
	/// Provides the members of an element that can take logical children.
	/// </summary>
	public interface ILogicalParent {

		/// <summary>
		/// Adds the specified object as a logical child of this element.
		/// </summary>
		/// <param name="child">The child to add.</param>
		void AddLogicalChild(object child);

		/// <summary>
		/// Removes the specified object from the logical children of this element.
		/// </summary>
		/// <param name="child">The child to remove.</param>
		void RemoveLogicalChild(object child);

	}

}
