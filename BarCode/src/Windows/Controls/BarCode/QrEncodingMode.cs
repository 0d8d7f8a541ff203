using System;
using System.Windows.Media.Imaging;

namespace QuaneniaSoftware.Windows.Controls.BarCode
{
	/// <summary>
	/// Represents the <see cref="Qr"/> encoding mode.
	/// </summary>
	public enum QrEncodingMode
	{
		/// <summary>
		/// <para>Uses ISO/IEC 8859-1 to determine a <see cref="Byte"/> value for the character.</para>
		/// <para>If <see cref="Qr.ImageFileExtension"/> is set to ".bmp" or ".jpg" or ".jpeg"), the internal <see cref="System.Windows.Media.Imaging.BitmapEncoder"/> encodes the characters as UTF 16 (which is compatible with ISO/IEC 8859-1).</para>
		/// <para>If <see cref="Qr.ImageFileExtension"/> is set to ".gif" or ".png", the internal <see cref="System.Windows.Media.Imaging.BitmapEncoder"/> makes no attempt to modify the values other than using them for color indexes.</para>
		/// </summary>
		Alphanumeric = 0x01,
		/// <summary>
		/// <para>Uses ISO/IEC 8859-2/15 to determine a <see cref="Byte"/> value for the character.</para>
		/// <para>If <see cref="Qr.ImageFileExtension"/> is set to ".bmp" or ".jpg" or ".jpeg"), the internal <see cref="System.Windows.Media.Imaging.BitmapEncoder"/> encodes the characters as UTF 16 (which is compatible with ISO/IEC 8859-2/15).</para>
		/// <para>If <see cref="Qr.ImageFileExtension"/> is set to ".gif" or ".png", the internal <see cref="System.Windows.Media.Imaging.BitmapEncoder"/> makes no attempt to modify the values other than using them for color indexes.</para>
		/// </summary>
		Binary = 0x02,
		/// <summary>
		/// <para>Uses ISO/TEC 18004 "Shift JIS" encoding to determine a <see cref="Byte"/> value for the character.</para>
		/// <para>If <see cref="Qr.ImageFileExtension"/> is set to ".bmp" or ".jpg" or ".jpeg"), the internal <see cref="System.Windows.Media.Imaging.BitmapEncoder"/> encodes the characters as UTF 16 (which is compatible with ISO/TEC 18004 "Shift JIS").</para>
		/// <para>If <see cref="Qr.ImageFileExtension"/> is set to ".gif" or ".png", the internal <see cref="System.Windows.Media.Imaging.BitmapEncoder"/> makes no attempt to modify the values other than using them for color indexes.</para>
		/// </summary>
		Kanji = 0x03,
		/// <summary>
		/// Uses numeric characters (which are not verified and can be any UTF 16 character that can be encoded.
		/// </summary>
		Numeric = 0x00,
	}
}
