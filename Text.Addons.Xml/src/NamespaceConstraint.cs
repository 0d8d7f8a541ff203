using System;
using System.Collections.Generic;

/// <summary>
/// The namespaces an <c>xsd:any</c> allows, read from its <c>namespace</c> attribute.
/// </summary>
internal class NamespaceConstraint
{
	private readonly bool allowsAny;
	private readonly bool allowsOther;
	private readonly string targetNamespace;
	private readonly HashSet<string> namespaces = new HashSet<string>(StringComparer.Ordinal);

	/// <param name="anyNamespace">The <c>namespace</c> attribute: <c>##any</c>, <c>##other</c>, or a list of URIs, <c>##targetNamespace</c> and <c>##local</c>.</param>
	/// <param name="targetNamespace">The target namespace of the schema the constraint is in.</param>
	public NamespaceConstraint(string anyNamespace, string targetNamespace)
	{
		this.targetNamespace = targetNamespace ?? string.Empty;
		string value = (anyNamespace != null ? anyNamespace.Trim() : string.Empty);
		if (value.Length == 0 || value == "##any")
		{
			this.allowsAny = true;
			return;
		}
		if (value == "##other")
		{
			this.allowsOther = true;
			return;
		}
		foreach (string item in value.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
		{
			if (item == "##targetNamespace")
			{
				this.namespaces.Add(this.targetNamespace);
			}
			else if (item == "##local")
			{
				this.namespaces.Add(string.Empty);
			}
			else
			{
				this.namespaces.Add(item);
			}
		}
	}

	/// <summary>
	/// Returns whether an element of the namespace may appear.
	/// </summary>
	public bool Allows(string namespaceName)
	{
		string value = namespaceName ?? string.Empty;
		if (this.allowsAny)
		{
			return true;
		}
		if (this.allowsOther)
		{
			// Neither the target namespace nor no namespace
			return value.Length > 0 && value != this.targetNamespace;
		}
		return this.namespaces.Contains(value);
	}
}
