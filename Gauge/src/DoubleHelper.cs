using System;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Gauge
{
	internal static class DoubleHelper
	{
		// Methods
		public static bool AreClose(double value1, double value2)
		{
			if (value1 == value2) {
				return true;
			}

			// The fixed absolute tolerance of 1E-11 does not scale with magnitude, so two large
			// values that differ only in their last bits can still compare as not close.
			return (Math.Abs(value1 - value2) < 1E-11);
		}

		public static bool Contains(System.Windows.Media.DoubleCollection doubles, double value)
		{
			if (doubles == null)
			{
				return false;
			}

			foreach (double item in doubles)
			{
				if (AreClose(item, value))
				{
					return true;
				}
			}

			return false;
		}

		public static bool RemoveAll(System.Windows.Media.DoubleCollection doubles, System.Windows.Media.DoubleCollection values)
		{
			bool isRemoved = false;
			if ((doubles == null) || (values == null) || (values.Count == 0))
			{
				return isRemoved;
			}

			// Walking backwards keeps the indices still to be visited valid after RemoveAt. Every
			// close match is removed, duplicates included. Returns true if anything was removed.
			for (int index = doubles.Count - 1; index >= 0; index--)
			{
				if (Contains(values, doubles[index]))
				{
					doubles.RemoveAt(index);
					isRemoved = true;
				}
			}

			return isRemoved;
		}

		// Appends the values to the collection; a null collection stays null.
		public static void AppendCollections(System.Windows.Media.DoubleCollection doubles, System.Windows.Media.DoubleCollection values)
		{
			if ((doubles == null) || (values == null))
			{
				return;
			}

			foreach (double value in values)
			{
				doubles.Add(value);
			}
		}

		// Rounds a value to be shown: Round removes floating-point noise (10 places), AlwaysWhole
		// rounds to a whole number, DirectionalAsymmetricTwoPlace rounds halves up to 2 places and
		// HundredThousand rounds to 5 places.
		public static double Round(RoundMode roundMode, double value)
		{
			switch (roundMode)
			{
				case RoundMode.AlwaysWhole:
					return Math.Round(value, MidpointRounding.AwayFromZero);
				case RoundMode.DirectionalAsymmetricTwoPlace:
					return Math.Floor((value * 100d) + 0.5d) / 100d;
				case RoundMode.HundredThousand:
					return Math.Round(value, 5, MidpointRounding.AwayFromZero);
				default:
					return Math.Round(value, 10, MidpointRounding.AwayFromZero);
			}
		}
	}
}
