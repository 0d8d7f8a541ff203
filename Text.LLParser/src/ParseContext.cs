internal class ParseContext : ParseContextBase {

	private bool canRecover;
	private bool canResume;
	private ParseScope scope;

	/// <summary>
	/// Gets whether recovery is allowed.
	/// </summary>
	public bool CanRecover() {
		return canRecover;
	}

	/// <summary>
	/// Sets whether recovery is allowed.
	/// </summary>
	public void SetCanRecover(bool value) {
		canRecover = value;
	}

	/// <summary>
	/// Gets whether parsing may resume.
	/// </summary>
	public bool CanResume() {
		return canResume;
	}

	/// <summary>
	/// Sets whether parsing may resume.
	/// </summary>
	public void SetCanResume(bool value) {
		canResume = value;
	}

	/// <summary>
	/// Gets the current scope.
	/// </summary>
	public ParseScope Scope() {
		return this.scope;
	}

	/// <summary>
	/// Sets the current scope.
	/// </summary>
	public void SetScope(ParseScope value) {
		this.scope = value;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="ParseContext" /> class.
	/// </summary>
	public ParseContext() {
	}

}
