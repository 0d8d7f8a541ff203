using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Makes all of the characters in the currently selected text into lowercase, or the character after the caret if there is nothing selected.
	/// </summary>
	public class MakeLowercaseAction : ChangeCharacterCasingAction
	{
		/// <summary>
		/// Gets the casing to change to.
		/// </summary>
		protected override CharacterCasing Casing
		{
			get
			{
				return CharacterCasing.Lower;
			}
		}
	}
}
