/*
 * Credits a sponsor. The badge scanned into the text box is looked up as a client, and if found,
 * the sponsor's own PointsParrainage is passed to FideliserDepensePassage as a sponsorship entry.
 * Return with non-blank text starts validation, and the dialog closes with OK only after a
 * successful credit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BeltaRo;

namespace ControleFidelisation
{
    /// <summary>
    /// Parrainage : on scanne le badge du parrain, crédité par sa fidélité
    /// (Fidelite.FideliserDepensePassage, ligne d'historique de type Parrainage).
    /// </summary>
    public class FrmParrainage : Form
    {
        private Label lblTitre;
        private TextBox txtBadge;
        private Button btQuit;

        public FrmParrainage(CodeBarre CB)
        {
            InitializeComponent();
        }

        private void Valide()
        {
            try
            {
                Client parrain = new Client(txtBadge.Text.Trim(), true);
                // A badge with no client row or no loyalty object stops here, and the form stays
                // open for another scan.
                if (parrain.RowCli == null || parrain.Fidelite == null)
                {
                    MessageBox.Show("Ce badge ne correspond à aucun client de cet établissement.", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                Fidelite.Result res = parrain.Fidelite.FideliserDepensePassage(DateTime.Now, parrain.Fidelite.PointsParrainage, Fidelite.TypeHis.Parrainage);
                MessageBox.Show(parrain.Prenom + " " + parrain.Nom + " : " + res.Points.ToString() + " points de parrainage crédités.", "PARRAINAGE", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // A failure in the lookup or in the credit is shown, and the dialog stays open.
                MessageBox.Show("Erreur : " + mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                // Runs on every path, so the box is always emptied and refocused for the next
                // scan.
                txtBadge.Text = "";
                txtBadge.Focus();
            }
        }

        private void txtBadge_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return && txtBadge.Text.Trim() != "")
                Valide();
        }

        private void InitializeComponent()
        {
            this.lblTitre = new Label();
            this.txtBadge = new TextBox();
            this.btQuit = new Button();
            this.SuspendLayout();
            this.lblTitre.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.lblTitre.Location = new Point(12, 12);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new Size(400, 25);
            this.lblTitre.Text = "PARRAINAGE : SCANNER LE BADGE DU PARRAIN";
            this.txtBadge.Font = new Font("Arial", 14F, FontStyle.Bold);
            this.txtBadge.Location = new Point(12, 50);
            this.txtBadge.Name = "txtBadge";
            this.txtBadge.Size = new Size(300, 29);
            this.txtBadge.TabIndex = 0;
            this.txtBadge.KeyUp += new KeyEventHandler(this.txtBadge_KeyUp);
            this.btQuit.DialogResult = DialogResult.Cancel;
            this.btQuit.Location = new Point(322, 47);
            this.btQuit.Name = "btQuit";
            this.btQuit.Size = new Size(90, 35);
            this.btQuit.Text = "ANNULER";
            this.CancelButton = this.btQuit;
            this.ClientSize = new Size(424, 100);
            this.Controls.Add(this.lblTitre);
            this.Controls.Add(this.txtBadge);
            this.Controls.Add(this.btQuit);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmParrainage";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Parrainage";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
