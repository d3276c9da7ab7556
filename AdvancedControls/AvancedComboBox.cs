/*
 * Wraps a standard ComboBox in the gradient panel and re-raises its Enter, Leave, Click,
 * TextChanged and SelectedIndexChanged as the panel's own events, with cbo as the sender. Text,
 * MyText, MaxLength and BackColorText read and write straight through to cbo. Tag is stored on
 * both the panel and cbo, so a handler that only gets cbo can still read it. OnLayout keeps cbo
 * centred vertically, inset by the border.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AdvancedControls
{
    /// <summary>
    /// Liste déroulante habillée : un AdvancedPanel qui contient la ComboBox cbo. Text, MyText et Tag
    /// sont ceux de cbo ; les événements ont cbo pour sender.
    /// </summary>
    public class AvancedComboBox : AdvancedPanel
    {
        public delegate void ComboBoxEnterHandler(object sender, EventArgs e);
        public delegate void ComboBoxLeaveHandler(object sender, EventArgs e);
        public delegate void ComboBoxClickHandler(object sender, EventArgs e);
        public delegate void ComboBoxChangedHandler(object sender, EventArgs e);
        public delegate void ComboBoxSelectedIndexChangedHandler(object sender, EventArgs e);
        public event ComboBoxEnterHandler ComboBoxEnter;
        public event ComboBoxLeaveHandler ComboBoxLeave;
        public event ComboBoxClickHandler ComboBoxClick;
        public event ComboBoxChangedHandler ComboBoxTextChanged;
        public event ComboBoxSelectedIndexChangedHandler ComboSelectedIndexChanged;

        /// <summary>
        /// Public so callers reach the items and selection on the inner ComboBox directly.
        /// </summary>
        public ComboBox cbo = new ComboBox();

        public AvancedComboBox()
        {
            cbo.FlatStyle = FlatStyle.Flat;
            // Each handler forwards cbo rather than this, so subscribers see the inner ComboBox as
            // sender; events without a subscriber are skipped.
            cbo.Enter += delegate (object sender, EventArgs e) { if (ComboBoxEnter != null) ComboBoxEnter(cbo, e); };
            cbo.Leave += delegate (object sender, EventArgs e) { if (ComboBoxLeave != null) ComboBoxLeave(cbo, e); };
            cbo.Click += delegate (object sender, EventArgs e) { if (ComboBoxClick != null) ComboBoxClick(cbo, e); };
            cbo.TextChanged += delegate (object sender, EventArgs e) { if (ComboBoxTextChanged != null) ComboBoxTextChanged(cbo, e); };
            cbo.SelectedIndexChanged += delegate (object sender, EventArgs e) { if (ComboSelectedIndexChanged != null) ComboSelectedIndexChanged(cbo, e); };
            Controls.Add(cbo);
        }

        /// <summary>
        /// The panel's own Text is not used; setting this raises cbo.TextChanged and therefore
        /// ComboBoxTextChanged.
        /// </summary>
        public override string Text { get { return cbo.Text; } set { cbo.Text = value; } }
        public string MyText { get { return cbo.Text; } set { cbo.Text = value; } }
        /// <summary>
        /// Declared with new, so the copy to cbo only happens when Tag is set through an
        /// AvancedComboBox reference; set through a Control reference, only the panel's Tag
        /// changes.
        /// </summary>
        public new object Tag { get { return base.Tag; } set { base.Tag = value; cbo.Tag = value; } }
        public int MaxLength { get { return cbo.MaxLength; } set { cbo.MaxLength = value; } }
        public Color BackColorText { get { return cbo.BackColor; } set { cbo.BackColor = value; } }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // The inset is the larger of the border width and half the radius: EdgeWidth 2 and
            // RectRadius 10 give 5.
            int marge = Math.Max(EdgeWidth, RectRadius / 2);
            // With Width 200, Height 30 and a 23-pixel combo: x 5, y (30-23)/2 = 3, width 190. The
            // width does not drop below 10, and y is 0 when the panel is shorter than the combo.
            cbo.SetBounds(marge, Math.Max(0, (Height - cbo.Height) / 2), Math.Max(10, Width - 2 * marge), cbo.Height);
        }
    }
}
