/// <exclude />
internal class Module1
{
	internal static string DecodeString(string encoded, int key)
	{
		char[] chars = encoded.ToCharArray();
		// The seed depends on the key and grows by two per character, so each character's XOR mask
		// depends on its position.
		int seed = 760112706 + key;
		for (int index = 0; index < chars.Length; index++)
		{
			short value = (short)chars[index];
			byte low = (byte)(value & 255 ^ seed++);
			byte high = (byte)(value >> 8 ^ seed++);
			// The XORed low byte becomes the high byte and vice versa, swapping the two bytes.
			chars[index] = (char)(low << 8 | high);
		}
		// Interning makes equal decoded strings share one instance.
		return string.Intern(new string(chars));
	}
}
