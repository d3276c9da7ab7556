/*
 * Paints the panel's background as a linear gradient from StartColor to EndColor, then an optional
 * solid border, on top of the normal panel background. The colour, border and gradient setters
 * call Invalidate so a change repaints at once. Style, ShadowStyle, ShadowShift, ShadowColor and
 * RectRadius are only stored: the painting here does not read them, though the derived text box
 * and combo box use RectRadius for their inner margin.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AdvancedControls
{
    /// <summary>
    /// Panneau habillé : dégradé StartColor -> EndColor et bordure FlatBorderColor, dessinés simplement
    /// (ni arrondi ni ombre ; RectRadius, Shadow* et Style sont gardés pour le concepteur).
    /// </summary>
    public class AdvancedPanel : Panel
    {
        public enum PanelGradientMode { Horizontal, Vertical, ForwardDiagonal, BackwardDiagonal }
        public enum ShadowMode { ForwardDiagonal, Surrounded, Dropped, Left }
        public enum BevelStyle { Flat, Lowered, Raised, LowProfile }

        private Color _start_color = Color.White;
        private Color _end_color = Color.White;
        private Color _flat_border_color = Color.Transparent;
        private int _edge_width = 2;
        private PanelGradientMode _gradient_mode = PanelGradientMode.ForwardDiagonal;

        public AdvancedPanel()
        {
            // ResizeRedraw repaints the whole client area on every resize; the gradient brush is
            // sized to ClientRectangle, so without it only the newly exposed strips would be
            // repainted.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// These five are plain auto-properties: setting them does not invalidate the control.
        /// </summary>
        public BevelStyle Style { get; set; }
        public ShadowMode ShadowStyle { get; set; }
        public int ShadowShift { get; set; }
        public Color ShadowColor { get; set; }
        public int RectRadius { get; set; }
        /// <summary>
        /// Transparent by default, and OnPaintBackground skips the border while alpha is 0, so a
        /// new panel has no border.
        /// </summary>
        public Color FlatBorderColor { get { return _flat_border_color; } set { _flat_border_color = value; Invalidate(); } }
        public int EdgeWidth { get { return _edge_width; } set { _edge_width = value; Invalidate(); } }
        public Color StartColor { get { return _start_color; } set { _start_color = value; Invalidate(); } }
        public Color EndColor { get { return _end_color; } set { _end_color = value; Invalidate(); } }
        public PanelGradientMode BackgroundGradientMode { get { return _gradient_mode; } set { _gradient_mode = value; Invalidate(); } }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Rectangle rect = ClientRectangle;
            // A LinearGradientBrush cannot be built on a rectangle of zero width or height, which
            // happens while the panel is collapsed or minimised.
            if (rect.Width <= 0 || rect.Height <= 0) return;
            // Maps the panel's own enum onto the GDI+ one; any value not listed, ForwardDiagonal
            // included, falls through to ForwardDiagonal.
            LinearGradientMode mode = _gradient_mode == PanelGradientMode.Horizontal ? LinearGradientMode.Horizontal
                : _gradient_mode == PanelGradientMode.Vertical ? LinearGradientMode.Vertical
                : _gradient_mode == PanelGradientMode.BackwardDiagonal ? LinearGradientMode.BackwardDiagonal : LinearGradientMode.ForwardDiagonal;
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, _start_color, _end_color, mode))
                e.Graphics.FillRectangle(brush, rect);
            // No border when its colour is fully transparent or the width is zero or negative.
            if (_flat_border_color.A == 0 || _edge_width <= 0) return;
            using (Pen pen = new Pen(_flat_border_color, _edge_width))
                e.Graphics.DrawRectangle(pen, _edge_width / 2, _edge_width / 2, rect.Width - _edge_width, rect.Height - _edge_width);
        }
    }
}
