using System.Windows;
using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;

#if !(SILVERLIGHT || WINDOWS_PHONE || NETFX_CORE)
using System.Windows.Automation.Peers;
using System.Windows.Markup;

#endif
#if WINDOWS_PHONE
using System.Windows.Controls.Phone;
#endif
#if SILVERLIGHT || WINDOWS_PHONE
using System.Windows.Controls;
#endif
#if NETFX_CORE
using Windows.UI.Xaml.Automation.Peers;
using Windows.UI.Xaml.Markup;
using Windows.UI.Xaml.Media;
using QuaneniaSoftware.WinUI;

#endif

namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Represents a collection of <see cref="LinearPointerBase"/> instances.
	/// </summary>
	public class LinearPointerCollection : LogicalChildrenCollection<LinearPointerBase> {

		/// <summary>
		/// Initializes a new instance of the <see cref="LinearPointerCollection"/> class.
		/// </summary>
		/// <param name="parent">The <see cref="ILogicalParent"/> that is the parent of this collection.</param>
		public LinearPointerCollection(ILogicalParent parent) : base(parent, true) { }

	}

}
