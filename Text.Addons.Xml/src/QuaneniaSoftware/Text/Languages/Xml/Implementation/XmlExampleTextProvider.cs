namespace QuaneniaSoftware.Text.Languages.Xml.Implementation
{
	/// <summary>
	/// An XML language highlighting example text provider.
	/// </summary>
	public class XmlExampleTextProvider : IExampleTextProvider
	{
		/// <summary>
		/// Gets the the example text for the syntax language.
		/// </summary>
		public string ExampleText
		{
			get
			{
				return @"";
			}
		}
	}
}
