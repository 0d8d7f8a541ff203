// Stand-in for the maker's docking control (QuaneniaSoftware.Windows.Controls.Docking), which is not in the first
// commit: only the members this solution calls, done plainly with standard WPF controls.

namespace QuaneniaSoftware.Windows.Controls.Docking {
	using System;
	using System.Windows;

	/// <summary>
	/// A docking window docked on a side of its dock site, or auto-hidden there behind a button.
	/// </summary>
	public class ToolWindow : DockingWindow {

		/// <summary>Identifies the <see cref="CanAutoHide"/> dependency property.</summary>
		public static readonly DependencyProperty CanAutoHideProperty = DependencyProperty.Register("CanAutoHide", typeof(bool?), typeof(ToolWindow), new FrameworkPropertyMetadata(null));

		/// <summary>Identifies the <see cref="CanBecomeDocument"/> dependency property.</summary>
		public static readonly DependencyProperty CanBecomeDocumentProperty = DependencyProperty.Register("CanBecomeDocument", typeof(bool?), typeof(ToolWindow), new FrameworkPropertyMetadata(null));

		/// <summary>Gets or sets whether the window can auto-hide; <c>null</c> means it can.</summary>
		public bool? CanAutoHide {
			get { return (bool?)this.GetValue(CanAutoHideProperty); }
			set { this.SetValue(CanAutoHideProperty, value); }
		}

		/// <summary>Gets whether the window can auto-hide, once the default is applied.</summary>
		public bool CanAutoHideResolved {
			get { return this.CanAutoHide ?? true; }
		}

		/// <summary>Gets or sets whether the window can become a document.</summary>
		public bool? CanBecomeDocument {
			get { return (bool?)this.GetValue(CanBecomeDocumentProperty); }
			set { this.SetValue(CanBecomeDocumentProperty, value); }
		}

		/// <summary>Gets the side the window was last docked or auto-hidden on.</summary>
		internal System.Windows.Controls.Dock? LastSide { get; set; }

		/// <summary>Opens the window docked where it was last, or on the right.</summary>
		public override void Open() {
			this.Dock();
		}

		/// <summary>Docks the window where it was last, or on the right.</summary>
		public void Dock() {
			this.GetDockSiteOrThrow().DockToolWindow(this, this.LastSide ?? System.Windows.Controls.Dock.Right);
		}

		/// <summary>Docks the window in the tab group of <paramref name="target"/>, or on the side of the dock site that <paramref name="direction"/> names.</summary>
		public void Dock(ToolWindow target, Direction direction) {
			if (target == null) throw new ArgumentNullException("target");
			DockSite dockSite = this.GetDockSiteOrThrow();
			switch (direction) {
				case Direction.Content:
					dockSite.DockToolWindowWith(this, target);
					break;
				case Direction.Left:
					dockSite.DockToolWindow(this, System.Windows.Controls.Dock.Left);
					break;
				case Direction.Top:
					dockSite.DockToolWindow(this, System.Windows.Controls.Dock.Top);
					break;
				case Direction.Right:
					dockSite.DockToolWindow(this, System.Windows.Controls.Dock.Right);
					break;
				default:
					dockSite.DockToolWindow(this, System.Windows.Controls.Dock.Bottom);
					break;
			}
		}

		/// <summary>Docks the window on the side <paramref name="side"/> next to <paramref name="target"/>; the stand-in keeps one tab group per side, so this is that side's group.</summary>
		public void Dock(ToolWindow target, System.Windows.Controls.Dock side) {
			if (target == null) throw new ArgumentNullException("target");
			this.GetDockSiteOrThrow().DockToolWindow(this, side);
		}

		/// <summary>Docks the window on a side of the dock site.</summary>
		public void Dock(DockSite dockSite, System.Windows.Controls.Dock side) {
			if ((dockSite == null) || (dockSite != this.DockSite)) throw new ArgumentException("The tool window can only dock in the dock site it is registered with.", "dockSite");
			dockSite.DockToolWindow(this, side);
		}

		/// <summary>Auto-hides the window where it was last, or on the right.</summary>
		public void AutoHide() {
			this.AutoHide(this.LastSide ?? System.Windows.Controls.Dock.Right);
		}

		/// <summary>Auto-hides the window on a side of its dock site.</summary>
		public void AutoHide(System.Windows.Controls.Dock side) {
			if (!this.CanAutoHideResolved) throw new InvalidOperationException("The tool window cannot auto-hide.");
			this.GetDockSiteOrThrow().AutoHideToolWindow(this, side);
		}
	}
}
