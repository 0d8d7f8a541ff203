using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Xml;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Products.SyntaxEditor;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>Represents a macro.</summary>
	[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
	public class MacroAction : EditActionBase, IEnumerable<IEditAction> {

		private List<IEditAction> _innerList = new List<IEditAction>();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return _innerList.GetEnumerator();
		}

		/// <summary>
		/// Adds an <see cref="IEditAction"/> instance to this macro.
		/// </summary>
		/// <param name="action">The <see cref="IEditAction"/> to add.</param>
		/// <exception cref="ArgumentException">The given <see cref="IEditAction"/> cannot be recorded in a macro.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="action"/> is a null reference (<c>Nothing</c> in Visual Basic).</exception>
		public void Add(IEditAction action) {
			if (action == null) throw new ArgumentNullException("action");
			if (!action.CanRecordInMacro) throw new ArgumentException(SR.GetString(SRName.ExEditActionCannotRecord));
			_innerList.Add(action);
		}

		/// <summary>
		/// Gets a value indicating if the edit action should be removed when "Repeat Action" is called if not supported by an element.
		/// </summary>
		/// <returns><c>true</c> if the edit action should be removed when "Repeat Action" is called; otherwise, <c>false</c>.</returns>
		public override bool CanRecordInMacro {
			get {
				return false;
			}
		}

		/// <summary>
		/// Gets the number of actions in this macro.
		/// </summary>
		public int Count {
			get {
				return _innerList.Count;
			}
		}

		/// <summary>
		///  Executes the action in the specified <see cref="IEditorView" />.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView" /> in which to execute.</param>
		/// <exception cref="ArgumentNullException"><paramref name="view" /> is a null reference (<c>Nothing</c> in Visual Basic).</exception>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");
			foreach (IEditAction action in _innerList) view.ExecuteEditAction(action);			
		}

		/// <summary>
		/// Returns an enumerator used to enumerate this collection.
		/// </summary>
		/// <returns>An enumerator used to enumerate this collection.</returns>
		public IEnumerator<IEditAction> GetEnumerator() {
			return _innerList.GetEnumerator();
		}

		/// <summary>
		/// Reads the element state from the given <see cref="XmlReader"/>.
		/// </summary>
		/// <param name="reader">The <see cref="XmlReader"/> to read from.</param>
		/// <exception cref="ArgumentNullException"><paramref name="reader"/> is a <c>null</c> reference (<c>Nothing</c> in Visual Basic).</exception>
		public override void ReadFromXml(XmlReader reader) {
			if (reader == null) throw new ArgumentNullException("reader");

			reader.Read();
			if (reader.IsEmptyElement) return;

			int outerDepth = reader.Depth;
			reader.Read();

			IEditAction action = null;
			while (!reader.EOF) {
				if (reader.Depth <= outerDepth) break;

				XmlNodeType nodeType = reader.NodeType;
				if (nodeType == XmlNodeType.Element) {
					string name = reader.Name;					
					if (name == "Action") {

						string assemblyFullName = reader.GetAttribute("Assembly");
						string typeFullName = reader.GetAttribute("Type");
						Type type = BrushFactory.Resolve(String.Format(CultureInfo.InvariantCulture, "{0},{1}", new object[] { typeFullName, assemblyFullName }));
						if ((type != null) && typeof(IEditAction).IsAssignableFrom(type)) {
							action = Activator.CreateInstance(type) as IEditAction;
							if (action != null) {
								action.ReadFromXml(reader);
								Add(action);
							}
						}
					}
				}
				reader.Read();
			}
		}

		/// <summary>
		/// Writes the element state to the specified <see cref="XmlWriter"/>.
		/// </summary>
		/// <param name="writer">The <see cref="XmlWriter"/> to write to.</param>
		/// <exception cref="ArgumentNullException"><paramref name="writer"/> is a <c>null</c> reference (<c>Nothing</c> in Visual Basic).</exception>
		public override void WriteToXml(XmlWriter writer) {
			if (writer == null) throw new ArgumentNullException("writer");

			// Write each action
			writer.WriteStartElement("Actions");
			foreach (IEditAction action in this) {
				writer.WriteStartElement("Action");

				string assemblyFullName = action.GetType().Assembly.FullName;
				int commaIndex = assemblyFullName.IndexOf(',');
				if (commaIndex > 0)
					assemblyFullName = assemblyFullName.Substring(0, commaIndex);

				writer.WriteAttributeString("Assembly", assemblyFullName);
				writer.WriteAttributeString("Type", action.GetType().FullName);
				action.WriteToXml(writer);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		#region Indexer

		/// <summary>
		/// Gets the <see cref="IEditAction"/> at a specific zero-based index within the macro's actions.
		/// </summary>
		/// <value>The <see cref="IEditAction"/> at a specific zero-based index within the macro's actions.</value>
		public IEditAction this[int index] {
			get { return _innerList[index]; }
		}

		#endregion

	}

}
