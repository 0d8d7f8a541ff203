using System;
using System.Collections.Generic;
using System.Reflection;

namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// The default <see cref="ISyntaxLanguage"/>: a key and a registry of services (lexer, parser, taggers, formatter and so on).
	/// </summary>
	public class SyntaxLanguage : ISyntaxLanguage {

		private string key;
		private List<object> serviceKeys = new List<object>();
		private Dictionary<object, object> services = new Dictionary<object, object>();

		/// <summary>Initializes a language with a key.</summary>
		public SyntaxLanguage(string key) {
			if (key == null)
				throw new ArgumentNullException("key");
			this.key = key;
		}

		/// <summary>Gets the key.</summary>
		public string Key {
			get { return key; }
		}

		/// <summary>Returns the service registered under the type <typeparamref name="T"/>, or <see langword="null"/>.</summary>
		public T GetService<T>() where T : class {
			return this.GetService(typeof(T)) as T;
		}

		/// <summary>Returns the service registered under a key, or <see langword="null"/>.</summary>
		public object GetService(object key) {
			object service;
			if (key != null && services.TryGetValue(key, out service))
				return service;
			return null;
		}

		/// <summary>Returns every registered service that is a <typeparamref name="T"/>, in registration order.</summary>
		public IEnumerable<T> GetServices<T>() where T : class {
			List<T> result = new List<T>();
			foreach (object serviceKey in serviceKeys) {
				T service = services[serviceKey] as T;
				if (service != null && !result.Contains(service))
					result.Add(service);
			}
			return result;
		}

		/// <summary>Registers a service under the type <typeparamref name="T"/>; <see langword="null"/> removes it.</summary>
		public void RegisterService<T>(T service) where T : class {
			this.RegisterService(typeof(T), service);
		}

		/// <summary>Registers a service under a key; <see langword="null"/> removes it.</summary>
		public void RegisterService(object key, object service) {
			if (key == null)
				throw new ArgumentNullException("key");
			if (service == null) {
				this.UnregisterService(key);
				return;
			}
			if (!services.ContainsKey(key))
				serviceKeys.Add(key);
			services[key] = service;
		}

		/// <summary>Removes the service registered under the type <typeparamref name="T"/>.</summary>
		public void UnregisterService<T>() where T : class {
			this.UnregisterService(typeof(T));
		}

		/// <summary>Removes the service registered under a key.</summary>
		public void UnregisterService(object key) {
			if (key != null && services.Remove(key))
				serviceKeys.Remove(key);
		}

		/// <summary>Returns the loaded assembly with a simple or full name, loading it if it is not loaded yet.</summary>
		public static Assembly LoadAssemblyFromName(string assemblyName) {
			if (String.IsNullOrEmpty(assemblyName))
				throw new ArgumentNullException("assemblyName");
			AssemblyName wanted = new AssemblyName(assemblyName);
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()) {
				AssemblyName name = assembly.GetName();
				if (String.Equals(name.Name, wanted.Name, StringComparison.OrdinalIgnoreCase) && (wanted.Version == null || wanted.Version == name.Version))
					return assembly;
			}
			return Assembly.Load(wanted);
		}

		/// <summary>Returns the key.</summary>
		public override string ToString() {
			return key;
		}
	}
}
