using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Small WPF helpers of the editor: frozen brushes, dispatcher calls, focus, transforms and bindings.
	/// </summary>
	internal static class BrushFactory {

		/// <summary>Returns a frozen solid brush.</summary>
		public static SolidColorBrush CreateSolidColorBrush(Color color) {
			SolidColorBrush brush = new SolidColorBrush(color);
			brush.Freeze();
			return brush;
		}

		/// <summary>Returns the system double-click time, in milliseconds.</summary>
		public static int GetDoubleClickTime() {
			try {
				return (int)NativeMethods.GetDoubleClickTime();
			}
			catch (DllNotFoundException) {
				return 500;
			}
			catch (EntryPointNotFoundException) {
				return 500;
			}
		}

		/// <summary>Returns the element that has the keyboard focus.</summary>
		public static IInputElement GetFocusedElement() {
			return Keyboard.FocusedElement;
		}

		/// <summary>Returns the transform from one element's coordinates to a visual's.</summary>
		public static GeneralTransform GetTransform(FrameworkElement element, Visual visual) {
			if ((element == null) || (visual == null))
				return Transform.Identity;
			try {
				return element.TransformToVisual(visual);
			}
			catch (InvalidOperationException) {
				// Not in the same tree
				return Transform.Identity;
			}
		}

		/// <summary>Returns whether the keyboard focus is within an element.</summary>
		public static bool HasKeyboardFocusWithin(UIElement element) {
			return (element != null) && element.IsKeyboardFocusWithin;
		}

		/// <summary>Queues an operation on an element's dispatcher.</summary>
		public static void InvokeAsync<T>(DispatcherObject element, Action<T> operation, T state) {
			if (operation == null)
				throw new ArgumentNullException("operation");
			if (element == null)
				operation(state);
			else
				element.Dispatcher.BeginInvoke(operation, DispatcherPriority.Normal, new object[] { state });
		}

		/// <summary>Runs an operation on an element's dispatcher: at once on its thread, queued otherwise.</summary>
		public static void InvokeOnDispatcher<T>(DispatcherObject element, Action<T> operation, T state) {
			if (operation == null)
				throw new ArgumentNullException("operation");
			if ((element == null) || element.Dispatcher.CheckAccess())
				operation(state);
			else
				element.Dispatcher.BeginInvoke(operation, DispatcherPriority.Normal, new object[] { state });
		}

		/// <summary>Returns the type of an assembly-qualified name, or <see langword="null"/>.</summary>
		public static Type Resolve(string assemblyQualifiedName) {
			return Type.GetType(assemblyQualifiedName, false);
		}

		/// <summary>Returns a binding to a property of a source object.</summary>
		public static Binding CreateBinding(object source, DependencyProperty property, BindingMode mode, IValueConverter converter) {
			Binding binding = new Binding();
			binding.Source = source;
			binding.Path = new PropertyPath(property);
			binding.Mode = mode;
			binding.Converter = converter;
			return binding;
		}

		private static class NativeMethods {
			[DllImport("user32.dll")]
			internal static extern uint GetDoubleClickTime();
		}
	}
}
