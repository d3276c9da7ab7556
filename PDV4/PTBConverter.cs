/*
 * Converts between the strings used by the property interface and WPF values such as brushes,
 * thicknesses, alignments, stretch modes, corner radii, visibility and flow direction, as well as
 * booleans, doubles, number lists and a zip compression level. Most pairs are built to round-trip:
 * each ...ToString side writes a form that the matching String... side reads back, though some of
 * them drop detail. Most parsers fall back to a default on unknown text, while a few let parse
 * exceptions reach the caller. ExtractBetween is a standalone substring helper.
 */
using System;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows;

using System.Windows.Controls.Primitives;


// ----------------------------------------------------

namespace PDV4
{
	public static class PTBConverter
	{
		public static System.Windows.Media.Brush StringToBrush(string value)
		{
			// Null or empty gives Transparent, which also keeps the Substring(0, 1) checks below
			// from running on an empty string.
			if (string.IsNullOrEmpty(value)) return Brushes.Transparent;

			// by default, a brush has to be a string value between [ ]
			if (value.Substring(0, 1) == "[")
			{
				// A bracketed name missing from this list falls through the later checks and ends
				// at the White fallback, so "[purple]" becomes White.
				switch (value.ToLower())
				{
					case "[aqua]": return Brushes.Aqua;
					case "[black]": return Brushes.Black;
					case "[blue]": return Brushes.Blue;
					case "[green]": return Brushes.Green;
					case "[orange]": return Brushes.Orange;
					case "[red]": return Brushes.Red;
					case "[transparent]": return Brushes.Transparent;
					case "[white]": return Brushes.White;
					case "[yellow]": return Brushes.Yellow;
					case "[control]": return SystemColors.ControlBrush;
					case "[windowframe]": return SystemColors.WindowFrameBrush;
					case "[windowtext]": return SystemColors.WindowTextBrush;
				}
			}

			// if we're here, we have to parse the other color format

			// #format ?
			if (value.Substring(0, 1) == "#")
			{
				try
				{
					// Accepts the hex forms ColorConverter understands. Unreadable text shows a
					// message and yields the control brush instead of throwing.
					return new SolidColorBrush((Color)ColorConverter.ConvertFromString(value));
				}
				catch
				{
					MessageBox.Show("Unknown color format : " + value);
					return SystemColors.ControlBrush;
				}
			}

			// RGB(n,n,n) ?
			if (value.Length >= 4 && value.Substring(0, 4).ToLower() == "rgb(")
			{
				// Turns parentheses and commas into one separator. For example, "rgb(10,20,30)"
				// becomes "rgb|10|20|30|" and splits into rgb, 10, 20, 30 and an empty tail, so
				// the channels sit at indices 1 to 3. A missing channel or a value above 255 lands
				// in the catch.
				value = value.Replace("(", "|"); value = value.Replace(",", "|"); value = value.Replace(")", "|");
				try
				{
					System.String[] rgb = value.Split(new System.String[] { "|" }, StringSplitOptions.None);
					return new SolidColorBrush(Color.FromRgb(byte.Parse(rgb[1]), byte.Parse(rgb[2]), byte.Parse(rgb[3])));
				}
				catch
				{
					MessageBox.Show("Unknown color format : " + value);
					return SystemColors.ControlBrush;
				}
			}

			// ARGB(n,n,n,n) ?
			if (value.Length >= 5 && value.Substring(0, 5).ToLower() == "argb(")
			{
				// Splits the same way as RGB with alpha first: "argb(128,10,20,30)" gives alpha
				// 128 at index 1, then red, green and blue at indices 2 to 4.
				value = value.Replace("(", "|"); value = value.Replace(",", "|"); value = value.Replace(")", "|");
				try
				{
					System.String[] rgb = value.Split(new System.String[] { "|" }, StringSplitOptions.None);
					return new SolidColorBrush(Color.FromArgb(byte.Parse(rgb[1]), byte.Parse(rgb[2]), byte.Parse(rgb[3]), byte.Parse(rgb[4])));
				}
				catch
				{
					MessageBox.Show("Unknown color format : " + value);
					return SystemColors.ControlBrush;
				}
			}

			// LG|20,20|200,30|0,#221144EE|100,#33AAAAEE|50,#11112222
			if (value.Length >= 2 && value.Substring(0, 2) == "LG")
			{
				// Unlike the other prefixes, LG is matched case-sensitively and has no catch, so a
				// malformed gradient throws to the caller. Fields 1 and 2 hold the start and end
				// points as x,y pairs, as in the example above.
				String[] GradientValues = value.Split(new System.String[] { "|" }, StringSplitOptions.None);
				System.Windows.Point p1 = new System.Windows.Point(double.Parse(PTBTools.ExtractBefore(GradientValues[1], ",")), double.Parse(PTBTools.ExtractAfter(GradientValues[1], ",")));
				System.Windows.Point p2 = new System.Windows.Point(double.Parse(PTBTools.ExtractBefore(GradientValues[2], ",")), double.Parse(PTBTools.ExtractAfter(GradientValues[2], ",")));
				GradientStopCollection OneGradStopCollection = new GradientStopCollection();

				// Every field from index 3 on is an offset in percent followed by a colour. A
				// field beginning with 50 becomes a stop at 0.5, and stops are added in the order
				// written.
				for (int i = 3; i < GradientValues.Length; i++)
				{
					OneGradStopCollection.Add(
						new GradientStop((Color)ColorConverter.ConvertFromString(PTBTools.ExtractAfter(GradientValues[i], ",")),
									   double.Parse(PTBTools.ExtractBefore(GradientValues[i], ",")) / 100
								));
				}

				return new LinearGradientBrush(OneGradStopCollection, p1, p2);
			}

			// Text matching none of the formats ends here as White, including the "?" that
			// BrushToString writes for other brush types.
			return Brushes.White;
		}


		public static string BrushToString(Brush value)
		{
			if (value is SolidColorBrush)
			{
				SolidColorBrush s = (SolidColorBrush)value;
				// System colours are checked before the named ones, so a solid brush whose colour
				// equals the control colour is written as [control] even if it came from a hex
				// value. Where two colours coincide, this order decides the name.
				if (s.Color == SystemColors.ControlBrush.Color) return "[control]";
				if (s.Color == SystemColors.WindowFrameBrush.Color) return "[windowframe]";
				if (s.Color == SystemColors.WindowTextBrush.Color) return "[windowtext]";
				if (s.Color == Brushes.Aqua.Color) return "[aqua]";
				if (s.Color == Brushes.Black.Color) return "[black]";
				if (s.Color == Brushes.Blue.Color) return "[blue]";
				if (s.Color == Brushes.Green.Color) return "[green]";
				if (s.Color == Brushes.Orange.Color) return "[orange]";
				if (s.Color == Brushes.Red.Color) return "[red]";
				if (s.Color == Brushes.Transparent.Color) return "[transparent]";
				if (s.Color == Brushes.White.Color) return "[white]";
				if (s.Color == Brushes.Yellow.Color) return "[yellow]";
				// Unnamed colours fall back to the brush's own text, a # hex form that the #
				// branch of StringToBrush reads back.
				return s.ToString();
			}

			// LG|20,20|200,30|0,#221144EE|100,#33AAAAEE|50,#11112222
			if (value is LinearGradientBrush)
			{
				LinearGradientBrush s = (LinearGradientBrush)value;
				// Points and offsets are truncated to whole numbers. A start point of 20.7,5.2 is
				// written as 20,5 and an offset of 0.255 as 25, so a round trip can shift a
				// gradient slightly.
				String result = "LG|" + ((int)s.StartPoint.X).ToString() + "," + ((int)s.StartPoint.Y).ToString() +
						"|" + ((int)s.EndPoint.X).ToString() + "," + ((int)s.EndPoint.Y).ToString() + "|";
				for (int i = 0; i < s.GradientStops.Count; i++)
				{
					result = result + (i > 0 ? "|" : "") + ((int)(100 * s.GradientStops[i].Offset)).ToString() + "," + s.GradientStops[i].Color.ToString();
				}
				return result;
			}


			// Brush types other than solid and linear gradient have no text form here.
			return "?";
		}


		public static System.Windows.Thickness StringToThickness(string value)
		{
			try
			{
				// Empty input, a count other than one or four values, or any unparsable value
				// gives a zero thickness rather than an error, so "1,2" returns 0.
				if (string.IsNullOrEmpty(value)) return new System.Windows.Thickness(0.0);
				String[] parts = value.Split(new System.String[] { "," }, StringSplitOptions.None);

				// 1 seule valeur ?
				if (parts.Length == 1)
				{
					return new System.Windows.Thickness(double.Parse(parts[0]));
				}

				// let says it is four values
				if (parts.Length == 4)
				{
					// Four values are read as left, top, right, bottom, the order Thickness takes
					// and ThicknessToString writes.
					return new System.Windows.Thickness(
						double.Parse(parts[0]),
						double.Parse(parts[1]),
						double.Parse(parts[2]),
						double.Parse(parts[3])
					);
				}

				// if we're here, unable to convert. We return a 0-filled thinckness
				return new System.Windows.Thickness(0.0);
			}
			catch
			{
				return new System.Windows.Thickness(0.0);
			}
		}

		public static string ThicknessToString(System.Windows.Thickness value)
		{
			// Equal sides collapse to one value cut to an integer, so 2.5 all round becomes "2",
			// while unequal sides keep their fractions.
			if (value.Left == value.Right && value.Left == value.Top && value.Left == value.Bottom) return ((int)value.Left).ToString();
			else return value.Left.ToString() + "," + value.Top.ToString() + "," + value.Right.ToString() + "," + value.Bottom.ToString();
		}


		public static System.Windows.HorizontalAlignment StringToHorizontalAlignment(string value)
		{
			// Matching is case-insensitive and unknown text gives Left. A null value fails at
			// ToLower, as in the other alignment, stretch, visibility and flow parsers.
			switch (value.ToLower())
			{
				case "left": return System.Windows.HorizontalAlignment.Left;
				case "right": return System.Windows.HorizontalAlignment.Right;
				case "center": return System.Windows.HorizontalAlignment.Center;
				case "stretch": return System.Windows.HorizontalAlignment.Stretch;
			}

			return System.Windows.HorizontalAlignment.Left;
		}

		public static string HorizontalAlignmentToString(System.Windows.HorizontalAlignment value)
		{
			switch (value)
			{
				case System.Windows.HorizontalAlignment.Left: return "left";
				case System.Windows.HorizontalAlignment.Right: return "right";
				case System.Windows.HorizontalAlignment.Center: return "center";
				case System.Windows.HorizontalAlignment.Stretch: return "stretch";
			}
			// Reached only for values outside the four named members, such as an integer cast to
			// the enum.
			return "left";
		}


		public static System.Windows.VerticalAlignment StringToVerticalAlignment(string sValue)
		{
			// Unknown text gives Top, which is also the writer's default.
			switch (sValue.ToLower())
			{
				case "top": return System.Windows.VerticalAlignment.Top;
				case "bottom": return System.Windows.VerticalAlignment.Bottom;
				case "center": return System.Windows.VerticalAlignment.Center;
				case "stretch": return System.Windows.VerticalAlignment.Stretch;
			}

			return System.Windows.VerticalAlignment.Top;

		}

		public static string VerticalAlignmentToString(System.Windows.VerticalAlignment value)
		{
			switch (value)
			{
				case System.Windows.VerticalAlignment.Top: return "top";
				case System.Windows.VerticalAlignment.Bottom: return "bottom";
				case System.Windows.VerticalAlignment.Center: return "center";
				case System.Windows.VerticalAlignment.Stretch: return "stretch";
			}
			return "top";
		}


		public static System.Windows.TextAlignment StringToTextAlignment(string value)
		{
			// Unknown text gives Left, and justify is the only value beyond the three shared with
			// horizontal alignment.
			switch (value.ToLower())
			{
				case "left": return System.Windows.TextAlignment.Left;
				case "right": return System.Windows.TextAlignment.Right;
				case "center": return System.Windows.TextAlignment.Center;
				case "justify": return System.Windows.TextAlignment.Justify;
			}

			return System.Windows.TextAlignment.Left;
		}

		public static string TextAlignmentToString(System.Windows.TextAlignment value)
		{
			switch (value)
			{
				case System.Windows.TextAlignment.Left: return "left";
				case System.Windows.TextAlignment.Right: return "right";
				case System.Windows.TextAlignment.Center: return "center";
				case System.Windows.TextAlignment.Justify: return "justify";
			}
			return "left";
		}

		public static System.Windows.Media.Stretch StringToStretch(string value)
		{
			switch (value.ToLower())
			{
				case "none": return System.Windows.Media.Stretch.None;
				case "fill": return System.Windows.Media.Stretch.Fill;
				case "uniform": return System.Windows.Media.Stretch.Uniform;
				case "uniformtofill": return System.Windows.Media.Stretch.UniformToFill;
			}
			// Unknown text gives Uniform, matching the default StretchToString uses.
			return Stretch.Uniform;
		}

		public static string StretchToString(System.Windows.Media.Stretch value)
		{
			switch (value)
			{
				case System.Windows.Media.Stretch.None: return "none";
				case System.Windows.Media.Stretch.Fill: return "fill";
				case System.Windows.Media.Stretch.Uniform: return "uniform";
				case System.Windows.Media.Stretch.UniformToFill: return "uniformtofill";
			}
			return "uniform";
		}

		public static bool StringToBool(string value)
		{
			// Only true, yes and 1, in any case, count as true. Everything else, including an
			// empty string, is false.
			if (value.ToLower() == "true") return true;
			if (value.ToLower() == "yes") return true;
			if (value.ToLower() == "1") return true;
			return false;
		}

		public static string BoolToString(bool value)
		{
			return value ? "true" : "false";
		}


		public static double StringToDouble(string value)
		{
			// The text null stands for NaN, and DoubleToString writes NaN back as null. Other text
			// goes to double.Parse, which follows the current culture and throws on bad input.
			if (value.ToLower() == "null") return double.NaN;
			return double.Parse(value);
		}

		public static string DoubleToString(double value)
		{
			if (double.IsNaN(value)) return "null";
			return value.ToString();
		}



		public static System.Windows.Media.DoubleCollection StringToDoubleCollection(string value)
		{
			// Values are separated by semicolons and empty segments are dropped, so "1;;2.5" gives
			// two entries, 1 and 2.5. A bad number throws.
			string[] segments = value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			System.Windows.Media.DoubleCollection nValue = new System.Windows.Media.DoubleCollection(segments.Length);
			for (int index = 0; index < segments.Length; index++)
			{
				nValue.Add(double.Parse(segments[index]));
			}
			return nValue;
		}

		public static string DoubleCollectionToString(System.Windows.Media.DoubleCollection value)
		{
			// Joins each entry's default text with semicolons, the form StringToDoubleCollection
			// reads.
			return string.Join(";", value);
		}



		public static System.Windows.CornerRadius StringToCornerRadius(string value)
		{
			try
			{
				// Follows the same rules as StringToThickness, with four values taken as top-left,
				// top-right, bottom-right, bottom-left.
				if (string.IsNullOrEmpty(value)) return new System.Windows.CornerRadius(0.0);
				String[] parts = value.Split(new System.String[] { "," }, StringSplitOptions.None);

				// 1 seule valeur ?
				if (parts.Length == 1)
				{
					return new System.Windows.CornerRadius(double.Parse(parts[0]));
				}

				// let says it is four values
				if (parts.Length == 4)
				{
					return new System.Windows.CornerRadius(
						double.Parse(parts[0]),
						double.Parse(parts[1]),
						double.Parse(parts[2]),
						double.Parse(parts[3])
					);
				}

				// if we're here, unable to convert. We return a 0-filled thinckness
				return new System.Windows.CornerRadius(0.0);
			}
			catch
			{
				return new System.Windows.CornerRadius(0.0);
			}
		}

		public static string CornerRadiusToString(System.Windows.CornerRadius value)
		{
			// Writes the corners in the order the parser reads them. Unlike ThicknessToString, a
			// uniform radius keeps its fraction.
			if (value.TopLeft == value.TopRight && value.TopLeft == value.BottomLeft && value.TopLeft == value.BottomRight)
				return value.TopLeft.ToString();
			else return value.TopLeft.ToString() + "," + value.TopRight.ToString() + "," + value.BottomRight.ToString() + "," + value.BottomLeft.ToString();
		}

		public static System.Windows.Visibility StringToVisibility(string sValue)
		{
			switch (sValue.ToLower())
			{
				// Only true and false are recognised, and any other text gives Visible.
				case "true": return System.Windows.Visibility.Visible;
				case "false": return System.Windows.Visibility.Collapsed;
			}

			return System.Windows.Visibility.Visible;

		}

		public static string VisibilityToString(System.Windows.Visibility value)
		{
			// Hidden and Collapsed both become false, so a Hidden value is read back as Collapsed.
			if (value == System.Windows.Visibility.Visible) return "true";
			return "false";
		}

		public static System.Windows.FlowDirection StringToFlowDirection(string sValue)
		{
			switch (sValue.ToLower())
			{
				// Unknown text gives LeftToRight, and any value other than LeftToRight is written
				// as righttoleft.
				case "lefttoright": return System.Windows.FlowDirection.LeftToRight;
				case "righttoleft": return System.Windows.FlowDirection.RightToLeft;
			}

			return System.Windows.FlowDirection.LeftToRight;
		}

		public static string FlowDirectionToString(System.Windows.FlowDirection value)
		{
			if (value == System.Windows.FlowDirection.LeftToRight) return "lefttoright";
			return "righttoleft";
		}

		public static Ionic.Zlib.CompressionLevel StringToCompressionLevel(string sValue)
		{
			// The text must be an integer or int.Parse throws, and integers outside 0 to 9 give
			// Default.
			switch (int.Parse(sValue))
			{
				case 0: return Ionic.Zlib.CompressionLevel.BestSpeed;
				case 1: return Ionic.Zlib.CompressionLevel.Level2;
				case 2: return Ionic.Zlib.CompressionLevel.Level3;
				case 3: return Ionic.Zlib.CompressionLevel.Level4;
				case 4: return Ionic.Zlib.CompressionLevel.Level5;
				case 5: return Ionic.Zlib.CompressionLevel.Default;
				case 6: return Ionic.Zlib.CompressionLevel.Level7;
				case 7: return Ionic.Zlib.CompressionLevel.Level8;
				case 8: return Ionic.Zlib.CompressionLevel.BestCompression;
				case 9: return Ionic.Zlib.CompressionLevel.None;
			}
			return Ionic.Zlib.CompressionLevel.Default;
		}


   public static string ExtractBetween(string sSource, string sStart, string sEnd)
   {

    // Returns the text between the first sStart and the first sEnd after it, or an empty string if
    // either is missing. For ExtractBetween("<a>x</a>", "<a>", "</a>"), <a> is found at 0 and
    // "x</a>" is kept, then </a> is found at 1, so the result is "x".
    int iFirst = sSource.IndexOf(sStart);
	if (iFirst == -1) return "";

	sSource = sSource.Substring(iFirst + sStart.Length);

	iFirst = sSource.IndexOf(sEnd);
	if (iFirst == -1) return "";

	return sSource.Substring(0, iFirst);

   }
	}
}
