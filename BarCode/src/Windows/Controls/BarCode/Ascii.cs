namespace QuaneniaSoftware.Windows.Controls.BarCode
{
	/// <summary>
	/// Represents an ASCII value.
	/// </summary>
	internal enum Ascii
	{
		/// <summary>
		/// Represents the ASCII value for "(null)".
		/// </summary>
		Null = 0x00, // Null
		/// <summary>
		/// Represents the ASCII value for "(start of heading)".
		/// </summary>
		StartOfHeading = 0x01, // SOH
		/// <summary>
		/// Represents the ASCII value for "(start of text)".
		/// </summary>
		StartOfText = 0x02, // STX
		/// <summary>
		/// Represents the ASCII value for "(end of text)".
		/// </summary>
		EndOfText = 0x03, // ETX
		/// <summary>
		/// Represents the ASCII value for "(end of transmission)".
		/// </summary>
		EndOfTransmission = 0x04, // EOT
		/// <summary>
		/// Represents the ASCII value for "(enquiry)".
		/// </summary>
		Enquiry = 0x05, // Enquiry
		/// <summary>
		/// Represents the ASCII value for "(acknowledge)".
		/// </summary>
		Acknowledge = 0x06, // ACK
		/// <summary>
		/// Represents the ASCII value for "Bell".
		/// </summary>
		Bell = 0x07, // Bell
		/// <summary>
		/// Represents the ASCII value for "Backspace".
		/// </summary>
		Backspace = 0x08, // Backspace
		/// <summary>
		/// Represents the ASCII value for "Tab".
		/// </summary>
		Tab = 0x09, // Tab
		/// <summary>
		/// Represents the ASCII value for "Line Feed".
		/// </summary>
		LineFeed = 0x0A, // LF
		/// <summary>
		/// Represents the ASCII value for "(vertical tab)".
		/// </summary>
		VerticalTab = 0x0B, // VT
		/// <summary>
		/// Represents the ASCII value for "(form feed)".
		/// </summary>
		FormFeed = 0x0C, // FF
		/// <summary>
		/// Represents the ASCII value for "Carriage Return".
		/// </summary>
		CarriageReturn = 0x0D, // CR
		/// <summary>
		/// Represents the ASCII value for "Shift Out".
		/// </summary>
		ShiftOut = 0x0E, // Shift Out
		/// <summary>
		/// Represents the ASCII value for "Shift In".
		/// </summary>
		ShiftIn = 0x0F, // Shift In
		/// <summary>
		/// Represents the ASCII value for "Data Link Escape".
		/// </summary>
		DataLinkEscape = 0x10, // DLE
		/// <summary>
		/// Represents the ASCII value for "(device control 1)".
		/// </summary>
		DeviceControl1 = 0x11, // DC1
		/// <summary>
		/// Represents the ASCII value for "(device control 2)".
		/// </summary>
		DeviceControl2 = 0x12, // DC2
		/// <summary>
		/// Represents the ASCII value for "(device control 3)".
		/// </summary>
		DeviceControl3 = 0x13, // DC3
		/// <summary>
		/// Represents the ASCII value for "(device control 4)".
		/// </summary>
		DeviceControl4 = 0x14, // DC4
		/// <summary>
		/// Represents the ASCII value for "(negative acknowledge)".
		/// </summary>
		NegativeAcknowledge = 0x15, // NAK
		/// <summary>
		/// Represents the ASCII value for "(synchronous idle)".
		/// </summary>
		SynchronousIdle = 0x16, // Syn
		/// <summary>
		/// Represents the ASCII value for "(end of trans. block)".
		/// </summary>
		EndOfTransmissionBlock = 0x17, // ETB
		/// <summary>
		/// Represents the ASCII value for "(cancel)".
		/// </summary>
		Cancel = 0x18, // Cancel
		/// <summary>
		/// Represents the ASCII value for "(end of medium)".
		/// </summary>
		EndOfMedium = 0x19, // EM
		/// <summary>
		/// Represents the ASCII value for "Substitute".
		/// </summary>
		Substitute = 0x1A, // Substitute
		/// <summary>
		/// Represents the ASCII value for "Escape".
		/// </summary>
		Escape = 0x1B, // Escape
		/// <summary>
		/// Represents the ASCII value for "(file separator)".
		/// </summary>
		FileSeparator = 0x1C, // File Separator
		/// <summary>
		/// Represents the ASCII value for "(group separator)".
		/// </summary>
		GroupSeparator = 0x1D, // Group Separator
		/// <summary>
		/// Represents the ASCII value for "(record separator)".
		/// </summary>
		RecordSeparator = 0x1E, // Record Separator
		/// <summary>
		/// Represents the ASCII value for "(unit separator)".
		/// </summary>
		UnitSeparator = 0x1F, // Unit Separator
		/// <summary>
		/// Represents the ASCII value for " ".
		/// </summary>
		Space = 0x20, // Space
		/// <summary>
		/// Represents the ASCII value for "~".
		/// </summary>
		Tilde = 0x7E, // Tilde
		/// <summary>
		/// Represents the ASCII value for "(del)".
		/// </summary>
		Delete = 0x7F // Delete
	}
}
