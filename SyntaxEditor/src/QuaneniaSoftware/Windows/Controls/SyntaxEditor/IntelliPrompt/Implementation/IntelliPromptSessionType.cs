namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
	using System;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Represents an IntelliPrompt session type through which a session might be activated.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
	public class IntelliPromptSessionType : IIntelliPromptSessionType
	{
		
		private bool areMultipleSessionsAllowed;
		private string key;

		/// <summary>
		/// Initializes a new instance of the <see cref="IntelliPromptSessionType"/> class.
		/// </summary>
		/// <param name="key">The unique string key that represents the type object.</param>
		public IntelliPromptSessionType(string key)
			: this(key, false)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IntelliPromptSessionType"/> class.
		/// </summary>
		/// <param name="key">The unique string key that represents the type object.</param>
		/// <param name="areMultipleSessionsAllowed">Whether multiple sessions of this type are allowed to exist simultaneously.</param>
		public IntelliPromptSessionType(string key, bool areMultipleSessionsAllowed)
		{
			if (key == null) throw new ArgumentNullException(@"key");

			this.Key = key;
			this.AreMultipleSessionsAllowed = areMultipleSessionsAllowed;
		}

		/// <summary>
		/// Gets whether multiple sessions of this type are allowed to exist simultaneously.
		/// </summary>
		public bool AreMultipleSessionsAllowed
		{
			get { return this.areMultipleSessionsAllowed; }
			private set { this.areMultipleSessionsAllowed = value; }
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>A hash code for this instance.</returns>
		public override int GetHashCode()
		{
			return this.Key.GetHashCode();
		}

		/// <summary>
		/// Gets the unique string key that represents the type object.
		/// </summary>
		public string Key
		{
			get { return this.key; }
			private set { this.key = value; }
		}
	}
}
