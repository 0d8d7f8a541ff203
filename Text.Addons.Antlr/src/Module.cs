/// <summary>
/// Decodes a string by XORing each char's low and high bytes with a mask that rises per byte from
/// the key, then swapping the two bytes.
/// </summary>
internal class Module
{
	internal static string DecodeString(string value, int key)
	{
		char[] chars = value.ToCharArray();
		int mask = 1349216775 + key;
		for (int index = 0; index < chars.Length; index++)
		{
			int current = chars[index];
			byte low = (byte)((current & 255) ^ mask++);
			byte high = (byte)((current >> 8) ^ mask++);
			chars[index] = (char)((low << 8) | high);
		}
		return string.Intern(new string(chars));
	}
}
