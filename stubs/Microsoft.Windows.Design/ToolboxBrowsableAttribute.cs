// Stand-in for the Visual Studio/Blend designer extensibility library (Microsoft.Windows.Design), which no
// package serves: only the members this solution calls, done plainly.

namespace Microsoft.Windows.Design {
	using System;

	/// <summary>
	/// Tells the designer whether a type is shown in its toolbox.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ToolboxBrowsableAttribute : Attribute {

		/// <summary>
		/// Initializes a new instance of the <see cref="ToolboxBrowsableAttribute"/> class.
		/// </summary>
		/// <param name="browsable">Whether the type is shown in the toolbox.</param>
		public ToolboxBrowsableAttribute(bool browsable) {
			this.Browsable = browsable;
		}

		/// <summary>
		/// Gets whether the type is shown in the toolbox.
		/// </summary>
		public bool Browsable { get; private set; }

	}

}
