using System;
using QuaneniaSoftware.Products.SyntaxEditor;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Represents the caret.
	/// </summary>
	internal class Caret : ICaret {

		private CaretStyle insertStyle;
		private bool isVisible;
		private SyntaxEditor parent;

		private bool suspendBlinking = false;
		private event System.EventHandler VisibilityChanged;
		private event System.EventHandler BlinkReset;

		/// <summary>
		/// Adds a handler that is notified when the caret visibility changes.
		/// </summary>
		/// <param name="value">The handler to add.</param>
		internal void AddVisibilityChangedHandler(EventHandler value) {
			EventHandler newHandler;
			EventHandler oldHandler;
			EventHandler visibilityChanged = VisibilityChanged;
			do {
				oldHandler = visibilityChanged;
				newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
				visibilityChanged = System.Threading.Interlocked.CompareExchange(ref VisibilityChanged, newHandler, oldHandler);
			} while ((object)visibilityChanged != (object)oldHandler);
		}

		/// <summary>
		/// Removes a handler that is notified when the caret visibility changes.
		/// </summary>
		/// <param name="value">The handler to remove.</param>
		internal void RemoveVisibilityChangedHandler(EventHandler value) {
			EventHandler newHandler;
			EventHandler oldHandler;
			EventHandler visibilityChanged = VisibilityChanged;
			do {
				oldHandler = visibilityChanged;
				newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
				visibilityChanged = System.Threading.Interlocked.CompareExchange(ref VisibilityChanged, newHandler, oldHandler);
			} while ((object)visibilityChanged != (object)oldHandler);
		}

		/// <summary>
		/// Adds a handler that is notified when the caret blinking is reset.
		/// </summary>
		/// <param name="value">The handler to add.</param>
		internal void AddBlinkResetHandler(EventHandler value) {
			EventHandler newHandler;
			EventHandler oldHandler;
			EventHandler blinkReset = BlinkReset;
			do {
				oldHandler = blinkReset;
				newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
				blinkReset = System.Threading.Interlocked.CompareExchange(ref BlinkReset, newHandler, oldHandler);
			} while ((object)blinkReset != (object)oldHandler);
		}

		/// <summary>
		/// Removes a handler that is notified when the caret blinking is reset.
		/// </summary>
		/// <param name="value">The handler to remove.</param>
		internal void RemoveBlinkResetHandler(EventHandler value) {
			EventHandler newHandler;
			EventHandler oldHandler;
			EventHandler blinkReset = BlinkReset;
			do {
				oldHandler = blinkReset;
				newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
				blinkReset = System.Threading.Interlocked.CompareExchange(ref BlinkReset, newHandler, oldHandler);
			} while ((object)blinkReset != (object)oldHandler);
		}

		private int blinkInterval = 500;
		private byte insertWidth = 1;
		private CaretStyle overwriteStyle = CaretStyle.Block;
		private byte overwriteWidth = 1;

		/// <summary>
		/// <see cref="Caret"/> constructor.
		/// </summary>
		/// <param name="parent">The parent.</param>
		internal Caret(SyntaxEditor parent) {
			this.parent = parent;
		}

		/// <summary>
		/// Raises the visibility changed notification.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that contains event data.</param>
		private void OnVisibilityChanged(EventArgs e) {
			EventHandler handler = VisibilityChanged;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Raises the blink reset notification.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that contains event data.</param>
		private void OnBlinkReset(EventArgs e) {
			EventHandler handler = BlinkReset;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Implements the callback used to blink the caret.
		/// </summary>
		internal void HandleTimerTick(UniversalTimer timer) {
			if (suspendBlinking) {
				suspendBlinking = false;
				timer.Stop(0);
				return;
			}
			IsVisible = !IsVisible;
			if (BlinkInterval <= 0)
				return;
			timer.Start(0, BlinkInterval);
		}

		/// <summary>
		/// Clears the blink suspension and raises the blink reset notification.
		/// </summary>
		private void OnTick() {
			suspendBlinking = false;
			OnBlinkReset(EventArgs.Empty);
		}

		#region ICaret Members

		/// <summary>
		/// Gets or sets the blink interval.
		/// </summary>
		/// <remarks>
		///		Setting the value to 0 will keep the caret visible all the time. By default, the blink rate is approximately half a second.
		/// </remarks>
		/// <value>
		///		The blink interval expressed in milliseconds.
		/// </value>
		public int BlinkInterval {
			get {
				return blinkInterval;
			}
			set {
				if (blinkInterval != value) {
					blinkInterval = value;
					ResumeBlinking();
				}
			}
		}

		/// <include file='Code/Core/Properties.xml' path='Properties/SyntaxEditor/Caret/Property[@name="CharacterColumn"]/*'/>
		public int CharacterColumn {
			get { return parent.ActiveView.GetCharacterColumn(Position); }
		}

		/// <include file='Code/Core/Properties.xml' path='Properties/SyntaxEditor/Caret/Property[@name="Column"]/*'/>
		public int DisplayCharacterColumn {
			get { return CharacterColumn + 1; }
		}

		/// <include file='Code/Core/Properties.xml' path='Properties/SyntaxEditor/Caret/Property[@name="DisplayPosition"]/*'/>
		[Obsolete("Use the Position property instead, as TextPosition structures now have DisplayLine and DisplayCharacter properties that are one-based.  This DisplayPosition property will be removed in a future version.")]
		public TextPosition DisplayPosition {
			get {
				TextPosition position = Position;
				return new TextPosition(position.Line + 1, position.Character + 1);
			}
		}

		/// <include file='Code/Core/Properties.xml' path='Properties/SyntaxEditor/Caret/Property[@name="InsertStyle"]/*'/>
		public CaretStyle InsertStyle {
			get {
				return insertStyle;
			}
			set {
				SuspendBlinking(false);
				insertStyle = value;
				ResumeBlinking();
			}
		}

		/// <include file='Code/Core/Properties.xml' path='Properties/SyntaxEditor/Caret/Property[@name="InsertWidth"]/*'/>
		public int InsertWidth {
			get {
				return insertWidth;
			}
			set {
				if ((value <= 0) || (value > 8))
					throw new ArgumentOutOfRangeException("value", SR.GetString(SRName.ExInvalidCaretWidth));
				SuspendBlinking(false);
				insertWidth = (byte)value;
				ResumeBlinking();
			}
		}

		/// <include file='Code/Core/Properties.xml' path='Properties/SyntaxEditor/Caret/Property[@name="IsVisible"]/*'/>
		public bool IsVisible {
			get {
				return isVisible;
			}
			internal set {
				isVisible = value;
				OnVisibilityChanged(EventArgs.Empty);
			}
		}

		/// <include file='Code/Core/Properties.xml' path='Properties/SyntaxEditor/Caret/Property[@name="Offset"]/*'/>
		public int Offset {
			get {
				return parent.ActiveView.Selection.EndOffset;
			}
			set {
				parent.ActiveView.Selection.StartOffset = value;
			}
		}

		/// <include file='Code/Core/Properties.xml' path='Properties/SyntaxEditor/Caret/Property[@name="OverwriteStyle"]/*'/>
		public CaretStyle OverwriteStyle {
			get {
				return overwriteStyle;
			}
			set {
				SuspendBlinking(false);
				overwriteStyle = value;
				ResumeBlinking();
			}
		}

		/// <include file='Code/Core/Properties.xml' path='Properties/SyntaxEditor/Caret/Property[@name="OverwriteWidth"]/*'/>
		public int OverwriteWidth {
			get {
				return overwriteWidth;
			}
			set {
				if ((value <= 0) || (value > 8))
					throw new ArgumentOutOfRangeException("value", SR.GetString(SRName.ExInvalidCaretWidth));
				SuspendBlinking(false);
				overwriteWidth = (byte)value;
				ResumeBlinking();
			}
		}

		/// <include file='Code/Core/Properties.xml' path='Properties/SyntaxEditor/Caret/Property[@name="Position"]/*'/>
		public TextPosition Position {
			get {
				return parent.ActiveView.Selection.EndPosition;
			}
			set {
				parent.ActiveView.Selection.StartPosition = value;
			}
		}

		/// <include file='Code/Core/Methods.xml' path='Methods/SyntaxEditor/Caret/Method[@name="ResumeBlinking"]/*'/>
		public void ResumeBlinking() {
			IsVisible = true;
			OnTick();
		}

		/// <include file='Code/Core/Methods.xml' path='Methods/SyntaxEditor/Caret/Method[@name="SuspendBlinking(Boolean)"]/*'/>
		public void SuspendBlinking(bool show) {
			suspendBlinking = true;
			IsVisible = show;
		}

		#endregion
	}
}
