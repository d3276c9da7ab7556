/*
 * Paints the panel background as two stacked vertical gradients whose four colours share the hue
 * of BackColor and differ only by fixed saturation and brightness. The constructor and the
 * BackColor setter pass the current hue to SetBackgroundColors, which fills the four colour fields
 * through ColorFromAhsb. OnPaint only reads those fields, so setting BackColor is what retints the
 * panel. ColorFromAhsb is public and static and can be used on its own.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace telroNor
{
    /// <summary>
    /// Panel avec un fond en dégradé de quatre couleurs tirées de la teinte du backcolor
    /// </summary>
    public class FourColorPanel : Panel
    {
        private Color topTopColor;
        private Color topBottomColor;
        private Color bottomTopColor;
        private Color bottomBottomColor;

        public FourColorPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetBackgroundColors(BackColor.GetHue());
        }

        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                SetBackgroundColors(value.GetHue());
            }
        }

        /// <summary>
        /// Hue is in degrees from 0 to 360, and saturation and brightness run from 0 to 1; any
        /// value out of range throws a plain Exception whose message is the parameter's letter.
        /// </summary>
        public static Color ColorFromAhsb(int a, float h, float s, float b)
        {
            if (0 > a || 255 < a)
            {
                throw new Exception("a");
            }
            if (0f > h || 360f < h)
            {
                throw new Exception("h");
            }
            if (0f > s || 1f < s)
            {
                throw new Exception("s");
            }
            if (0f > b || 1f < b)
            {
                throw new Exception("b");
            }

            // Zero saturation gives a grey with all three channels equal to the brightness times
            // 255, e.g. b = 0.5 gives 128.
            if (0f == s)
            {
                return Color.FromArgb(a, Convert.ToInt32(b * 255f),
                    Convert.ToInt32(b * 255f), Convert.ToInt32(b * 255f));
            }

            float fMax, fMid, fMin;
            int iSextant, iMax, iMid, iMin;

            // fMax and fMin are the highest and lowest channel levels; e.g. s = 1 and b = 0.5 take
            // the else branch, giving fMax = 1 and fMin = 0.
            if (0.5 < b)
            {
                fMax = b - (b * s) + s;
                fMin = b + (b * s) - s;
            }
            else
            {
                fMax = b + (b * s);
                fMin = b - (b * s);
            }

            // The 60° sextant decides which channel is largest; h = 360 gives sextant 6, which
            // falls to the default case like sextant 0.
            iSextant = (int)System.Math.Floor(h / 60f);
            if (300f <= h)
            {
                h -= 360f;
            }
            h /= 60f;
            // This leaves h as the offset from the nearest primary, e.g. h = 120: sextant 2,
            // 120/60 = 2, minus 2·floor(3/2) = 2, so h = 0, fMid = fMin and case 2 returns (0,
            // 255, 0).
            h -= 2f * (float)System.Math.Floor(((iSextant + 1f) %
                6f) / 2f);
            // Odd sextants take h as negative, e.g. h = 90: sextant 1, h = 1.5 − 2 = −0.5, fMid =
            // 0 + 0.5 = 0.5 → 128, giving (128, 255, 0).
            if (0 == iSextant % 2)
            {
                fMid = h * (fMax - fMin) + fMin;
            }
            else
            {
                fMid = fMin - h * (fMax - fMin);
            }

            iMax = Convert.ToInt32(fMax * 255);
            iMid = Convert.ToInt32(fMid * 255);
            iMin = Convert.ToInt32(fMin * 255);

            switch (iSextant)
            {
                case 1:
                    return Color.FromArgb(a, iMid, iMax, iMin);
                case 2:
                    return Color.FromArgb(a, iMin, iMax, iMid);
                case 3:
                    return Color.FromArgb(a, iMin, iMid, iMax);
                case 4:
                    return Color.FromArgb(a, iMid, iMin, iMax);
                case 5:
                    return Color.FromArgb(a, iMax, iMin, iMid);
                default:
                    return Color.FromArgb(a, iMax, iMid, iMin);
            }
        }

        private void SetBackgroundColors(float baseHue)
        {
            // Only the hue changes with BackColor; the darkest stop (brightness 0.2) starts the
            // lower half, so the shade breaks at the middle.
            topTopColor = ColorFromAhsb(255, baseHue, .2958f, 0.7292f);
            topBottomColor = ColorFromAhsb(255, baseHue, .5875f, 0.35f);
            bottomTopColor = ColorFromAhsb(255, baseHue, .7458f, .2f);
            bottomBottomColor = ColorFromAhsb(255, baseHue, .6f, .4042f);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The top half gets Height/2 rows by integer division and the bottom half the rest
            // less one row, e.g. height 101 gives rows 0–49 and 50–99.
            Rectangle topRect = new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height / 2);
            Rectangle bottomRect = new Rectangle(0, topRect.Height, ClientRectangle.Width, ClientRectangle.Height - topRect.Height - 1);

            using (Brush topBrush = new LinearGradientBrush(topRect, topTopColor, topBottomColor, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(topBrush, topRect);
            }
            using (Brush bottomBrush = new LinearGradientBrush(bottomRect, bottomTopColor, bottomBottomColor, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(bottomBrush, bottomRect);
            }

        }


        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
        }

    }
}
