using System.Collections.Generic;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// A language (lexer, parser, formatter and other services) that a code document uses.
	/// </summary>
	public interface ISyntaxLanguage : IKeyedObject {

		/// <summary>Returns the service registered for a type, or <see langword="null"/>.</summary>
		T GetService<T>() where T : class;

		/// <summary>Returns the service registered under a key, or <see langword="null"/>.</summary>
		object GetService(object key);

		/// <summary>Returns every registered service that is a <typeparamref name="T"/>.</summary>
		IEnumerable<T> GetServices<T>() where T : class;

		/// <summary>Registers a service under its type.</summary>
		void RegisterService<T>(T service) where T : class;

		/// <summary>Registers a service under a key.</summary>
		void RegisterService(object key, object service);

		/// <summary>Removes the service registered for a type.</summary>
		void UnregisterService<T>() where T : class;

		/// <summary>Removes the service registered under a key.</summary>
		void UnregisterService(object key);
	}
}
