using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Products.BarCode
{
	/// <summary>
	/// Represents the <see cref="Products.BarCode"/> logo.
	/// </summary>
	[DesignTimeVisible(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public partial class BarCodeLogo : Canvas
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BarCodeLogo"/> class.
		/// </summary>
		public BarCodeLogo()
		{
			this.InitializeComponent();
		}
	}
}
