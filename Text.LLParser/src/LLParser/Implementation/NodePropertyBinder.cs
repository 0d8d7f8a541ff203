using System;
using System.Linq.Expressions;
using System.Reflection;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// A typed builder that sets a property of a node from the node a child tree construction gives.
	/// </summary>
	/// <typeparam name="T">The node type.</typeparam>
	/// <typeparam name="TValue">The property type: an AST node type, string, int, bool or an enumeration.</typeparam>
	internal class NodePropertyBinder<T, TValue> : NodeConstructorBase<T> where T : IAstNode {

		private readonly ITreeConstructionNode child;
		private readonly PropertyInfo property;

		public NodePropertyBinder(Expression<Func<T, TValue>> propertyExpression, ITreeConstructionNode child) {
			if (propertyExpression == null)
				throw new ArgumentNullException("propertyExpression");
			if (child == null)
				throw new ArgumentNullException("child");
			MemberExpression member = propertyExpression.Body as MemberExpression;
			property = (member != null ? member.Member as PropertyInfo : null);
			if ((property == null) || !property.CanWrite)
				throw new ArgumentException(Products.Text.LLParser.SR.GetString(Products.Text.LLParser.SRName.UnsupportedExpressionCollectionType, typeof(T).Name, propertyExpression, typeof(TValue).FullName), "propertyExpression");
			this.child = child;
		}

		/// <summary>Returns the EBNF fragment: the child and the property name.</summary>
		/// <returns>The EBNF fragment.</returns>
		public override string EbnfFragment() {
			return property.Name + Consts.TCCreateBegin + child.ToEbnfString() + Consts.TCCreateEnd;
		}

		/// <summary>Returns the child.</summary>
		/// <returns>The child.</returns>
		public override System.Collections.Generic.IEnumerable<ITreeConstructionNode> GetChildren() {
			return new ITreeConstructionNode[] { child };
		}

		/// <summary>Sets the property from the child's node.</summary>
		/// <param name="node">The node.</param>
		/// <param name="matches">The matches.</param>
		public override void PopulateNode2(T node, IAstNodeMatchCollection matches) {
			IAstNode valueNode = child.CreateNode(matches);
			if (valueNode == null)
				return;

			Type type = typeof(TValue);
			Type underlyingType = Nullable.GetUnderlyingType(type) ?? type;
			object value = null;
			if (type.IsAssignableFrom(valueNode.GetType()))
				value = valueNode;
			else if (underlyingType == typeof(string))
				value = valueNode.Value;
			else if (valueNode.Value == null)
				return;
			else if (underlyingType == typeof(int)) {
				int number;
				if (!int.TryParse(valueNode.Value, out number))
					return;
				value = number;
			}
			else if (underlyingType == typeof(bool)) {
				bool flag;
				if (!bool.TryParse(valueNode.Value, out flag))
					return;
				value = flag;
			}
			else if (underlyingType.IsEnum) {
				object enumValue;
				if (!Enum.TryParse(underlyingType, valueNode.Value, true, out enumValue))
					return;
				value = enumValue;
			}
			else
				return;
			property.SetValue(node, value);
		}
	}
}
