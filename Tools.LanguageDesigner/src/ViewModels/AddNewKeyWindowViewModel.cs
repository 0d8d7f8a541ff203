namespace QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.ViewModels {

	using QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.Views;
	using Unity;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Represents the view model for the <see cref="AddNewKeyWindowView"/> view.
	/// </summary>
	public class AddNewKeyWindowViewModel : DialogWindowViewModelBase<AddNewKeyWindowView> {

		private String newLineDelimitedKeys = String.Empty;
		private String title = "Add";

		/// <summary>
		/// Initializes a new instance of the <see cref="AddNewKeyWindowViewModel"/> class.
		/// </summary>
		public AddNewKeyWindowViewModel(IUnityContainer container) : base(container, new AddNewKeyWindowView()) {}

		/// <summary>
		/// Gets the keys to add from the <see cref="NewLineDelimitedKeys"/> property.
		/// </summary>
		public IEnumerable<String> GetKeys() {

			// Only line feeds split the text; a trailing carriage return from Windows line endings
			// is removed by the Trim below.
			var keyList = newLineDelimitedKeys.Split(new char[] { '\n' });
			foreach (var key in keyList) {
				// Blank or whitespace-only lines are skipped, so empty text yields no keys;
				// duplicates are kept.
				if (key.Trim().Length > 0)
					yield return key.Trim();
			}
		}

		/// <summary>
		/// Gets/sets the new-line delimited keys.
		/// </summary>
		public String NewLineDelimitedKeys {
			get { return newLineDelimitedKeys; }
			set {
				// An equal value raises no change notification.
				if (value == newLineDelimitedKeys)
					return;

				newLineDelimitedKeys = value;
				OnPropertyChanged("NewLineDelimitedKeys");
			}
		}

		/// <summary>
		/// Gets/sets the title.
		/// </summary>
		public String Title {
			get { return title; }
			set {
				if (value == title)
					return;

				title = value;
				OnPropertyChanged("Title");
			}
		}

	}

}
