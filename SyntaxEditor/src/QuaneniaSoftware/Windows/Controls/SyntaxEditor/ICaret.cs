using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The caret of a <see cref="SyntaxEditor"/>; it sits at the end of the active view's selection.
	/// </summary>
	public interface ICaret {
		int BlinkInterval { get; set; }
		int CharacterColumn { get; }
		int DisplayCharacterColumn { get; }
		TextPosition DisplayPosition { get; }
		CaretStyle InsertStyle { get; set; }
		int InsertWidth { get; set; }
		bool IsVisible { get; }
		int Offset { get; set; }
		CaretStyle OverwriteStyle { get; set; }
		int OverwriteWidth { get; set; }
		TextPosition Position { get; set; }
		void ResumeBlinking();
		void SuspendBlinking(bool show);
	}
}
