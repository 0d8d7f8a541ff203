using System;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Text change options for a change made through an <see cref="IEditorView"/>: they say how the view's selection follows the change.
	/// </summary>
	public class EditorViewTextChangeOptions : TextChangeOptions {

		private IEditorView view;
		private bool isBlock;
		private bool virtualCharacterFill = true;

		/// <summary>Initializes options for a view.</summary>
		public EditorViewTextChangeOptions(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");
			this.view = view;
		}

		/// <summary>Gets the view the change is made through.</summary>
		public IEditorView View {
			get { return view; }
		}

		/// <summary>Gets or sets whether inserted text is laid out as a block, one line of text per selected line.</summary>
		public bool IsBlock {
			get { return isBlock; }
			set { isBlock = value; }
		}

		/// <summary>Gets or sets whether a change at a caret in virtual space first fills the space with whitespace (default true).</summary>
		public bool VirtualCharacterFill {
			get { return virtualCharacterFill; }
			set { virtualCharacterFill = value; }
		}
	}
}
