using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.BarCode {
	/// <summary>
	/// Represents the QR Code symbology (ISO/IEC 18004), which encodes its value as a square grid of cells.
	/// </summary>
	/// <remarks>
	/// This part holds the properties, the tables of the standard and the steps that <c>Generate</c> runs:
	/// mode and version selection, bit stream, padding, Reed-Solomon error correction, interleaving,
	/// function patterns, masks and mask scoring.
	/// </remarks>
	public partial class QrCodeSymbology {

		/// <summary>
		/// The characters of the alphanumeric mode, in the order of their values.
		/// </summary>
		private const String AlphanumericCharacters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ $%*+-./:";

		/// <summary>
		/// Identifies the <see cref="EncodingMode"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty EncodingModeProperty = DependencyProperty.Register("EncodingMode", typeof(QrEncodingMode?), typeof(QrCodeSymbology), new PropertyMetadata(null, new PropertyChangedCallback(QrCodeSymbology.OnGenerationPropertyChanged)));

		/// <summary>
		/// Identifies the <see cref="ErrorCorrectionLevel"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ErrorCorrectionLevelProperty = DependencyProperty.Register("ErrorCorrectionLevel", typeof(QrErrorCorrectionLevel), typeof(QrCodeSymbology), new PropertyMetadata(QrErrorCorrectionLevel.M, new PropertyChangedCallback(QrCodeSymbology.OnGenerationPropertyChanged)));

		/// <summary>
		/// Identifies the <see cref="MaskIndex"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MaskIndexProperty = DependencyProperty.Register("MaskIndex", typeof(Int32?), typeof(QrCodeSymbology), new PropertyMetadata(null, new PropertyChangedCallback(QrCodeSymbology.OnGenerationPropertyChanged)), new ValidateValueCallback(QrCodeSymbology.IsValidMaskIndex));

		/// <summary>
		/// Identifies the <see cref="Version"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty VersionProperty = DependencyProperty.Register("Version", typeof(QrVersion?), typeof(QrCodeSymbology), new PropertyMetadata(null, new PropertyChangedCallback(QrCodeSymbology.OnGenerationPropertyChanged)));

		// Version number of each version.
		private static readonly Dictionary<QrVersion, Int32> versionNumbers = QrCodeSymbology.CreateVersionNumberTable();

		// 18-bit version information of the versions 7 to 40: the version number in the upper 6 bits and
		// its BCH (18, 6) code in the lower 12.
		private static readonly Dictionary<QrVersion, Int32> versionInformationCodes = QrCodeSymbology.CreateVersionInformationTable();

		// 15-bit format information, indexed by (error correction bits << 3) | mask: the 5 data bits, their
		// BCH (15, 5) code, XORed with 101010000010010.
		private static readonly Int32[] formatInformationCodes = QrCodeSymbology.CreateFormatInformationTable();

		// Alignment pattern centre coordinates of each version (index = version number - 1); a row ends at
		// its first null entry.
		[SuppressMessage("Microsoft.Performance", "CA1814:PreferJaggedArraysOverMultidimensional", MessageId = "Member")]
		private static readonly Int32?[,] alignmentCentres = QrCodeSymbology.CreateAlignmentTable();

		// Error correction codewords per block, by error correction level (L, M, Q, H) and version number - 1.
		[SuppressMessage("Microsoft.Performance", "CA1814:PreferJaggedArraysOverMultidimensional", MessageId = "Member")]
		private static readonly Int32[,] errorCorrectionCodewordsPerBlock = {
			{  7, 10, 15, 20, 26, 18, 20, 24, 30, 18, 20, 24, 26, 30, 22, 24, 28, 30, 28, 28, 28, 28, 30, 30, 26, 28, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30 },
			{ 10, 16, 26, 18, 24, 16, 18, 22, 22, 26, 30, 22, 22, 24, 24, 28, 28, 26, 26, 26, 26, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28 },
			{ 13, 22, 18, 26, 18, 24, 18, 22, 20, 24, 28, 26, 24, 20, 30, 24, 28, 28, 26, 30, 28, 30, 30, 30, 30, 28, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30 },
			{ 17, 28, 22, 16, 22, 28, 26, 26, 24, 28, 24, 28, 22, 24, 24, 30, 28, 28, 26, 28, 30, 24, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30, 30 }
		};

		// Error correction blocks, by error correction level (L, M, Q, H) and version number - 1.
		[SuppressMessage("Microsoft.Performance", "CA1814:PreferJaggedArraysOverMultidimensional", MessageId = "Member")]
		private static readonly Int32[,] errorCorrectionBlockCounts = {
			{ 1, 1, 1, 1, 1, 2, 2, 2, 2, 4, 4, 4, 4, 4, 6, 6, 6, 6, 7, 8, 8, 9, 9, 10, 12, 12, 12, 13, 14, 15, 16, 17, 18, 19, 19, 20, 21, 22, 24, 25 },
			{ 1, 1, 1, 2, 2, 4, 4, 4, 5, 5, 5, 8, 9, 9, 10, 10, 11, 13, 14, 16, 17, 17, 18, 20, 21, 23, 25, 26, 28, 29, 31, 33, 35, 37, 38, 40, 43, 45, 47, 49 },
			{ 1, 1, 2, 2, 4, 4, 6, 6, 8, 8, 8, 10, 12, 16, 12, 17, 16, 18, 21, 20, 23, 23, 25, 27, 29, 34, 34, 35, 38, 40, 43, 45, 48, 51, 53, 56, 59, 62, 65, 68 },
			{ 1, 1, 2, 4, 4, 4, 5, 6, 8, 8, 11, 11, 16, 16, 18, 16, 19, 21, 25, 25, 25, 34, 30, 32, 35, 37, 40, 42, 45, 48, 51, 54, 57, 60, 63, 66, 70, 74, 77, 81 }
		};

		// Exponents and logarithms of GF(256) with the primitive polynomial x^8 + x^4 + x^3 + x^2 + 1.
		private static readonly Byte[] galoisExponents = new Byte[512];
		private static readonly Int32[] galoisLogarithms = new Int32[256];

		/// <summary>
		/// Initializes the <see cref="QrCodeSymbology"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static QrCodeSymbology() {
			Int32 value = 1;
			for (Int32 i = 0; i < 255; i++) {
				galoisExponents[i] = (Byte)value;
				galoisLogarithms[value] = i;
				value <<= 1;
				if (value > 0xFF)
					value ^= 0x11D;
			}
			for (Int32 i = 255; i < 512; i++)
				galoisExponents[i] = galoisExponents[i - 255];

			// The quiet zone is measured in cells, so a new cell size encodes again
			Grid2DBarCodeSymbology.CellSizeProperty.OverrideMetadata(typeof(QrCodeSymbology), new PropertyMetadata(4.0, new PropertyChangedCallback(QrCodeSymbology.OnGenerationPropertyChanged)));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QrCodeSymbology"/> class.
		/// </summary>
		public QrCodeSymbology() {
		}

		/////////////////////////////////////////////////////////////////////////////////////////////////////
		// TABLES
		/////////////////////////////////////////////////////////////////////////////////////////////////////

		private static Dictionary<QrVersion, Int32> CreateVersionNumberTable() {
			Dictionary<QrVersion, Int32> table = new Dictionary<QrVersion, Int32>();
			for (Int32 i = 1; i <= 40; i++)
				table.Add((QrVersion)(i - 1), i);
			return table;
		}

		private static Dictionary<QrVersion, Int32> CreateVersionInformationTable() {
			Dictionary<QrVersion, Int32> table = new Dictionary<QrVersion, Int32>();
			for (Int32 i = 7; i <= 40; i++) {
				// Remainder of the version number times x^12 divided by the generator 1111100100101
				Int32 remainder = i;
				for (Int32 k = 0; k < 12; k++)
					remainder = (remainder << 1) ^ (((remainder >> 11) & 1) * 0x1F25);
				table.Add((QrVersion)(i - 1), (i << 12) | (remainder & 0xFFF));
			}
			return table;
		}

		private static Int32[] CreateFormatInformationTable() {
			Int32[] table = new Int32[32];
			for (Int32 data = 0; data < 32; data++) {
				// Remainder of the data bits times x^10 divided by the generator 10100110111
				Int32 remainder = data;
				for (Int32 k = 0; k < 10; k++)
					remainder = (remainder << 1) ^ (((remainder >> 9) & 1) * 0x537);
				table[data] = ((data << 10) | (remainder & 0x3FF)) ^ 0x5412;
			}
			return table;
		}

		private static Int32?[,] CreateAlignmentTable() {
			Int32?[,] table = new Int32?[40, 7];
			for (Int32 version = 2; version <= 40; version++) {
				// The centres run from 6 to dimension - 7 in even, equal steps; only the step after 6 may be
				// shorter.
				Int32 count = (version / 7) + 2;
				Int32 step = (((version * 8) + (count * 3) + 5) / ((count * 4) - 4)) * 2;
				table[version - 1, 0] = 6;
				Int32 position = (4 * version) + 17 - 7;
				for (Int32 i = count - 1; i >= 1; i--) {
					table[version - 1, i] = position;
					position -= step;
				}
			}
			return table;
		}

		/// <summary>
		/// Returns the number of codewords, data and error correction together, of the specified version.
		/// </summary>
		/// <param name="versionNumber">The version number, 1 to 40.</param>
		/// <returns>The number of codewords.</returns>
		private static Int32 GetTotalCodewordCount(Int32 versionNumber) {
			// All modules but the function patterns, the format and the version information
			Int32 moduleCount = (((16 * versionNumber) + 128) * versionNumber) + 64;
			if (versionNumber >= 2) {
				Int32 alignmentCount = (versionNumber / 7) + 2;
				moduleCount -= (((25 * alignmentCount) - 10) * alignmentCount) - 55;
				if (versionNumber >= 7)
					moduleCount -= 36;
			}
			return moduleCount / 8;
		}

		/// <summary>
		/// Returns the number of data codewords of the specified error correction level and version.
		/// </summary>
		/// <param name="level">The error correction level.</param>
		/// <param name="versionNumber">The version number, 1 to 40.</param>
		/// <returns>The number of data codewords.</returns>
		private static Int32 GetDataCodewordCount(QrErrorCorrectionLevel level, Int32 versionNumber) {
			return QrCodeSymbology.GetTotalCodewordCount(versionNumber) - (errorCorrectionCodewordsPerBlock[(Int32)level, versionNumber - 1] * errorCorrectionBlockCounts[(Int32)level, versionNumber - 1]);
		}

		/// <summary>
		/// Returns the length in bits of the character count indicator.
		/// </summary>
		/// <param name="encodingMode">The encoding mode.</param>
		/// <param name="versionNumber">The version number, 1 to 40.</param>
		/// <returns>The length in bits.</returns>
		private static Int32 GetCharacterCountBitLength(QrEncodingMode encodingMode, Int32 versionNumber) {
			Int32 range = (versionNumber <= 9 ? 0 : (versionNumber <= 26 ? 1 : 2));
			switch (encodingMode) {
				case QrEncodingMode.Numeric:
					return 10 + (2 * range);
				case QrEncodingMode.Alphanumeric:
					return 9 + (2 * range);
				case QrEncodingMode.Kanji:
					return 8 + (2 * range);
				default:
					return (range == 0 ? 8 : 16);
			}
		}

		/////////////////////////////////////////////////////////////////////////////////////////////////////
		// ENCODING
		/////////////////////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Returns the bytes of the value in the byte or kanji mode.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="encodingMode">The encoding mode.</param>
		/// <returns>The bytes: ISO/IEC 8859-1 in the byte mode, Shift JIS in the kanji mode.</returns>
		private static Byte[] GetBytes(String value, QrEncodingMode encodingMode) {
			if (encodingMode == QrEncodingMode.Kanji) {
				Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
				Encoding shiftJis = Encoding.GetEncoding(932);
				List<Byte> bytes = new List<Byte>(value.Length * 2);
				foreach (Char c in value) {
					Byte[] characterBytes = shiftJis.GetBytes(c.ToString());
					if (characterBytes.Length != 2)
						throw new ArgumentException(null, "value");
					bytes.AddRange(characterBytes);
				}
				return bytes.ToArray();
			}
			return Encoding.Latin1.GetBytes(value);
		}

		/// <summary>
		/// Returns the number of data bits the value takes in the encoding mode, without the mode and
		/// character count indicators.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="encodingMode">The encoding mode.</param>
		/// <returns>The number of data bits.</returns>
		private static Int32 GetDataBitLength(String value, QrEncodingMode encodingMode) {
			Int32 length = value.Length;
			switch (encodingMode) {
				case QrEncodingMode.Numeric:
					return (10 * (length / 3)) + ((length % 3) == 0 ? 0 : ((length % 3) == 1 ? 4 : 7));
				case QrEncodingMode.Alphanumeric:
					return (11 * (length / 2)) + (6 * (length % 2));
				case QrEncodingMode.Kanji:
					return 13 * (QrCodeSymbology.GetBytes(value, encodingMode).Length / 2);
				default:
					return 8 * QrCodeSymbology.GetBytes(value, encodingMode).Length;
			}
		}

		/// <summary>
		/// Returns the smallest encoding mode that holds every character of the value: numeric, alphanumeric
		/// or byte.
		/// </summary>
		/// <param name="value">The upper-case value.</param>
		/// <returns>The encoding mode.</returns>
		private QrEncodingMode GetEncodingMode(String value) {
			Boolean isNumeric = true;
			foreach (Char c in value) {
				if (AlphanumericCharacters.IndexOf(c) == -1)
					return QrEncodingMode.Binary;
				if ((c < '0') || (c > '9'))
					isNumeric = false;
			}
			return (isNumeric ? QrEncodingMode.Numeric : QrEncodingMode.Alphanumeric);
		}

		/// <summary>
		/// Returns the smallest version whose data capacity holds the value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="level">The error correction level.</param>
		/// <param name="encodingMode">The encoding mode.</param>
		/// <returns>The version.</returns>
		/// <exception cref="ArgumentException">The value does not fit in version 40.</exception>
		private QrVersion GetVersion(String value, QrErrorCorrectionLevel level, QrEncodingMode encodingMode) {
			Int32 dataBitLength = QrCodeSymbology.GetDataBitLength(value, encodingMode);
			for (Int32 versionNumber = 1; versionNumber <= 40; versionNumber++) {
				Int32 bitLength = 4 + QrCodeSymbology.GetCharacterCountBitLength(encodingMode, versionNumber) + dataBitLength;
				if (bitLength <= 8 * QrCodeSymbology.GetDataCodewordCount(level, versionNumber))
					return (QrVersion)(versionNumber - 1);
			}
			throw new ArgumentException(null, "value");
		}

		/// <summary>
		/// Returns the bit stream of the value as chunks of (bits, bit count): the mode indicator, the
		/// character count indicator, the data and the terminator.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="encodingMode">The encoding mode.</param>
		/// <param name="level">The error correction level.</param>
		/// <param name="version">The version.</param>
		/// <returns>The chunks, in stream order.</returns>
		/// <exception cref="ArgumentException">The value does not fit in the version.</exception>
		private List<Tuple<UInt32, Int32>> GetSourceChunkList(String value, QrEncodingMode encodingMode, QrErrorCorrectionLevel level, QrVersion version) {
			Int32 versionNumber = versionNumbers[version];
			List<Tuple<UInt32, Int32>> chunkList = new List<Tuple<UInt32, Int32>>();

			// Mode indicator: 0001 numeric, 0010 alphanumeric, 0100 byte, 1000 kanji
			chunkList.Add(new Tuple<UInt32, Int32>((UInt32)(1 << (Int32)encodingMode), 4));

			Int32 countBitLength = QrCodeSymbology.GetCharacterCountBitLength(encodingMode, versionNumber);
			switch (encodingMode) {
				case QrEncodingMode.Numeric:
					chunkList.Add(new Tuple<UInt32, Int32>((UInt32)value.Length, countBitLength));
					// Groups of three digits in 10 bits; a last group of two in 7 bits, of one in 4
					for (Int32 i = 0; i < value.Length; i += 3) {
						Int32 groupLength = Math.Min(3, value.Length - i);
						UInt32 group = 0;
						for (Int32 k = 0; k < groupLength; k++)
							group = (group * 10) + (UInt32)(value[i + k] - '0');
						chunkList.Add(new Tuple<UInt32, Int32>(group, (3 * groupLength) + 1));
					}
					break;
				case QrEncodingMode.Alphanumeric:
					chunkList.Add(new Tuple<UInt32, Int32>((UInt32)value.Length, countBitLength));
					// Pairs as 45 * first + second in 11 bits; a last single character in 6 bits
					for (Int32 i = 0; i < value.Length; i += 2) {
						Int32 first = AlphanumericCharacters.IndexOf(value[i]);
						if (first == -1)
							throw new ArgumentException(null, "value");
						if (i + 1 < value.Length) {
							Int32 second = AlphanumericCharacters.IndexOf(value[i + 1]);
							if (second == -1)
								throw new ArgumentException(null, "value");
							chunkList.Add(new Tuple<UInt32, Int32>((UInt32)((45 * first) + second), 11));
						}
						else
							chunkList.Add(new Tuple<UInt32, Int32>((UInt32)first, 6));
					}
					break;
				case QrEncodingMode.Kanji: {
					Byte[] bytes = QrCodeSymbology.GetBytes(value, encodingMode);
					chunkList.Add(new Tuple<UInt32, Int32>((UInt32)(bytes.Length / 2), countBitLength));
					// Each Shift JIS pair less 0x8140 (or 0xC140 from 0xE040 on), as high * 0xC0 + low in 13 bits
					for (Int32 i = 0; i < bytes.Length; i += 2) {
						Int32 code = (bytes[i] << 8) | bytes[i + 1];
						code -= (code >= 0xE040 ? 0xC140 : 0x8140);
						chunkList.Add(new Tuple<UInt32, Int32>((UInt32)((((code >> 8) & 0xFF) * 0xC0) + (code & 0xFF)), 13));
					}
					break;
				}
				default: {
					Byte[] bytes = QrCodeSymbology.GetBytes(value, encodingMode);
					chunkList.Add(new Tuple<UInt32, Int32>((UInt32)bytes.Length, countBitLength));
					foreach (Byte b in bytes)
						chunkList.Add(new Tuple<UInt32, Int32>(b, 8));
					break;
				}
			}

			Int32 capacity = 8 * QrCodeSymbology.GetDataCodewordCount(level, versionNumber);
			Int32 bitLength = 0;
			foreach (Tuple<UInt32, Int32> chunk in chunkList)
				bitLength += chunk.Item2;
			if (bitLength > capacity)
				throw new ArgumentException(null, "value");

			// Terminator: up to four zero bits, as many as the capacity leaves room for
			Int32 terminatorLength = Math.Min(4, capacity - bitLength);
			if (terminatorLength > 0)
				chunkList.Add(new Tuple<UInt32, Int32>(0, terminatorLength));
			return chunkList;
		}

		/// <summary>
		/// Packs the chunks of a bit stream into bytes, most significant bit first; the last byte is filled
		/// with zero bits.
		/// </summary>
		/// <param name="sourceTupleList">The chunks of (bits, bit count).</param>
		/// <returns>The data codewords.</returns>
		private static List<Byte> GetSourceList(List<Tuple<UInt32, Int32>> sourceTupleList) {
			List<Byte> sourceList = new List<Byte>();
			Int32 current = 0;
			Int32 currentLength = 0;
			foreach (Tuple<UInt32, Int32> chunk in sourceTupleList) {
				for (Int32 i = chunk.Item2 - 1; i >= 0; i--) {
					current = (current << 1) | (Int32)((chunk.Item1 >> i) & 1);
					if (++currentLength == 8) {
						sourceList.Add((Byte)current);
						current = 0;
						currentLength = 0;
					}
				}
			}
			if (currentLength > 0)
				sourceList.Add((Byte)(current << (8 - currentLength)));
			return sourceList;
		}

		/// <summary>
		/// Fills the data codewords up to the capacity of the version with the pad codewords 11101100 and
		/// 00010001 in turn.
		/// </summary>
		/// <param name="sourceList">The data codewords.</param>
		/// <param name="level">The error correction level.</param>
		/// <param name="version">The version.</param>
		private static void AddPadding(List<Byte> sourceList, QrErrorCorrectionLevel level, QrVersion version) {
			Int32 dataCodewordCount = QrCodeSymbology.GetDataCodewordCount(level, versionNumbers[version]);
			for (Int32 i = 0; sourceList.Count < dataCodewordCount; i++)
				sourceList.Add((i % 2) == 0 ? (Byte)0xEC : (Byte)0x11);
		}

		/// <summary>
		/// Splits the data codewords into the error correction blocks of the version: the shorter blocks
		/// first, then those one codeword longer.
		/// </summary>
		/// <param name="sourceList">The padded data codewords.</param>
		/// <param name="level">The error correction level.</param>
		/// <param name="version">The version.</param>
		/// <returns>The blocks, each with its number of error correction codewords.</returns>
		private List<Tuple<List<Byte>, Int32>> GetBlockTupleList(List<Byte> sourceList, QrErrorCorrectionLevel level, QrVersion version) {
			Int32 versionNumber = versionNumbers[version];
			Int32 blockCount = errorCorrectionBlockCounts[(Int32)level, versionNumber - 1];
			Int32 errorCorrectionLength = errorCorrectionCodewordsPerBlock[(Int32)level, versionNumber - 1];
			Int32 totalCodewordCount = QrCodeSymbology.GetTotalCodewordCount(versionNumber);
			Int32 shortBlockCount = blockCount - (totalCodewordCount % blockCount);
			Int32 shortBlockDataLength = (totalCodewordCount / blockCount) - errorCorrectionLength;

			List<Tuple<List<Byte>, Int32>> blockTupleList = new List<Tuple<List<Byte>, Int32>>(blockCount);
			Int32 index = 0;
			for (Int32 i = 0; i < blockCount; i++) {
				Int32 dataLength = shortBlockDataLength + (i < shortBlockCount ? 0 : 1);
				blockTupleList.Add(new Tuple<List<Byte>, Int32>(sourceList.GetRange(index, dataLength), errorCorrectionLength));
				index += dataLength;
			}
			return blockTupleList;
		}

		/// <summary>
		/// Returns the Reed-Solomon error correction codewords of each block.
		/// </summary>
		/// <param name="blockTupleList">The blocks, each with its number of error correction codewords.</param>
		/// <returns>The error correction codewords, one list per block.</returns>
		private static List<List<Byte>> GetBlockList(List<Tuple<List<Byte>, Int32>> blockTupleList) {
			List<List<Byte>> blockList = new List<List<Byte>>(blockTupleList.Count);
			Byte[] generator = null;
			foreach (Tuple<List<Byte>, Int32> blockTuple in blockTupleList) {
				if ((generator == null) || (generator.Length != blockTuple.Item2))
					generator = QrCodeSymbology.GetGeneratorPolynomial(blockTuple.Item2);

				// Remainder of the data polynomial times x^n divided by the generator polynomial
				Byte[] remainder = new Byte[blockTuple.Item2];
				foreach (Byte data in blockTuple.Item1) {
					Byte factor = (Byte)(data ^ remainder[0]);
					Array.Copy(remainder, 1, remainder, 0, remainder.Length - 1);
					remainder[remainder.Length - 1] = 0;
					for (Int32 i = 0; i < remainder.Length; i++)
						remainder[i] ^= QrCodeSymbology.Multiply(generator[i], factor);
				}
				blockList.Add(new List<Byte>(remainder));
			}
			return blockList;
		}

		/// <summary>
		/// Returns the coefficients, highest power first and without the leading 1, of the generator
		/// polynomial (x - a^0)(x - a^1)...(x - a^(degree - 1)).
		/// </summary>
		/// <param name="degree">The number of error correction codewords.</param>
		/// <returns>The coefficients.</returns>
		private static Byte[] GetGeneratorPolynomial(Int32 degree) {
			Byte[] coefficients = new Byte[degree];
			coefficients[degree - 1] = 1;
			Byte root = 1;
			for (Int32 i = 0; i < degree; i++) {
				for (Int32 k = 0; k < degree; k++) {
					coefficients[k] = QrCodeSymbology.Multiply(coefficients[k], root);
					if (k + 1 < degree)
						coefficients[k] ^= coefficients[k + 1];
				}
				root = QrCodeSymbology.Multiply(root, 2);
			}
			return coefficients;
		}

		/// <summary>
		/// Multiplies two elements of GF(256).
		/// </summary>
		private static Byte Multiply(Byte x, Byte y) {
			if ((x == 0) || (y == 0))
				return 0;
			return galoisExponents[galoisLogarithms[x] + galoisLogarithms[y]];
		}

		/// <summary>
		/// Interleaves the blocks: the data codewords column by column over the blocks, then the error
		/// correction codewords the same way.
		/// </summary>
		/// <param name="blockTupleList">The data blocks.</param>
		/// <param name="blockList">The error correction codewords of each block.</param>
		/// <returns>The codewords in placement order.</returns>
		private static List<Byte> GetCodewordList(List<Tuple<List<Byte>, Int32>> blockTupleList, List<List<Byte>> blockList) {
			List<Byte> codewordList = new List<Byte>();
			Int32 maximumDataLength = 0;
			foreach (Tuple<List<Byte>, Int32> blockTuple in blockTupleList)
				maximumDataLength = Math.Max(maximumDataLength, blockTuple.Item1.Count);
			for (Int32 i = 0; i < maximumDataLength; i++) {
				foreach (Tuple<List<Byte>, Int32> blockTuple in blockTupleList) {
					if (i < blockTuple.Item1.Count)
						codewordList.Add(blockTuple.Item1[i]);
				}
			}

			Int32 maximumErrorCorrectionLength = 0;
			foreach (List<Byte> block in blockList)
				maximumErrorCorrectionLength = Math.Max(maximumErrorCorrectionLength, block.Count);
			for (Int32 i = 0; i < maximumErrorCorrectionLength; i++) {
				foreach (List<Byte> block in blockList) {
					if (i < block.Count)
						codewordList.Add(block[i]);
				}
			}
			return codewordList;
		}

		/////////////////////////////////////////////////////////////////////////////////////////////////////
		// LAYOUT
		/////////////////////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Draws a 7x7 finder pattern: a dark ring, a light ring and a dark 3x3 centre.
		/// </summary>
		/// <param name="data">The module matrix.</param>
		/// <param name="x">The first index of the top-left module.</param>
		/// <param name="y">The second index of the top-left module.</param>
		[SuppressMessage("Microsoft.Performance", "CA1814:PreferJaggedArraysOverMultidimensional", MessageId = "0#")]
		private static void InsertFinderPatterns(Boolean[,] data, Int32 x, Int32 y) {
			for (Int32 i = 0; i < 7; i++) {
				for (Int32 k = 0; k < 7; k++) {
					Boolean isRing = ((i == 0) || (i == 6) || (k == 0) || (k == 6));
					Boolean isCentre = ((i >= 2) && (i <= 4) && (k >= 2) && (k <= 4));
					data[x + i, y + k] = (isRing || isCentre);
				}
			}
		}

		/// <summary>
		/// Draws a 5x5 alignment pattern: a dark ring, a light ring and a dark centre module.
		/// </summary>
		/// <param name="data">The module matrix.</param>
		/// <param name="x">The first index of the top-left module.</param>
		/// <param name="y">The second index of the top-left module.</param>
		[SuppressMessage("Microsoft.Performance", "CA1814:PreferJaggedArraysOverMultidimensional", MessageId = "0#")]
		private static void InsertAlignmentPattern(Boolean[,] data, Int32 x, Int32 y) {
			for (Int32 i = 0; i < 5; i++) {
				for (Int32 k = 0; k < 5; k++)
					data[x + i, y + k] = ((i == 0) || (i == 4) || (k == 0) || (k == 4) || ((i == 2) && (k == 2)));
			}
		}

		/// <summary>
		/// Returns whether a mask inverts the module at the specified row and column.
		/// </summary>
		/// <param name="maskIndex">The mask, 0 to 7.</param>
		/// <param name="row">The row.</param>
		/// <param name="column">The column.</param>
		/// <returns><c>true</c> if the module is inverted.</returns>
		private static Boolean GetMask(Int32 maskIndex, Int32 row, Int32 column) {
			switch (maskIndex) {
				case 0:
					return ((row + column) % 2) == 0;
				case 1:
					return (row % 2) == 0;
				case 2:
					return (column % 3) == 0;
				case 3:
					return ((row + column) % 3) == 0;
				case 4:
					return (((row / 2) + (column / 3)) % 2) == 0;
				case 5:
					return (((row * column) % 2) + ((row * column) % 3)) == 0;
				case 6:
					return ((((row * column) % 2) + ((row * column) % 3)) % 2) == 0;
				default:
					return ((((row + column) % 2) + ((row * column) % 3)) % 2) == 0;
			}
		}

		/// <summary>
		/// Returns the penalty score of a masked symbol: runs of five or more modules of one colour, 2x2
		/// blocks of one colour, finder-like 1:1:3:1:1 patterns and the imbalance of dark and light modules.
		/// The mask with the lowest score is preferred.
		/// </summary>
		/// <param name="data">The module matrix.</param>
		/// <returns>The penalty score.</returns>
		[SuppressMessage("Microsoft.Performance", "CA1814:PreferJaggedArraysOverMultidimensional", MessageId = "0#")]
		private static Int32 GetPenaltyScore(Boolean[,] data) {
			Int32 dimension = data.GetLength(0);
			Int32 penalty = 0;
			Int32 darkCount = 0;

			for (Int32 i = 0; i < dimension; i++) {
				// Runs in row i and in column i: 3 points for five modules, 1 more for each further one
				Int32 rowRun = 1;
				Int32 columnRun = 1;
				for (Int32 k = 1; k <= dimension; k++) {
					if ((k < dimension) && (data[i, k] == data[i, k - 1]))
						rowRun++;
					else {
						if (rowRun >= 5)
							penalty += rowRun - 2;
						rowRun = 1;
					}
					if ((k < dimension) && (data[k, i] == data[k - 1, i]))
						columnRun++;
					else {
						if (columnRun >= 5)
							penalty += columnRun - 2;
						columnRun = 1;
					}
				}

				// Dark-light-dark-dark-dark-light-dark with four light modules before or after: 40 points
				for (Int32 k = 0; k + 11 <= dimension; k++) {
					if (QrCodeSymbology.IsFinderLike(data, i, k, true))
						penalty += 40;
					if (QrCodeSymbology.IsFinderLike(data, i, k, false))
						penalty += 40;
				}

				for (Int32 k = 0; k < dimension; k++) {
					if (data[i, k])
						darkCount++;
					// Blocks of 2x2 modules of one colour: 3 points each
					if ((i + 1 < dimension) && (k + 1 < dimension) && (data[i, k] == data[i + 1, k]) && (data[i, k] == data[i, k + 1]) && (data[i, k] == data[i + 1, k + 1]))
						penalty += 3;
				}
			}

			// 10 points for each full 5% that the dark share differs from 50%
			Int32 totalCount = dimension * dimension;
			penalty += 10 * (Math.Abs((darkCount * 100 / totalCount) - 50) / 5);
			return penalty;
		}

		/// <summary>
		/// Returns whether the 11 modules from the specified position match 10111010000 or 00001011101.
		/// </summary>
		private static Boolean IsFinderLike(Boolean[,] data, Int32 line, Int32 start, Boolean isRow) {
			const String Pattern = "10111010000";
			Boolean isForward = true;
			Boolean isBackward = true;
			for (Int32 k = 0; k < 11; k++) {
				Boolean isDark = (isRow ? data[line, start + k] : data[start + k, line]);
				if (isDark != (Pattern[k] == '1'))
					isForward = false;
				if (isDark != (Pattern[10 - k] == '1'))
					isBackward = false;
			}
			return isForward || isBackward;
		}

		/////////////////////////////////////////////////////////////////////////////////////////////////////
		// PROPERTIES
		/////////////////////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Creates a new instance of the <see cref="QrCodeSymbology"/> class.
		/// </summary>
		/// <returns>The new instance.</returns>
		protected override Freezable CreateInstanceCore() {
			return new QrCodeSymbology();
		}

		private static Boolean IsValidMaskIndex(Object value) {
			Int32? maskIndex = (Int32?)value;
			return (maskIndex == null) || ((maskIndex.Value >= 0) && (maskIndex.Value <= 7));
		}

		private static void OnGenerationPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((QrCodeSymbology)d).Generate();
		}
	}
}
