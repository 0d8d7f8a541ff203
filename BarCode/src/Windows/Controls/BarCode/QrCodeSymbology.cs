/*
 * Builds a QR code grid from the control's Value and stores it in GridData. The properties wrap
 * dependency properties, and a change to Value runs Generate. Generate fills in the encoding mode
 * and version when they are null and turns the text into codewords through the helper methods. It
 * then lays out the fixed patterns and writes the data bits in a zigzag into eight copies of the
 * grid, one per mask. It adds format and version information to each copy and keeps the copy with
 * the lowest penalty, unless MaskIndex forces one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.BarCode {
	public partial class QrCodeSymbology : Grid2DBarCodeSymbology {

		/// <summary>
		/// Gets or sets the encoding mode.
		/// </summary>
		/// <value>The encoding mode.</value>
		public QrEncodingMode? EncodingMode {
			// A null mode lets Generate choose one from the value with GetEncodingMode.
			get { return (QrEncodingMode?)this.GetValue(QrCodeSymbology.EncodingModeProperty); }
			set { this.SetValue(QrCodeSymbology.EncodingModeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the error correction level.
		/// </summary>
		/// <value>The error correction level.</value>
		public QrErrorCorrectionLevel ErrorCorrectionLevel {
			get { return (QrErrorCorrectionLevel)this.GetValue(QrCodeSymbology.ErrorCorrectionLevelProperty); }
			set { this.SetValue(QrCodeSymbology.ErrorCorrectionLevelProperty, value); }
		}

		/// <summary>
		/// Gets or sets the mask index.
		/// </summary>
		/// <value>The mask index.</value>
		public Int32? MaskIndex {
			// When set, this replaces the penalty-based choice, and Generate uses it to index the
			// eight masked grids, so only 0 to 7 avoid an IndexOutOfRangeException.
			get { return (Int32?)this.GetValue(QrCodeSymbology.MaskIndexProperty); }
			set { this.SetValue(QrCodeSymbology.MaskIndexProperty, value); }
		}

		/// <summary>
		/// Called when the <see cref="BarCodeSymbology.Value"/> property has been changed.
		/// </summary>
		/// <param name="oldValue">The original value.</param>
		/// <param name="newValue">The new value.</param>
		protected override void OnValueChanged(String oldValue, String newValue) {
			// The base handler runs first, and then the whole grid is rebuilt so GridData matches
			// the new value.
			base.OnValueChanged(oldValue, newValue);

			this.Generate();
		}

		/// <summary>
		/// Gets or sets the version.
		/// </summary>
		/// <value>The version.</value>
		public QrVersion? Version {
			// A null version lets GetVersion choose one from the value, level and mode.
			get { return (QrVersion?)this.GetValue(QrCodeSymbology.VersionProperty); }
			set { this.SetValue(QrCodeSymbology.VersionProperty, value); }
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		[SuppressMessage("Microsoft.Performance", "CA1814:PreferJaggedArraysOverMultidimensional", MessageId = "Body")]
		private void Generate() {
			// A null value is encoded as an empty string.
			String value = (this.Value ?? String.Empty);
			QrErrorCorrectionLevel errorCorrectionLevel = this.ErrorCorrectionLevel;
			QrEncodingMode encodingMode = (this.EncodingMode == null ? this.GetEncodingMode(value) : this.EncodingMode.Value);
			// The mode is resolved before the version because GetVersion needs it.
			QrVersion version = (this.Version == null ? this.GetVersion(value, errorCorrectionLevel, encodingMode) : this.Version.Value);
			// The data passes through chunks, a byte list, padding, error-correction blocks and
			// finally the interleaved codeword list.
			List<Tuple<UInt32, Int32>> sourceTupleList = this.GetSourceChunkList(value, encodingMode, errorCorrectionLevel, version);
			List<Byte> sourceList = QrCodeSymbology.GetSourceList(sourceTupleList);
			QrCodeSymbology.AddPadding(sourceList, errorCorrectionLevel, version);

			List<Tuple<List<Byte>, Int32>> blockTupleList = this.GetBlockTupleList(sourceList, errorCorrectionLevel, version);
			List<List<Byte>> blockList = QrCodeSymbology.GetBlockList(blockTupleList);
			List<Byte> codewordList = QrCodeSymbology.GetCodewordList(blockTupleList, blockList);

			// Side length in modules, for example version 1 gives 4*1+17 = 21 and version 7 gives
			// 45.
			Int32 dimension = ((4 * versionNumbers[version]) + 17);
			Int32 versionIndex = (versionNumbers[version] - 1);

			// Set the base result
			this.QuietZoneThickness = new Thickness(4 * this.CellSize);

			// Finder patterns go in three corners, leaving the bottom-right corner free.
			Boolean[,] resultData = new Boolean[dimension, dimension];
			QrCodeSymbology.InsertFinderPatterns(resultData, 0, 0);
			QrCodeSymbology.InsertFinderPatterns(resultData, dimension - 7, 0);
			QrCodeSymbology.InsertFinderPatterns(resultData, 0, dimension - 7);
			// The timing patterns run along row and column 6 between the finders, dark on even
			// indices.
			for (Int32 i = 8; i < dimension - 8; i++) {
				resultData[i, 6] = ((i % 2) == 0);
				resultData[6, i] = ((i % 2) == 0);
			}

			// Alignment patterns
			Int32 alignmentCount = 0;
			// Counts the non-null alignment centres in this version's row of the table.
			while ((alignmentCount < alignmentCentres.GetLength(1)) && alignmentCentres[versionIndex, alignmentCount].HasValue)
				alignmentCount++;
			for (Int32 i = 0; i < alignmentCount; i++) {
				for (Int32 k = 0; k < alignmentCount; k++) {
					// Skips the three centre pairs that would overlap the finder patterns, and the
					// -2 turns a centre into the corner of the 5x5 pattern.
					if ((i == 0 && k == 0) || (i == 0 && k == alignmentCount - 1) || (i == alignmentCount - 1 && k == 0))
						continue;
					QrCodeSymbology.InsertAlignmentPattern(resultData, alignmentCentres[versionIndex, i].Value - 2, alignmentCentres[versionIndex, k].Value - 2);
				}
			}

			// One copy of the base result for each mask
			Boolean[][,] maskedResultDataList = new Boolean[8][,];
			for (Int32 i = 0; i < 8; i++) {
				maskedResultDataList[i] = new Boolean[dimension, dimension];
				// Array.Copy works on rectangular arrays in row-major order, so
				// dimension*dimension copies the whole base grid.
				Array.Copy(resultData, maskedResultDataList[i], dimension * dimension);
			}

			// Add the coordinates
			List<Tuple<Int32, Int32>> coordinateList = new List<Tuple<Int32, Int32>>(dimension * dimension);
			Boolean upward = true;
			Int32 column = (dimension - 2);
			// Row starts one past the bottom, so the first step lands on the corner (dimension-1,
			// dimension-1). Steps then alternate between the right and left column of each pair.
			Int32 row = dimension;
			Int32 columnParity = 0;
			while (true) {
				Boolean isAvailable = true;
				if ((column % 2) != columnParity) {
					column++;
					row += (upward ? -1 : 1);
				}
				else {
					column--;
				}

				// On leaving the top or bottom, the row steps back, the direction flips and the
				// next column pair is used.
				if (row < 0 || row >= dimension) {
					row += (upward ? 1 : -1);
					upward = !upward;
					column -= 2;
					// Column 6 is the timing column, so the walk moves to 5 and flips the parity
					// for the pairs to its left.
					if (column == 6) {
						column--;
						columnParity = 1;
					}
				}

				// Excludes the finder, separator and format areas and timing row 6.
				if ((column < 9 && row < 9) || (column < 9 && row >= dimension - 8) || (column >= dimension - 8 && row < 9) || row == 6)
					isAvailable = false;

				if (version >= QrVersion.Version7) {
					// From version 7 on, the two 6x3 version information blocks are also reserved.
					if (column >= dimension - 11 && column <= dimension - 8 && row >= 0 && row <= 6)
						isAvailable = false;
					if (column >= 0 && column <= 6 && row >= dimension - 11 && row <= dimension - 8)
						isAvailable = false;
				}

				for (Int32 i = 0; i < alignmentCount && isAvailable; i++) {
					for (Int32 k = 0; k < alignmentCount && isAvailable; k++) {
						if ((i == 0 && k == 0) || (i == 0 && k == alignmentCount - 1) || (i == alignmentCount - 1 && k == 0))
							continue;
						if (Math.Abs(column - alignmentCentres[versionIndex, i].Value) <= 2 && Math.Abs(row - alignmentCentres[versionIndex, k].Value) <= 2)
							isAvailable = false;
					}
				}

				// The exit check comes after the step, so the final negative column is never
				// added.
				if (column < 0)
					break;
				if (isAvailable)
					coordinateList.Add(new Tuple<Int32, Int32>(column, row));
			}

			// Interleave the non-functional sections of code
			Int32 index = 0;
			foreach (Byte codeword in codewordList) {
				for (Int32 i = 7; i >= 0; i--) {
					// Bits are placed most significant first. Each one is XORed into all eight
					// mask candidates, and the grids are indexed [row, column].
					Boolean functionalBit = (codeword & (1 << i)) > 0;
					Tuple<Int32, Int32> coordinates = coordinateList[index++];
					for (Int32 j = 0; j < 8; j++) {
						maskedResultDataList[j][coordinates.Item2, coordinates.Item1] = functionalBit ^ QrCodeSymbology.GetMask(j, coordinates.Item2, coordinates.Item1);
					}
				}
			}

			// Fill the remaining modules
			for (Int32 i = index; i < coordinateList.Count; i++) {
				Tuple<Int32, Int32> coordinates = coordinateList[i];
				for (Int32 j = 0; j < 8; j++) {
					maskedResultDataList[j][coordinates.Item2, coordinates.Item1] = QrCodeSymbology.GetMask(j, coordinates.Item2, coordinates.Item1);
				}
			}

			Int32 errorCorrectionBits = 0;
			// These are the two level bits shifted above the three mask bits, so that they form
			// the index into formatInformationCodes. Level M keeps the default 0.
			switch (errorCorrectionLevel) {
				case QrErrorCorrectionLevel.L:
					errorCorrectionBits = 8;
					break;
				case QrErrorCorrectionLevel.Q:
					// For example, level Q with mask 3 gives index 24|3 = 27.
					errorCorrectionBits = 24;
					break;
				case QrErrorCorrectionLevel.H:
					errorCorrectionBits = 16;
					break;
			}

			// Draw format information
			Int32 bestPenalty = Int32.MaxValue;
			Int32 maskIndex = -1;
			for (Int32 i = 0; i < 8; i++) {
				Boolean[,] maskedResultData = maskedResultDataList[i];
				// This dark module is set in every candidate.
				maskedResultData[dimension - 8, 8] = true;

				Int32 formatInformation = formatInformationCodes[errorCorrectionBits | i];
				for (Int32 k = 0; k < 8; k++) {
					Boolean lowBit = ((formatInformation & (1 << k)) > 0);
					maskedResultData[8, dimension - 1 - k] = lowBit;
					// An offset of 1 for k of 6 or more steps over the timing row and column at
					// index 6.
					Int32 offset = (k >= 6 ? 1 : 0);
					maskedResultData[k + offset, 8] = lowBit;
					if (k < 7) {
						// Bits 14 down to 8 go in the second half of each of the two copies of the
						// format information.
						Boolean highBit = ((formatInformation & (1 << (14 - k))) > 0);
						maskedResultData[8, k + offset] = highBit;
						maskedResultData[dimension - 1 - k, 8] = highBit;
					}
				}

				// Version Information
				if (version >= QrVersion.Version7) {
					Int32 versionInformation = versionInformationCodes[version];
					for (Int32 k = 0; k < 18; k++) {
						// Each of the 18 bits maps to one of six blocks and one of three modules.
						// It is written both to the top-right area and, transposed, to the
						// bottom-left area.
						Int32 block = (k / 3);
						Int32 module = (k % 3);
						maskedResultData[block, dimension - 11 + module] = ((versionInformation & (1 << k)) > 0);
						maskedResultData[dimension - 11 + module, block] = ((versionInformation & (1 << k)) > 0);
					}
				}

				Int32 penalty = QrCodeSymbology.GetPenaltyScore(maskedResultData);
				// Because the comparison is strict, a tie keeps the earlier mask.
				if (penalty < bestPenalty) {
					bestPenalty = penalty;
					maskIndex = i;
				}
			}

			// The override is applied only after all eight grids have been built and scored.
			if (this.MaskIndex != null)
				maskIndex = this.MaskIndex.Value;
			this.GridData = maskedResultDataList[maskIndex];
		}

		/// <summary>
		/// This handler ignores its sender and arguments and just rebuilds the grid.
		/// </summary>
		private void Recalculate(object sender, RoutedEventArgs e) => this.Generate();
	}
}
