using System;
using QuaneniaSoftware.Text.Languages.Xml;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.Xml {

	/// <summary>
	/// Provides extension methods for the <see cref="ISyntaxLanguage"/> interface.
	/// </summary>
	public static class XmlSyntaxLanguageExtensions {
		
		#region XmlEndTagAutoCompleter

		/// <summary>
		/// Gets the <see cref="IXmlEndTagAutoCompleter"/> for a specified <see cref="ISyntaxLanguage"/>.
		/// </summary>
		/// <param name="language">The <see cref="ISyntaxLanguage"/> whose service is being retrieved.</param>
		/// <returns>An <see cref="IXmlEndTagAutoCompleter"/> for the specified language or <c>null</c> if no service exists.</returns>
		public static IXmlEndTagAutoCompleter GetXmlEndTagAutoCompleter(this ISyntaxLanguage language) {
			if (language == null) throw new ArgumentNullException("language");
			return language.GetService<IXmlEndTagAutoCompleter>();
		}

		/// <summary>
		/// Registers an <see cref="IXmlEndTagAutoCompleter"/> to provide to a specified <see cref="ISyntaxLanguage"/>.
		/// </summary>
		/// <param name="language">The <see cref="ISyntaxLanguage"/> where the service is provided.</param>
		/// <param name="value">The <see cref="IXmlEndTagAutoCompleter"/> to register.</param>
		public static void RegisterXmlEndTagAutoCompleter(this ISyntaxLanguage language, IXmlEndTagAutoCompleter value) {
			if (language == null) throw new ArgumentNullException("language");
			language.RegisterService(value);
		}

		/// <summary>
		/// Unregisters the <see cref="IXmlEndTagAutoCompleter"/> from a specified <see cref="ISyntaxLanguage"/>.
		/// </summary>
		/// <param name="language">The <see cref="ISyntaxLanguage"/> where the service will no longer be provided.</param>
		public static void UnregisterXmlEndTagAutoCompleter(this ISyntaxLanguage language) {
			if (language == null) throw new ArgumentNullException("language");
			language.UnregisterService<IXmlEndTagAutoCompleter>();
		}

		#endregion

		#region XmlSchemaResolver

		/// <summary>
		/// Gets the <see cref="IXmlSchemaResolver"/> for a specified <see cref="ISyntaxLanguage"/>.
		/// </summary>
		/// <param name="language">The <see cref="ISyntaxLanguage"/> whose service is being retrieved.</param>
		/// <returns>An <see cref="IXmlSchemaResolver"/> for the specified language or <c>null</c> if no service exists.</returns>
		public static IXmlSchemaResolver GetXmlSchemaResolver(this ISyntaxLanguage language) {
			if (language == null) throw new ArgumentNullException("language");
			return language.GetService<IXmlSchemaResolver>();
		}

		/// <summary>
		/// Registers an <see cref="IXmlSchemaResolver"/> to provide to a specified <see cref="ISyntaxLanguage"/>.
		/// </summary>
		/// <param name="language">The <see cref="ISyntaxLanguage"/> where the service is provided.</param>
		/// <param name="value">The <see cref="IXmlSchemaResolver"/> to register.</param>
		public static void RegisterXmlSchemaResolver(this ISyntaxLanguage language, IXmlSchemaResolver value) {
			if (language == null) throw new ArgumentNullException("language");
			language.RegisterService(value);
		}

		/// <summary>
		/// Unregisters the <see cref="IXmlSchemaResolver"/> from a specified <see cref="ISyntaxLanguage"/>.
		/// </summary>
		/// <param name="language">The <see cref="ISyntaxLanguage"/> where the service will no longer be provided.</param>
		public static void UnregisterXmlSchemaResolver(this ISyntaxLanguage language) {
			if (language == null) throw new ArgumentNullException("language");
			language.UnregisterService<IXmlSchemaResolver>();
		}

		#endregion

		#region XmlValidator

		/// <summary>
		/// Gets the <see cref="IXmlValidator"/> for a specified <see cref="ISyntaxLanguage"/>.
		/// </summary>
		/// <param name="language">The <see cref="ISyntaxLanguage"/> whose service is being retrieved.</param>
		/// <returns>An <see cref="IXmlValidator"/> for the specified language or <c>null</c> if no service exists.</returns>
		public static IXmlValidator GetXmlValidator(this ISyntaxLanguage language) {
			if (language == null) throw new ArgumentNullException("language");
			return language.GetService<IXmlValidator>();
		}

		/// <summary>
		/// Registers an <see cref="IXmlValidator"/> to provide to a specified <see cref="ISyntaxLanguage"/>.
		/// </summary>
		/// <param name="language">The <see cref="ISyntaxLanguage"/> where the service is provided.</param>
		/// <param name="value">The <see cref="IXmlValidator"/> to register.</param>
		public static void RegisterXmlValidator(this ISyntaxLanguage language, IXmlValidator value) {
			if (language == null) throw new ArgumentNullException("language");
			language.RegisterService(value);
		}

		/// <summary>
		/// Unregisters the <see cref="IXmlValidator"/> from a specified <see cref="ISyntaxLanguage"/>.
		/// </summary>
		/// <param name="language">The <see cref="ISyntaxLanguage"/> where the service will no longer be provided.</param>
		public static void UnregisterXmlValidator(this ISyntaxLanguage language) {
			if (language == null) throw new ArgumentNullException("language");
			language.UnregisterService<IXmlValidator>();
		}

		#endregion
	}
}
