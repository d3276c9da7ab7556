using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using BeltaRo;

namespace ControleFidelisation
{
    /// <summary>
    /// Parrainage : on scanne le badge du parrain, qui reçoit les points de parrainage de sa
    /// fidélité (ligne d'historique de type Parrainage).
    /// </summary>
    public class FrmParrainage : Form
    {
        private CodeBarre _cb_parrainage;
        private Label lblTitre;
        private TextBox txtBadge;
        private Button btQuit;

        public FrmParrainage(CodeBarre CB)
        {
            _cb_parrainage = CB;
            InitializeComponent();
        }

        private void Valide()
        {
            try
            {
                Client parrain = new Client(txtBadge.Text.Trim(), true);
                if (parrain.RowCli == null || parrain.Fidelite == null)
                {
                    MessageBox.Show("Ce badge ne correspond à aucun client de cet établissement.", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int pts = parrain.Fidelite.PointsParrainage;
                float sld = parrain.Fidelite.IsPointsVersEuros ? pts * parrain.Fidelite.PointsVersEuros : 0;
                string suffixe = parrain.Fidelite.IsPassage ? "_entree_cli" : "_cli";
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.CommandText = "UPDATE Clients SET points" + suffixe + " = points" + suffixe + " + @pts, solde" + suffixe + " = solde" + suffixe + " + @sld, need_sync_cli = 1 WHERE id_cli = @id; "
                        + "INSERT INTO historique(client_his, date_his, type_his, infos_his, valeur_his, solde_his, user_his, poste_his) VALUES(@id, @date, @type, @infos, @pts, @sld, @user_his, @poste_his)";
                    cmd.Parameters.Add(new SqlParameter("@pts", pts));
                    cmd.Parameters.Add(new SqlParameter("@sld", sld));
                    cmd.Parameters.Add(new SqlParameter("@id", parrain.Code));
                    cmd.Parameters.Add(new SqlParameter("@date", DateTime.Now));
                    cmd.Parameters.Add(new SqlParameter("@type", (int)Fidelite.TypeHis.Parrainage));
                    cmd.Parameters.Add(new SqlParameter("@infos", "Parrainage " + _cb_parrainage.BarCode));
                    cmd.Parameters.Add(new SqlParameter("@user_his", mySession.User.UserName));
                    cmd.Parameters.Add(new SqlParameter("@poste_his", mySession.Conf.Poste));
                    mySession.Cbdd.ExecuteCommand(cmd);
                }
                MessageBox.Show(parrain.Prenom + " " + parrain.Nom + " : " + pts.ToString() + " points de parrainage crédités.", "PARRAINAGE", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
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
