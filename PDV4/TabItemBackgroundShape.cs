/*
 * Draws a tab's background outline as a WPF Shape whose geometry is rebuilt from the P_Style
 * string and the shape's current size. DefiningGeometry turns the style into path markup, with one
 * case per side and outline: rectangle, rounded rectangle, Excel trapezoid and Studio2005 slanted
 * tab. LEFT and RIGHT share the TOP outline, BOTTOM is mirrored vertically, and any other style
 * gets a plain rectangle. MeasureOverride makes the shape fill whatever finite space it is offered
 * rather than sizing itself to its geometry.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace PDV4
{
    public class TabItemBackgroundShape : Shape
    {
        // Methods
        public TabItemBackgroundShape()
        {
        }

        /// <summary>
        /// Coordinates are written with a dot as decimal separator. In path markup a comma
        /// separates x from y, so a culture with a decimal comma would turn 2.5 into 2,5 and split
        /// it into two numbers.
        /// </summary>
        protected override Geometry DefiningGeometry
        {
            get
            {
                System.Globalization.NumberFormatInfo NF = new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = "." };
                // Insetting every edge by half the stroke thickness keeps the stroke, which is
                // centred on the path, inside the element. Width and height are floored at 10, so
                // a shape not yet laid out (size 0) still produces a small outline.
                double dHT = this.StrokeThickness / 2;
                double dContenerW = Math.Max(this.ActualWidth, 10);
                double dContenerH = Math.Max(this.ActualHeight, 10);
                // dc is the size of the rounded corners used by ROUNDRECTANGLE and STUDIO2005; de
                // is how far each Excel side steps inward at the top.
                double dc = 5;
                double de = 8;
                double dx1, dx2, dy1, dy2;

                switch (this.P_Style)
                {
                    // The path starts at the bottom-left, runs up, across the top and down the
                    // right side, and Z closes it along the bottom. dy2 stops one unit above the
                    // element's bottom edge.
                    case "TOP.RECTANGLE":
                    case "LEFT.RECTANGLE":
                    case "RIGHT.RECTANGLE":
                        {
                            dx1 = dHT;
                            dx2 = dContenerW - dHT;
                            dy1 = dHT;
                            dy2 = dContenerH - 1 - dHT;

                            return Geometry.Parse(
                                "M " + dx1.ToString(NF) + "," + dy2.ToString(NF) + " " +
                                "L " + dx1.ToString(NF) + "," + dy1.ToString(NF) + " " +
                                dx2.ToString(NF) + "," + dy1.ToString(NF) + " " +
                                dx2.ToString(NF) + "," + dy2.ToString(NF) + " Z");
                        }

                    // Mirrored vertically: dy1 is now the bottom edge and dy2 sits one unit below
                    // the top, so the closing Z edge lies along the top.
                    case "BOTTOM.RECTANGLE":
                        {
                            dx1 = dHT;
                            dx2 = dContenerW - dHT;
                            dy1 = dContenerH - dHT;
                            dy2 = dHT + 1;

                            return Geometry.Parse(
                                "M " + dx1.ToString(NF) + "," + dy2.ToString(NF) + " " +
                                "L " + dx1.ToString(NF) + "," + dy1.ToString(NF) + " " +
                                dx2.ToString(NF) + "," + dy1.ToString(NF) + " " +
                                dx2.ToString(NF) + "," + dy2.ToString(NF) + " Z");
                        }

                    // Each S segment is a smooth cubic curve whose control point is the corner
                    // itself and which ends dc further along the next edge. Example with width 60
                    // and stroke 1: the left edge rises to y 5.5, curves around the corner at
                    // (0.5,0.5) to (5.5,0.5), and the top runs to x 54.5 before the right corner.
                    case "TOP.ROUNDRECTANGLE":
                    case "LEFT.ROUNDRECTANGLE":
                    case "RIGHT.ROUNDRECTANGLE":
                        {
                            dx1 = dHT;
                            dx2 = dContenerW - dHT;
                            dy1 = dHT;
                            dy2 = dContenerH - 1 - dHT;

                            return Geometry.Parse(
                                "M " + dx1.ToString(NF) + "," + dy2.ToString(NF) + " " +
                                "L " + dx1.ToString(NF) + "," + (dy1 + dc).ToString(NF) + " " +
                                "S " + dx1.ToString(NF) + "," + dy1.ToString(NF) + " " + (dx1 + dc).ToString(NF) + "," + dy1.ToString(NF) + " " +
                                "L " + (dx2 - dc).ToString(NF) + "," + dy1.ToString(NF) + " " +
                                "S " + dx2.ToString(NF) + "," + dy1.ToString(NF) + " " + dx2.ToString(NF) + "," + (dy1 + dc).ToString(NF) + " " +
                                "L " + dx2.ToString(NF) + "," + dy2.ToString(NF) + " Z");
                        }

                    // Same rounding applied at the bottom edge, so the corner offsets are
                    // subtracted from dy1 instead of added.
                    case "BOTTOM.ROUNDRECTANGLE":
                        {
                            dx1 = dHT;
                            dx2 = dContenerW - dHT;
                            dy1 = dContenerH - dHT;
                            dy2 = dHT + 1;

                            return Geometry.Parse(
                                "M " + dx1.ToString(NF) + "," + dy2.ToString(NF) + " " +
                                "L " + dx1.ToString(NF) + "," + (dy1 - dc).ToString(NF) + " " +
                                "S " + dx1.ToString(NF) + "," + dy1.ToString(NF) + " " + (dx1 + dc).ToString(NF) + "," + dy1.ToString(NF) + " " +
                                "L " + (dx2 - dc).ToString(NF) + "," + dy1.ToString(NF) + " " +
                                "S " + dx2.ToString(NF) + "," + dy1.ToString(NF) + " " + dx2.ToString(NF) + "," + (dy1 - dc).ToString(NF) + " " +
                                "L " + dx2.ToString(NF) + "," + dy2.ToString(NF) + " Z");
                        }

                    // A trapezoid whose bottom keeps the full width while the top is pulled in by
                    // de at each end. With width 100 and stroke 1, the bottom spans x 0.5 to 99.5
                    // and the top 8.5 to 91.5.
                    case "TOP.EXCEL":
                    case "LEFT.EXCEL":
                    case "RIGHT.EXCEL":
                        {
                            dx1 = dHT;
                            dx2 = dContenerW - dHT;
                            dy1 = dHT;
                            dy2 = dContenerH - 1 - dHT;

                            return Geometry.Parse(
                                "M " + dx1.ToString(NF) + "," + dy2.ToString(NF) + " " +
                                "L " + (dx1 + de).ToString(NF) + "," + dy1.ToString(NF) + " " +
                                (dx2 - de).ToString(NF) + "," + dy1.ToString(NF) + " " +
                                dx2.ToString(NF) + "," + dy2.ToString(NF) + " Z");
                        }

                    // The same trapezoid mirrored: full width along the top and narrowed by de at
                    // each end along the bottom edge.
                    case "BOTTOM.EXCEL":
                        {
                            dx1 = dHT;
                            dx2 = dContenerW - dHT;
                            dy1 = dContenerH - dHT;
                            dy2 = dHT + 1;

                            return Geometry.Parse(
                                "M " + dx1.ToString(NF) + "," + dy2.ToString(NF) + " " +
                                "L " + (dx1 + de).ToString(NF) + "," + dy1.ToString(NF) + " " +
                                (dx2 - de).ToString(NF) + "," + dy1.ToString(NF) + " " +
                                dx2.ToString(NF) + "," + dy2.ToString(NF) + " Z");
                        }

                    // The left side is a slant whose horizontal run equals the inner height (dy2 -
                    // dy1), bent 3 units below the top into a flatter piece, followed by a
                    // straight top and a rounded right corner. With height 21 and stroke 1, dy1 is
                    // 0.5 and dy2 19.5, so the slant runs from (0.5,19.5) to (16.5,3.5) and on to
                    // (22.5,0.5).
                    case "TOP.STUDIO2005":
                    case "LEFT.STUDIO2005":
                    case "RIGHT.STUDIO2005":
                        {
                            dx1 = dHT;
                            dx2 = dContenerW - dHT;
                            dy1 = dHT;
                            dy2 = dContenerH - 1 - dHT;

                            return Geometry.Parse(
                                "M " + dx1.ToString(NF) + "," + dy2.ToString(NF) + " " +
                                "L " + (dx1 + (dy2 - dy1) - 3).ToString(NF) + "," + (dy1 + 3).ToString(NF) + " " +
                                "L " + (dx1 + (dy2 - dy1) + 3).ToString(NF) + "," + dy1.ToString(NF) + " " +
                                (dx2 - dc).ToString(NF) + "," + dy1.ToString(NF) + " " +
                                "S " + dx2.ToString(NF) + "," + dy1.ToString(NF) + " " + dx2.ToString(NF) + "," + (dy1 + dc).ToString(NF) + " " +
                                "L " + dx2.ToString(NF) + "," + dy2.ToString(NF) + " Z");
                        }

                    // Mirror of the TOP version. The run is dy1 - dy2, and both the 3-unit bend
                    // and dc are subtracted from dy1, so the slant and the rounded corner sit at
                    // the bottom edge.
                    case "BOTTOM.STUDIO2005":
                        {
                            dx1 = dHT;
                            dx2 = dContenerW - dHT;
                            dy1 = dContenerH - dHT;
                            dy2 = dHT + 1;

                            return Geometry.Parse(
                                "M " + dx1.ToString(NF) + "," + dy2.ToString(NF) + " " +
                                "L " + (dx1 + (dy1 - dy2) - 3).ToString(NF) + "," + (dy1 - 3).ToString(NF) + " " +
                                "L " + (dx1 + (dy1 - dy2) + 3).ToString(NF) + "," + dy1.ToString(NF) + " " +
                                (dx2 - dc).ToString(NF) + "," + dy1.ToString(NF) + " " +
                                "S " + dx2.ToString(NF) + "," + dy1.ToString(NF) + " " + dx2.ToString(NF) + "," + (dy1 - dc).ToString(NF) + " " +
                                "L " + dx2.ToString(NF) + "," + dy2.ToString(NF) + " Z");
                        }
                }

                //Default
                dx1 = dHT;
                // Reached for any unlisted style, including the registered default RECTANGLE,
                // which lacks a side prefix, and a null style. Unlike the named cases, this
                // rectangle uses the full height with no one-unit gap.
                dx2 = dContenerW - dHT;
                dy1 = dHT;
                dy2 = dContenerH - dHT;

                return Geometry.Parse(
                    "M " + dx1.ToString(NF) + "," + dy2.ToString(NF) + " " +
                    "L " + dx1.ToString(NF) + "," + dy1.ToString(NF) + " " +
                    dx2.ToString(NF) + "," + dy1.ToString(NF) + " " +
                    dx2.ToString(NF) + "," + dy2.ToString(NF) + " Z");
            }
        }

        /// <summary>
        /// Asks for all of the offered size. When either dimension is unbounded, as in the stacking
        /// direction of a StackPanel, it falls back to 10 by 10, the same minimum DefiningGeometry
        /// uses.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            if (constraint.Width == double.PositiveInfinity)
            {
                return new Size(10, 10);
            }

            if (constraint.Height == double.PositiveInfinity)
            {
                return new Size(10, 10);
            }

            return constraint;
        }

        // Properties
        public string P_Style
        {
            // Only the upper-case side.shape form, such as TOP.EXCEL, matches a case in
            // DefiningGeometry. The registration marks the property AffectsRender, so a new value
            // triggers a fresh render pass with the new outline.
            get { return (string)GetValue(P_StyleProperty); }
            set { SetValue(P_StyleProperty, value); }
        }

        // Fields
        public static readonly DependencyProperty P_StyleProperty =
            DependencyProperty.Register("P_Style", typeof(string),
            typeof(TabItemBackgroundShape), new FrameworkPropertyMetadata("RECTANGLE", FrameworkPropertyMetadataOptions.AffectsRender));
    }
}
