using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Capitalizes the currently selected text, or the character after the caret if there is nothing selected.
	/// </summary>
	public class CapitalizeAction : ChangeCharacterCasingAction
	{
		/// <summary>
		/// Gets the casing to change to.
		/// </summary>
		protected override CharacterCasing Casing
		{
			get
			{
				return CharacterCasing.Normal;
			}
		}
	}
}
