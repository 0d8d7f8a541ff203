// Stand-in for the Visual Studio/Blend designer extensibility library (Microsoft.Windows.Design), which no
// package serves: only the members this solution calls, done plainly.

namespace Microsoft.Windows.Design.Metadata {

	/// <summary>
	/// Implemented by a design assembly's metadata store: the designer host reads its attribute table.
	/// </summary>
	public interface IProvideAttributeTable {

		/// <summary>
		/// Gets the table of attributes that the designer adds to the runtime types.
		/// </summary>
		AttributeTable AttributeTable { get; }

	}

}
