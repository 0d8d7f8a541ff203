using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using System.Xml.Linq;
using QuaneniaSoftware.Windows.Media;

namespace QuaneniaSoftware.Text.LanguageSerialization {

	/// <summary>
	/// Reads attributes and elements of language project files.
	/// </summary>
	/// <remarks>
	/// A container is looked up under its own name and under its parent's name followed by its own name,
	/// the form in which the serializer writes the sections of the root element.
	/// </remarks>
	internal static class XmlReadHelper {

		/// <summary>
		/// Returns the value of an attribute, or <c>null</c> when it is missing.
		/// </summary>
		public static string ImportAttributeAsString(XElement element, string name) {
			if (element == null)
				return null;
			XAttribute attribute = element.Attribute(name);
			return (attribute != null ? attribute.Value : null);
		}

		/// <summary>
		/// Returns the Boolean value of an attribute, or <paramref name="defaultValue"/> when it is missing or not a Boolean.
		/// </summary>
		public static bool ImportAttributeAsBool(XElement element, string name, bool defaultValue) {
			bool? value = ImportAttributeAsNullableBool(element, name);
			return (value.HasValue ? value.Value : defaultValue);
		}

		/// <summary>
		/// Returns the enumeration value of an attribute, or <paramref name="defaultValue"/> when it is missing or unknown.
		/// </summary>
		/// <typeparam name="T">An enumeration type, or a nullable enumeration type.</typeparam>
		public static T ImportAttribute<T>(XElement element, string name, T defaultValue) {
			string text = ImportAttributeAsString(element, name);
			if (string.IsNullOrEmpty(text))
				return defaultValue;
			Type enumType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
			object value;
			if (!Enum.TryParse(enumType, text.Trim(), true, out value))
				return defaultValue;
			return (T)value;
		}

		/// <summary>
		/// Returns the colour of an attribute written as a web colour (e.g. <c>#FF0000FF</c>), or <c>null</c> when it is missing.
		/// </summary>
		public static Color? ImportAttributeAsNullableColor(XElement element, string name) {
			string text = ImportAttributeAsString(element, name);
			if (string.IsNullOrEmpty(text))
				return null;
			return UIColor.FromWebColor(text).ToColor();
		}

		/// <summary>
		/// Returns the Boolean value of an attribute, or <c>null</c> when it is missing or not a Boolean.
		/// </summary>
		public static bool? ImportAttributeAsNullableBool(XElement element, string name) {
			bool value;
			if (bool.TryParse(ImportAttributeAsString(element, name), out value))
				return value;
			return null;
		}

		/// <summary>
		/// Returns the integer value of an attribute, or <c>null</c> when it is missing or not an integer.
		/// </summary>
		public static int? ImportAttributeAsNullableInt(XElement element, string name) {
			int value;
			if (int.TryParse(ImportAttributeAsString(element, name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
				return value;
			return null;
		}

		/// <summary>
		/// Returns the <paramref name="item"/> elements of a container, or <c>null</c> when the container is missing.
		/// </summary>
		public static XElement[] ImportElements(XElement parent, string container, string item, string ns) {
			return ImportElements(parent, container, new[] { item }, ns);
		}

		/// <summary>
		/// Returns the first <paramref name="item"/> element of a container, or <c>null</c>.
		/// </summary>
		public static XElement ImportElement(XElement parent, string container, string item, string ns) {
			return ImportElement(parent, container, new[] { item }, ns);
		}

		/// <summary>
		/// Returns the first element of a container named one of <paramref name="items"/>, or <c>null</c>.
		/// </summary>
		public static XElement ImportElement(XElement parent, string container, string[] items, string ns) {
			XElement[] elements = ImportElements(parent, container, items, ns);
			return ((elements != null) && (elements.Length > 0) ? elements[0] : null);
		}

		/// <summary>
		/// Returns the first <paramref name="item"/> element of a container, or of the parent itself when the container is missing.
		/// </summary>
		public static XElement FindElement(XElement parent, string container, string item, string ns) {
			XElement[] elements = FindElements(parent, container, new[] { item }, ns);
			return ((elements != null) && (elements.Length > 0) ? elements[0] : null);
		}

		/// <summary>
		/// Returns the <paramref name="item"/> elements of a container, or of the parent itself when the container is missing.
		/// </summary>
		public static XElement[] FindElements(XElement parent, string container, string item, string ns) {
			return FindElements(parent, container, new[] { item }, ns);
		}

		/// <summary>
		/// Returns the elements named one of <paramref name="items"/> of a container, or of the parent itself when the container is missing.
		/// </summary>
		public static XElement[] FindElements(XElement parent, string container, string[] items, string ns) {
			if (parent == null)
				return null;
			XElement containerElement = GetContainer(parent, container, ns);
			return GetItems(containerElement ?? parent, items, ns);
		}

		private static XElement[] ImportElements(XElement parent, string container, string[] items, string ns) {
			if (parent == null)
				return null;
			XElement containerElement = GetContainer(parent, container, ns);
			if (containerElement == null)
				return null;
			return GetItems(containerElement, items, ns);
		}

		private static XElement GetContainer(XElement parent, string container, string ns) {
			if (string.IsNullOrEmpty(container))
				return null;
			return parent.Element(XName.Get(container, ns ?? string.Empty)) ??
				parent.Element(XName.Get(parent.Name.LocalName + container, ns ?? string.Empty));
		}

		private static XElement[] GetItems(XElement container, string[] items, string ns) {
			List<XName> names = new List<XName>();
			foreach (string item in items)
				if (!string.IsNullOrEmpty(item))
					names.Add(XName.Get(item, ns ?? string.Empty));
			return container.Elements().Where(e => names.Contains(e.Name)).ToArray();
		}

	}

}
