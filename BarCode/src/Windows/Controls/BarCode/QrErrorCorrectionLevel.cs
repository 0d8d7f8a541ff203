using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.BarCode
{
	/// <summary>
	/// Represents the error correction level of a <see cref="Qr"/> symbol.
	/// </summary>
	public enum QrErrorCorrectionLevel
	{
		/// <summary>
		/// Indicates the <see cref="QrErrorCorrectionLevel.L"/> error correction level.
		/// </summary>
		L,
		/// <summary>
		/// Indicates the <see cref="QrErrorCorrectionLevel.M"/> error correction level.
		/// </summary>
		M,
		/// <summary>
		/// Indicates the <see cref="QrErrorCorrectionLevel.Q"/> error correction level.
		/// </summary>
		Q,
		/// <summary>
		/// Indicates the <see cref="QrErrorCorrectionLevel.H"/> error correction level.
		/// </summary>
		H
	}
}
