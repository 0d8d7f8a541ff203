using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Represents a term that matches between a minimum and a maximum number of times.
	/// </summary>
	public class EbnfQuantifier : EbnfTerm {

		/// <summary>Initializes a new instance of the <see cref="EbnfQuantifier"/> class.</summary>
		/// <param name="child">The repeated term.</param>
		/// <param name="minimum">The minimum count.</param>
		/// <param name="maximum">The maximum count, or <see langword="null"/> for no limit.</param>
		public EbnfQuantifier(EbnfTerm child, int minimum, int? maximum) {
			if (child == null)
				throw new ArgumentNullException("child");
			if ((minimum < 0) || (maximum.HasValue && (maximum.Value < Math.Max(minimum, 1))))
				throw new ArgumentOutOfRangeException("maximum");
			this.Child = child;
			this.Minimum = minimum;
			this.Maximum = maximum;
		}

		/// <summary>Gets the repeated term.</summary>
		public EbnfTerm Child { get; private set; }

		/// <summary>Gets the maximum count, or <see langword="null"/> for no limit.</summary>
		public int? Maximum { get; private set; }

		/// <summary>Gets the minimum count.</summary>
		public int Minimum { get; private set; }

		/// <summary>Gets the kind of the term.</summary>
		public override NodeKind Type {
			get { return NodeKind.EbnfQuantifier; }
		}

		/// <summary>Returns the nodes directly below this node: the repeated term.</summary>
		/// <returns>The repeated term.</returns>
		public override IEnumerable<IGrammarNode> GetSubproductions() {
			yield return this.Child;
		}
	}
}
