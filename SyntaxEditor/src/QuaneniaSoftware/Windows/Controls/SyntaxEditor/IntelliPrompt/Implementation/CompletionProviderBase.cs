using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    /// <summary>
    /// An abstract base class that all completion providers should extend.
    /// </summary>
    public abstract class CompletionProviderBase : ICompletionProvider
    {
        private string _key;
        private IEnumerable<Ordering> _orderings;

        /// <summary>
        /// When overriden in a derived class, requests a completion session if preconditions are met where each derived class will have its own mechanism for determining what preconditions must be met.
        /// </summary>
        /// <param name="view">The <see cref="IEditorView"/> the provides prompt session for.</param>
        /// <param name="canCommitWithoutPopup">Indicates whether the session should be automatically committed if there is no completion prompt information or when opening/closing block delimiters.</param>
        /// <returns>
        /// 	<c>true</c> if preconditions are met and the session is available; otherwise, <c>false</c>.
        /// </returns>
        public abstract bool RequestSession(IEditorView view, bool canCommitWithoutPopup);

        /// <summary>
        /// Initializes a new instance of the <see cref="CompletionProviderBase"/> class with a "unique" key for the instance.
        /// </summary>
        protected CompletionProviderBase() : this(Guid.NewGuid().ToString(), null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompletionProviderBase"/> class with the specified key for the instance.
        /// </summary>
        /// <param name="key">The key whose properties objects provides exclusively to.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="key"/> is <c>null</c>.
        /// </exception>
        protected CompletionProviderBase(string key) : this(key, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompletionProviderBase"/> class with the specified key and ordering preferences for the instance.
        /// </summary>
        /// <param name="key">The key whose properties objects provides exclusively to.</param>
        /// <param name="orderings">The ordering modes to use to sort the keywords in descending priority.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="key"/> is <c>null</c>.
        /// </exception>
        protected CompletionProviderBase(string key, params Ordering[] orderings)
        {
            if (string.IsNullOrEmpty(key))
                throw new ArgumentNullException(global::Module.a("", 7));
            this.Key = key;
            this.Orderings = orderings;
        }

        /// <summary>
        /// Gets the key whose <see cref="CompletionProviderBase"/> objects provides exclusively to.
        /// </summary>
        public string Key
        {
            get => _key;
            private set => _key = value;
        }

        /// <summary>
        /// Gets the ordering modes to use to sort the keywords in descending priority.
        /// </summary>
        public IEnumerable<Ordering> Orderings
        {
            get => _orderings;
            private set => _orderings = value;
        }
    }
}
