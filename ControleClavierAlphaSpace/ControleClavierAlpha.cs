/*
 * Builds a touch keyboard in code: letter, special, control and numeric panels, plus an optional
 * read-only zone echoing the text. It holds its own copy of the text (_value) and cursor
 * (_sel_start): a character key inserts at the cursor, Effacer removes the character before it,
 * and each change raises BoutonKey_Click with the whole new text and cursor for the host to copy
 * into its control. The navigation keys raise BoutonKey_Move without touching the text. The host
 * loads a field's text through Value and can move the cursor with SetSelectionStart; ResizeControl
 * lays the panels and key grids out again whenever size or mode changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControleClavierAlphaSpace
{
    /// <summary>
    /// Clavier tactile de l'application. Il tient le texte du contrôle actif (Value) et la position
    /// du curseur ; chaque touche caractère envoie BoutonKey_Click avec le nouveau texte, que
    /// l'hôte recopie dans son contrôle actif ; les touches de déplacement envoient BoutonKey_Move.
    /// </summary>
    public class ControleClavierAlpha : UserControl
    {
        public delegate void ButtonClickHandler(object sender, ControlClavierEventArgs e);
        public delegate void ButtonMoveHandler(object sender, ControlClavierEventArgs e);

        /// <summary>
        /// Touches de déplacement et états majuscule. Les noms d'une même touche (selon les
        /// formulaires) ont la même valeur.
        /// </summary>
        public enum KeyMotion
        {
            /// <summary>
            /// Aliases share a value, so KeyMotion.TAB equals KeyMotion.Next and one switch cannot
            /// list two aliases as separate cases.
            /// </summary>
            None = 0, NoMove = None, LowerCase = None,
            // touche Suivant
            Next = 1, ForwardTab = Next, TAB = Next, RIGHT = Next, KeyDown = Next, Add = Next, direct = Next,
            // touche Précédent
            Up = 2, BACK = Up,
            // touche Entrée
            Enter = 3, KeyEnter = Enter, ENTER = Enter, RETURN = Enter, Valid = Enter, valide = Enter, Ok = Enter, ALTRIGHT = Enter, NextUpper = Enter,
            // majuscules
            UpperCase = 4, Monte = UpperCase
        }

        /// <summary>
        /// The handlers shown here pass SelEnd as 0.
        /// </summary>
        public class ControlClavierEventArgs : EventArgs
        {
            public string Text;
            public int SelStart;
            public int SelEnd;
            public KeyMotion KeyMotion = KeyMotion.None;

            public ControlClavierEventArgs(string text, int selStart, int selEnd, KeyMotion motion)
            {
                Text = text; SelStart = selStart; SelEnd = selEnd; KeyMotion = motion;
            }
        }

        public event ButtonClickHandler BoutonKey_Click;
        public event ButtonMoveHandler BoutonKey_Move;

        /// <summary>
        /// Rows are split on '|' into 10, 10 and 6 letters: 26 keys, laid out by Grille as three
        /// rows of 10.
        /// </summary>
        private const string LIGNES_ALPHA = "azertyuiop|qsdfghjklm|wxcvbn";
        private const string SPECIAUX = "@.-_'/&";

        private Panel pnlZone = new Panel();
        private TextBox txtZone = new TextBox();
        private Panel pnlAlpha = new Panel();
        private Panel pnlSpecial = new Panel();
        private Panel pnlControl = new Panel();
        private Panel pnlNumeric = new Panel();

        private string _value = "";
        private int _sel_start = 0;
        /// <summary>
        /// The same limit as the default TextBox.MaxLength.
        /// </summary>
        private int _max_length = 32767;
        /// <summary>
        /// Upper case at start, matching the upper-case labels AddKey gives the letter keys.
        /// </summary>
        private bool _upper = true;
        private bool _is_numeric = false;
        private bool _display_zone = false;

        private Color _bg_alpha = Color.Gainsboro, _bg_control = Color.Gainsboro, _bg_numeric = Color.Gainsboro, _bg_special = Color.Gainsboro;
        private Color _fg_alpha = Color.Black, _fg_control = Color.Black, _fg_numeric = Color.Black, _fg_special = Color.Black;

        public ControleClavierAlpha()
        {
            pnlZone.Name = "pnlZone"; pnlAlpha.Name = "pnlAlpha"; pnlSpecial.Name = "pnlSpecial";
            pnlControl.Name = "pnlControl"; pnlNumeric.Name = "pnlNumeric";
            // The echo zone is read-only and out of the tab order, so only the keys change the
            // text.
            txtZone.ReadOnly = true; txtZone.TabStop = false; txtZone.Dock = DockStyle.Fill;
            pnlZone.Controls.Add(txtZone);

            foreach (string ligne in LIGNES_ALPHA.Split('|'))
                foreach (char c in ligne) AddKey(pnlAlpha, "ctl" + c, c.ToString().ToUpper(), c.ToString());
            foreach (char c in SPECIAUX) AddKey(pnlSpecial, "ctlSpe" + (int)c, c.ToString(), c.ToString());
            // Keys 1 to 9 then 0 and comma; in three columns this gives rows 1 2 3, 4 5 6, 7 8 9
            // and 0 ,.
            for (int i = 1; i <= 9; i++) AddKey(pnlNumeric, "ctl" + i, i.ToString(), i.ToString());
            AddKey(pnlNumeric, "ctl0", "0", "0");
            AddKey(pnlNumeric, "ctlVirgule", ",", ",");

            // Space carries a character and types like a letter; the keys below pass null and get
            // their own Click handler instead.
            AddKey(pnlControl, "ctlEspace", "Espace", " ");
            AddKey(pnlControl, "ctlEffacer", "Effacer", null).Click += delegate { Effacer(); };
            // Maj toggles the case and relabels the letter keys.
            AddKey(pnlControl, "ctlMaj", "Maj", null).Click += delegate { _upper = !_upper; MajLibelles(); };
            AddKey(pnlControl, "ctlPrecedent", "<<", null).Click += delegate { Deplacer(KeyMotion.Up); };
            AddKey(pnlControl, "ctlSuivant", ">>", null).Click += delegate { Deplacer(KeyMotion.Next); };
            AddKey(pnlControl, "ctlEntree", "Entrée", null).Click += delegate { Deplacer(KeyMotion.Enter); };

            this.Controls.Add(pnlAlpha); this.Controls.Add(pnlSpecial); this.Controls.Add(pnlControl);
            this.Controls.Add(pnlNumeric); this.Controls.Add(pnlZone);
            this.Size = new Size(800, 260);
            // Re-lays out the keys on each resize; the call below does the first layout.
            this.Resize += delegate { ResizeControl(this); };
            ApplyColors();
            ResizeControl(this);
        }

        /// <summary>
        /// Only keys with a character get a Tag and the typing handler; the button is returned so
        /// the caller can attach another handler.
        /// </summary>
        private Button AddKey(Panel pnl, string name, string text, string chr)
        {
            Button bt = new Button();
            bt.Name = name; bt.Text = text; bt.TabStop = false; bt.FlatStyle = FlatStyle.Flat;
            if (chr != null)
            {
                bt.Tag = chr;
                // Reads bt.Tag when clicked, so the inserted character is whatever the Tag holds
                // then.
                bt.Click += delegate { Taper(bt.Tag.ToString()); };
            }
            pnl.Controls.Add(bt);
            return bt;
        }

        #region Propriétés

        public string Value
        {
            get { return _value; }
            // null becomes ""; the cursor moves to the end and the zone is refreshed, but no
            // BoutonKey_Click is raised.
            set { _value = value ?? ""; _sel_start = _value.Length; txtZone.Text = _value; }
        }

        public int MaxLength
        {
            get { return _max_length; }
            // Only checked when typing: a longer Value is not cut.
            set { _max_length = value; }
        }

        /// <summary>
        /// Clavier numérique seul
        /// </summary>
        public bool isNumeric
        {
            get { return _is_numeric; }
            // Re-layout is needed because numeric mode changes panel sizes and visibility.
            set { _is_numeric = value; ResizeControl(this); }
        }

        /// <summary>
        /// Affiche la zone de texte au-dessus des touches
        /// </summary>
        public bool DisplayZoneTexte
        {
            get { return _display_zone; }
            set { _display_zone = value; ResizeControl(this); }
        }

        public Color BackGroundColorButtonsAlpha { get { return _bg_alpha; } set { _bg_alpha = value; ApplyColors(); } }
        public Color BackGroundColorButtonsControl { get { return _bg_control; } set { _bg_control = value; ApplyColors(); } }
        public Color BackGroundColorButtonsNumeric { get { return _bg_numeric; } set { _bg_numeric = value; ApplyColors(); } }
        public Color BackGroundColorButtonsSpecial { get { return _bg_special; } set { _bg_special = value; ApplyColors(); } }
        /// <summary>
        /// One colour serves the letter, special and control panels.
        /// </summary>
        public Color BackGroundColorControlAlpha { get { return pnlAlpha.BackColor; } set { pnlAlpha.BackColor = pnlSpecial.BackColor = pnlControl.BackColor = value; } }
        public Color BackGroundColorControlNumeric { get { return pnlNumeric.BackColor; } set { pnlNumeric.BackColor = value; } }
        public Color ForeGroundColorButtonsAlpha { get { return _fg_alpha; } set { _fg_alpha = value; ApplyColors(); } }
        public Color ForeGroundColorButtonsControl { get { return _fg_control; } set { _fg_control = value; ApplyColors(); } }
        public Color ForeGroundColorButtonsNumeric { get { return _fg_numeric; } set { _fg_numeric = value; ApplyColors(); } }
        public Color ForeGroundColorButtonsSpecial { get { return _fg_special; } set { _fg_special = value; ApplyColors(); } }

        #endregion

        #region Méthodes

        public void EnableClavierAlpha(bool Enable)
        {
            pnlAlpha.Enabled = Enable;
        }

        /// <summary>
        /// Pavé numérique actif ou non ; désactivé, il reste affiché si Visible
        /// </summary>
        public void EnableClavierNumeric(bool Enable, bool Visible)
        {
            pnlNumeric.Enabled = Enable;
            // Disabled but Visible leaves the pad greyed on screen; both false hide it.
            // ResizeControl does not touch its visibility.
            pnlNumeric.Visible = Enable || Visible;
        }

        public void EnableSpecialsCaracteres(bool Enable)
        {
            pnlSpecial.Enabled = Enable;
        }

        /// <summary>
        /// Active une touche : "espace" ou le caractère lui-même
        /// </summary>
        public void EnableCaractere(string Caractere, bool Enable)
        {
            // Matches on Tag, so letters match only in lower case, and a character present in
            // several panels is switched in each.
            string chr = Caractere == "espace" ? " " : Caractere;
            foreach (Control pnl in this.Controls)
                foreach (Control bt in pnl.Controls)
                    if (bt is Button && bt.Tag != null && bt.Tag.ToString() == chr) bt.Enabled = Enable;
        }

        public void SetUpperCase(KeyMotion Motion)
        {
            // Any motion other than UpperCase, its alias Monte included, switches to lower case.
            _upper = Motion == KeyMotion.UpperCase;
            MajLibelles();
        }

        public void SetSelectionStart(int SelStart)
        {
            // Clamped to the text: with "abc", 10 gives 3 and -2 gives 0.
            _sel_start = Math.Max(0, Math.Min(SelStart, _value.Length));
        }

        public void MouseClickStart(int SelStart)
        {
            SetSelectionStart(SelStart);
        }

        /// <summary>
        /// Dispose les touches dans la taille du contrôle donné
        /// </summary>
        public void ResizeControl(Control Ctrl)
        {
            int w = Ctrl.ClientSize.Width, h = Ctrl.ClientSize.Height;
            // The zone takes an eighth of the height, at least 24: 260 gives 32.
            int zone = _display_zone ? Math.Max(24, h / 8) : 0;
            pnlZone.Visible = _display_zone;
            pnlZone.SetBounds(0, 0, w, zone);
            // In numeric mode the pad takes the full width and the other panels hide; otherwise it
            // takes the right quarter, 200 of 800.
            int wNum = _is_numeric ? w : w / 4;
            pnlAlpha.Visible = pnlSpecial.Visible = pnlControl.Visible = !_is_numeric;
            int wAlpha = w - (_is_numeric ? 0 : wNum);
            int hRest = h - zone;
            // Heights split 3/5, 1/5 and the rest: with 260 left, 156, 52 and 52; the control row
            // takes the remainder so rounding loss lands there.
            pnlAlpha.SetBounds(0, zone, wAlpha, hRest * 3 / 5);
            pnlSpecial.SetBounds(0, zone + hRest * 3 / 5, wAlpha, hRest / 5);
            pnlControl.SetBounds(0, zone + hRest * 4 / 5, wAlpha, hRest - hRest * 4 / 5);
            pnlNumeric.SetBounds(_is_numeric ? 0 : wAlpha, zone, wNum, hRest);
            // Ten letters per row, all specials on one row, the six control keys on one row, and
            // three numeric columns.
            Grille(pnlAlpha, 10);
            Grille(pnlSpecial, SPECIAUX.Length);
            Grille(pnlControl, 6);
            Grille(pnlNumeric, 3);
        }

        #endregion

        private void Grille(Panel pnl, int colonnes)
        {
            int n = pnl.Controls.Count;
            // Rounds up: 11 keys in 3 columns need 4 rows.
            int lignes = (n + colonnes - 1) / colonnes;
            // An empty or unsized panel is skipped, which also keeps lignes from being a zero
            // divisor.
            if (lignes == 0 || pnl.Width <= 0 || pnl.Height <= 0) return;
            int bw = pnl.Width / colonnes, bh = pnl.Height / lignes;
            for (int i = 0; i < n; i++)
                pnl.Controls[i].SetBounds((i % colonnes) * bw, (i / colonnes) * bh, bw - 2, bh - 2);
        }

        private void ApplyColors()
        {
            Colorer(pnlAlpha, _bg_alpha, _fg_alpha);
            Colorer(pnlSpecial, _bg_special, _fg_special);
            Colorer(pnlControl, _bg_control, _fg_control);
            Colorer(pnlNumeric, _bg_numeric, _fg_numeric);
        }

        private void Colorer(Panel pnl, Color back, Color fore)
        {
            foreach (Control bt in pnl.Controls) { bt.BackColor = back; bt.ForeColor = fore; }
        }

        private void MajLibelles()
        {
            // Only the letter keys are relabelled; their Tags hold the lower-case letters.
            foreach (Control bt in pnlAlpha.Controls)
                bt.Text = _upper ? bt.Tag.ToString().ToUpper() : bt.Tag.ToString();
        }

        private void Taper(string chr)
        {
            // At the maximum length the key is ignored and no event is raised.
            if (_value.Length >= _max_length) return;
            // Only letters have a "ctl"+character name in pnlAlpha; digits are named in pnlNumeric
            // and are left unchanged.
            if (pnlAlpha.Controls.ContainsKey("ctl" + chr) && _upper) chr = chr.ToUpper();
            // Keeps the cursor in range, as Insert throws on an index beyond the text.
            _sel_start = Math.Max(0, Math.Min(_sel_start, _value.Length));
            // "abd" with the cursor at 2 and key c gives "abcd", cursor 3.
            _value = _value.Insert(_sel_start, chr);
            _sel_start += chr.Length;
            Envoyer();
        }

        private void Effacer()
        {
            _sel_start = Math.Max(0, Math.Min(_sel_start, _value.Length));
            // Nothing before the cursor: nothing deleted and no event raised.
            if (_sel_start == 0) return;
            // "abcd" with the cursor at 3 gives "abd", cursor 2.
            _value = _value.Remove(_sel_start - 1, 1);
            _sel_start--;
            Envoyer();
        }

        private void Envoyer()
        {
            // The zone echoes the new text before the host is told.
            txtZone.Text = _value;
            if (BoutonKey_Click != null)
                BoutonKey_Click(this, new ControlClavierEventArgs(_value, _sel_start, 0, KeyMotion.None));
        }

        private void Deplacer(KeyMotion motion)
        {
            // The text and cursor are sent unchanged; the motion tells the host where to move.
            if (BoutonKey_Move != null)
                BoutonKey_Move(this, new ControlClavierEventArgs(_value, _sel_start, 0, motion));
        }
    }
}
