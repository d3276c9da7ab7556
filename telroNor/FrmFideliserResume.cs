/*
 * Shows the points and euros just earned and the new balances. It then either offers one button
 * per gift reached or closes itself after a configured delay. Callers set CadeauPassage and
 * CadeauDepense before showing the form, because gift buttons are added only on Load. The button
 * pressed decides Tag: null for OK, or a code naming the gift ticket.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace telroNor
{
    /// <summary>
    /// Résumé d'une fidélisation : points et euros gagnés, nouveau solde, et les cadeaux
    /// atteints. Choisir un cadeau rend Tag = "OK_PASSAGE" ou "OK_DEPENSE" (ticket à imprimer).
    /// Sans cadeau, la fenêtre se ferme seule après "auto_close_confirm" secondes.
    /// </summary>
    public class FrmFideliserResume : Form
    {
        public Fidelite.CadeauItem CadeauPassage = null;
        public Fidelite.CadeauItem CadeauDepense = null;

        private Fidelite _fid;
        private User _user;
        private Label lblResume = new Label();
        private FlowLayoutPanel pnlBoutons = new FlowLayoutPanel();
        private Timer tmrAutoClose = new Timer();

        public FrmFideliserResume(Fidelite fid, float Solde, int Points, float NewSolde, int NewPoints, User user)
        {
            _fid = fid;
            _user = user;
            Text = "Fidélisation";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            Size = new Size(420, 230);
            Font = new Font("Arial", 11f, FontStyle.Bold);

            lblResume.Dock = DockStyle.Fill;
            lblResume.TextAlign = ContentAlignment.MiddleCenter;
            // Points 10, Solde 3.5, NewPoints 40 and NewSolde 12 give "+10 points, +3.50€" and
            // then "Nouveau solde : 40 points, 12.00€". The decimal sign follows the current
            // culture.
            lblResume.Text = "+" + Points.ToString() + " points, +" + Solde.ToString("0.00") + "€" + Environment.NewLine
                + "Nouveau solde : " + NewPoints.ToString() + " points, " + NewSolde.ToString("0.00") + "€";
            pnlBoutons.Dock = DockStyle.Bottom;
            pnlBoutons.Height = 50;
            pnlBoutons.FlowDirection = FlowDirection.RightToLeft;
            // The fill label is added before the bottom panel, so the panel docks first and the
            // label takes only the space left above it.
            Controls.Add(lblResume);
            Controls.Add(pnlBoutons);

            AddButton("OK", null);
            // Stopping the timer before Close keeps a second tick from firing.
            tmrAutoClose.Tick += delegate { tmrAutoClose.Stop(); Close(); };
            Load += new EventHandler(FrmFideliserResume_Load);
        }

        private Button AddButton(string Text, string TagResult)
        {
            Button bt = new Button();
            bt.Text = Text;
            bt.AutoSize = true;
            bt.Height = 40;
            bt.Click += delegate { Tag = TagResult; Close(); };
            pnlBoutons.Controls.Add(bt);
            return bt;
        }

        private void FrmFideliserResume_Load(object sender, EventArgs e)
        {
            // With right-to-left flow, OK stays rightmost and the gift buttons line up to its
            // left. Any gift keeps the window open until a choice is made.
            if (CadeauPassage != null) AddButton("Cadeau : " + CadeauPassage.Cadeau, "OK_PASSAGE");
            if (CadeauDepense != null) AddButton("Cadeau : " + CadeauDepense.Cadeau, "OK_DEPENSE");
            if (CadeauPassage != null || CadeauDepense != null) return;

            int delai = 0;
            // A value that fails to parse or is zero or less disables auto-close. A value of 2
            // gives a 2000 ms interval.
            if (int.TryParse(new AppConfiguration(false).GetAppSettings("auto_close_confirm", "2"), out delai) && delai > 0)
            {
                tmrAutoClose.Interval = delai * 1000;
                tmrAutoClose.Start();
            }
        }
    }
}
