namespace QuaneniaSoftware.Windows.Controls.BarCode
{
	/// <summary>
	/// Represents the version of a <see cref="Qr"/> symbol.
	/// </summary>
	public enum QrVersion
	{
		/// <summary>
		/// Indicates version 1.
		/// </summary>
		Version1 = 0,
		/// <summary>
		/// Indicates version 2.
		/// </summary>
		Version2 = 1,
		/// <summary>
		/// Indicates version 3.
		/// </summary>
		Version3 = 2,
		/// <summary>
		/// Indicates version 4.
		/// </summary>
		Version4 = 3,
		/// <summary>
		/// Indicates version 5.
		/// </summary>
		Version5 = 4,
		/// <summary>
		/// Indicates version 6.
		/// </summary>
		Version6 = 5,
		/// <summary>
		/// Indicates version 7.
		/// </summary>
		Version7 = 6,
		/// <summary>
		/// Indicates version 8.
		/// </summary>
		Version8 = 7,
		/// <summary>
		/// Indicates version 9.
		/// </summary>
		Version9 = 8,
		/// <summary>
		/// Indicates version 10.
		/// </summary>
		Version10 = 9,
		/// <summary>
		/// Indicates version 11.
		/// </summary>
		Version11 = 10,
		/// <summary>
		/// Indicates version 12.
		/// </summary>
		Version12 = 11,
		/// <summary>
		/// Indicates version 13.
		/// </summary>
		Version13 = 12,
		/// <summary>
		/// Indicates version 14.
		/// </summary>
		Version14 = 13,
		/// <summary>
		/// Indicates version 15.
		/// </summary>
		Version15 = 14,
		/// <summary>
		/// Indicates version 16.
		/// </summary>
		Version16 = 15,
		/// <summary>
		/// Indicates version 17.
		/// </summary>
		Version17 = 16,
		/// <summary>
		/// Indicates version 18.
		/// </summary>
		Version18 = 17,
		/// <summary>
		/// Indicates version 19.
		/// </summary>
		Version19 = 18,
		/// <summary>
		/// Indicates version 20.
		/// </summary>
		Version20 = 19,
		/// <summary>
		/// Indicates version 21.
		/// </summary>
		Version21 = 20,
		/// <summary>
		/// Indicates version 22.
		/// </summary>
		Version22 = 21,
		/// <summary>
		/// Indicates version 23.
		/// </summary>
		Version23 = 22,
		/// <summary>
		/// Indicates version 24.
		/// </summary>
		Version24 = 23,
		/// <summary>
		/// Indicates version 25.
		/// </summary>
		Version25 = 24,
		/// <summary>
		/// Indicates version 26.
		/// </summary>
		Version26 = 25,
		/// <summary>
		/// Indicates version 27.
		/// </summary>
		Version27 = 26,
		/// <summary>
		/// Indicates version 28.
		/// </summary>
		Version28 = 27,
		/// <summary>
		/// Indicates version 29.
		/// </summary>
		Version29 = 28,
		/// <summary>
		/// Indicates version 30.
		/// </summary>
		Version30 = 29,
		/// <summary>
		/// Indicates version 31.
		/// </summary>
		Version31 = 30,
		/// <summary>
		/// Indicates version 32.
		/// </summary>
		Version32 = 31,
		/// <summary>
		/// Indicates version 33.
		/// </summary>
		Version33 = 32,
		/// <summary>
		/// Indicates version 34.
		/// </summary>
		Version34 = 33,
		/// <summary>
		/// Indicates version 35.
		/// </summary>
		Version35 = 34,
		/// <summary>
		/// Indicates version 36.
		/// </summary>
		Version36 = 35,
		/// <summary>
		/// Indicates version 37.
		/// </summary>
		Version37 = 36,
		/// <summary>
		/// Indicates version 38.
		/// </summary>
		Version38 = 37,
		/// <summary>
		/// Indicates version 39.
		/// </summary>
		Version39 = 38,
		/// <summary>
		/// Indicates version 40.
		/// </summary>
		Version40 = 39
	}
}
