/*
 * Wraps a borderless TextBox in the gradient panel, so the panel's painted border is the only
 * frame around the text. Its Enter, Leave, Click and TextChanged events are re-raised with txt as
 * sender. Text, MyText, MaxLength, TextAlign and BackColorText pass straight through to txt, Tag
 * is kept on both, and OnLayout centres txt vertically inside the border.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AdvancedControls
{
    /// <summary>
    /// Zone de texte habillée : un AdvancedPanel qui contient la TextBox txt. Text, MyText et Tag sont
    /// ceux de txt ; les événements ont txt pour sender.
    /// </summary>
    public class AvancedTextBox : AdvancedPanel
    {
        public delegate void TextBoxEnterHandler(object sender, EventArgs e);
        public delegate void TextBoxLeaveHandler(object sender, EventArgs e);
        public delegate void TextBoxClickHandler(object sender, EventArgs e);
        public delegate void TextBoxChangedHandler(object sender, EventArgs e);
        public event TextBoxEnterHandler TextBoxEnter;
        public event TextBoxLeaveHandler TextBoxLeave;
        public event TextBoxClickHandler TextBoxClick;
        public event TextBoxChangedHandler TextBoxChanged;

        public TextBox txt = new TextBox();

        public AvancedTextBox()
        {
            // Without its own border, the text box blends into the panel's gradient and border.
            txt.BorderStyle = BorderStyle.None;
            // txt rather than this is passed on, so handlers can cast the sender to TextBox.
            txt.Enter += delegate (object sender, EventArgs e) { if (TextBoxEnter != null) TextBoxEnter(txt, e); };
            txt.Leave += delegate (object sender, EventArgs e) { if (TextBoxLeave != null) TextBoxLeave(txt, e); };
            txt.Click += delegate (object sender, EventArgs e) { if (TextBoxClick != null) TextBoxClick(txt, e); };
            txt.TextChanged += delegate (object sender, EventArgs e) { if (TextBoxChanged != null) TextBoxChanged(txt, e); };
            Controls.Add(txt);
        }

        /// <summary>
        /// Setting it raises txt.TextChanged and so TextBoxChanged.
        /// </summary>
        public override string Text { get { return txt.Text; } set { txt.Text = value; } }
        public string MyText { get { return txt.Text; } set { txt.Text = value; } }
        /// <summary>
        /// Hides the base Tag with new: only a set through an AvancedTextBox reference also reaches
        /// txt.
        /// </summary>
        public new object Tag { get { return base.Tag; } set { base.Tag = value; txt.Tag = value; } }
        public int MaxLength { get { return txt.MaxLength; } set { txt.MaxLength = value; } }
        public HorizontalAlignment TextAlign { get { return txt.TextAlign; } set { txt.TextAlign = value; } }
        public Color BackColorText { get { return txt.BackColor; } set { txt.BackColor = value; } }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int marge = Math.Max(EdgeWidth, RectRadius / 2);
            // Same inset as the combo box: EdgeWidth 2 and RectRadius 10 on a 200x30 panel with a
            // 23-pixel box place txt at (5,3), 190 wide; the width stays at least 10.
            txt.SetBounds(marge, Math.Max(0, (Height - txt.Height) / 2), Math.Max(10, Width - 2 * marge), txt.Height);
        }
    }
}
