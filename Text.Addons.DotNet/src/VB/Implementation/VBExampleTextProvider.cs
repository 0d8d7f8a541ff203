using QuaneniaSoftware.Text.Languages.VB.Resources;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {

	/// <summary>Represents an object that can provide example text.</summary>
	public class VBExampleTextProvider : IExampleTextProvider {
		
		/// <summary>Gets the example text.</summary>
		/// <value>The example text.</value>
		public string ExampleText {
			get { return AddOnSR.VBExampleText; }
		}

	}
}
