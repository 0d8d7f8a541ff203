/*
 * Lazily maps each token id to the name of its public const int field, found by reflection on the
 * derived type, and records the smallest and largest id. The first call to MinId, MaxId,
 * ContainsId or GetKey triggers the single scan.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace QuaneniaSoftware.Text.Lexing.Implementation {

	/// <summary>
	/// A base for classes that list a language's token ids as public <c>const int</c> fields; the field names are the keys.
	/// </summary>
	public abstract class TokenIdProviderBase : ITokenIdProvider {

		private Dictionary<int, string> keysById;
		private int minId;
		private int maxId;

		private Dictionary<int, string> KeysById {
			get {
				if (keysById == null) {
					Dictionary<int, string> result = new Dictionary<int, string>();
					minId = int.MaxValue;
					maxId = int.MinValue;
					foreach (FieldInfo constant in this.GetType().GetFields(BindingFlags.Public | BindingFlags.Static)) {
						// IsLiteral keeps only const fields, so static readonly ints are skipped.
						if (!constant.IsLiteral || constant.FieldType != typeof(int))
							continue;
						int id = (int)constant.GetRawConstantValue();
						// For duplicate ids, the first field reflection returns keeps the key, but
						// every id still widens the min and max.
						if (!result.ContainsKey(id))
							result.Add(id, constant.Name);
						minId = Math.Min(minId, id);
						maxId = Math.Max(maxId, id);
					}
					// Without constants, min and max would stay at int.MaxValue and int.MinValue,
					// so both reset to 0.
					if (result.Count == 0)
						minId = maxId = 0;
					keysById = result;
				}
				return keysById;
			}
		}

		public int MinId {
			// Reading KeysById forces the scan that sets minId.
			get { Dictionary<int, string> ids = this.KeysById; return minId; }
		}

		public int MaxId {
			get { Dictionary<int, string> ids = this.KeysById; return maxId; }
		}

		public bool ContainsId(int id) {
			return this.KeysById.ContainsKey(id);
		}

		public string GetKey(int id) {
			string key;
			return (this.KeysById.TryGetValue(id, out key) ? key : null);
		}
	}
}
