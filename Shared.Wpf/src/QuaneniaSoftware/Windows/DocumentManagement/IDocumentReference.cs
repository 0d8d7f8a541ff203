using System;

namespace QuaneniaSoftware.Windows.DocumentManagement {

	/// <summary>
	/// Provides the members of a reference to a document, such as an entry of a recent-documents list.
	/// </summary>
	public interface IDocumentReference {

		/// <summary>
		/// Gets the location of the document.
		/// </summary>
		/// <value>The <see cref="Uri"/> of the document.</value>
		Uri Location { get; }

	}

}
