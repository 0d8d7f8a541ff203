using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// The commands of the IntelliPrompt popups.
	/// </summary>
	public static class IntelliPromptCommands {

		private static readonly RoutedCommand deactivateFilters = new RoutedCommand("DeactivateFilters", typeof(IntelliPromptCommands));
		private static readonly RoutedCommand toggleFilters = new RoutedCommand("ToggleFilters", typeof(IntelliPromptCommands));

		/// <summary>Gets the command that turns every completion filter off.</summary>
		public static RoutedCommand DeactivateFilters {
			get { return deactivateFilters; }
		}

		/// <summary>Gets the command that toggles the completion filters whose keys are its parameter (comma-separated, "+" on, "-" off).</summary>
		public static RoutedCommand ToggleFilters {
			get { return toggleFilters; }
		}
	}
}
