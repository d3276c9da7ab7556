/*
 * Builds a button from the gradient panel with a transparent label docked over it. A click on the
 * label or on the panel goes through lblButton_Click and raises Button_click with the label as
 * sender. Text and image are kept in _text and _image, and Afficher pushes them onto the label
 * according to the chosen style, so a change to any of the three reapplies all.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AdvancedControls
{
    /// <summary>
    /// Bouton habillé : un AdvancedPanel avec une étiquette (texte et/ou image) qui le remplit.
    /// Button_click a pour sender cette étiquette, dont le Parent est le bouton.
    /// </summary>
    public class RoundedButton : AdvancedPanel
    {
        public enum ButtonStyle { OnlyText, OnlyImage, ImageAndText }
        public delegate void ButttonClickHandler(object sender, EventArgs e);
        public event ButttonClickHandler Button_click;

        private Label lblButton = new Label();
        private string _text = "";
        private Image _image = null;
        private ButtonStyle _style = ButtonStyle.OnlyText;

        public RoundedButton()
        {
            lblButton.Dock = DockStyle.Fill;
            // Transparent so the panel's gradient shows through the label.
            lblButton.BackColor = Color.Transparent;
            lblButton.Click += new EventHandler(lblButton_Click);
            // The panel's own click is wired too, so a click reaching the panel rather than the
            // label raises the same event.
            Click += new EventHandler(lblButton_Click);
            Controls.Add(lblButton);
        }

        /// <summary>
        /// null is stored as "", so the label text is not null.
        /// </summary>
        public string ButtonText { get { return _text; } set { _text = value ?? ""; Afficher(); } }
        public Color ButtonTextColor { get { return lblButton.ForeColor; } set { lblButton.ForeColor = value; } }
        public ContentAlignment ButtonTextAlign { get { return lblButton.TextAlign; } set { lblButton.TextAlign = value; } }
        public Image ButtonImage { get { return _image; } set { _image = value; Afficher(); } }
        public ContentAlignment ButtonImageAlign { get { return lblButton.ImageAlign; } set { lblButton.ImageAlign = value; } }
        /// <summary>
        /// Despite its name this picks among all three styles.
        /// </summary>
        public ButtonStyle ButtonImageOnly { get { return _style; } set { _style = value; Afficher(); } }

        private void Afficher()
        {
            // OnlyImage blanks the text, OnlyText drops the image, and ImageAndText shows both.
            lblButton.Text = _style == ButtonStyle.OnlyImage ? "" : _text;
            lblButton.Image = _style == ButtonStyle.OnlyText ? null : _image;
        }

        private void lblButton_Click(object sender, EventArgs e)
        {
            // Handlers get the label, whose Parent is this button.
            if (Button_click != null) Button_click(lblButton, e);
        }
    }
}
