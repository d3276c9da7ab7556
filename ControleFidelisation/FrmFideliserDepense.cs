/*
 * Asks for the amount a client spent and credits it through the client's loyalty object as a
 * spending entry. It then copies the client and the outcome into the public Result, which the
 * caller reads after an OK dialog result. Cancelling closes the form and leaves Result unfilled.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using BeltaRo;

namespace ControleFidelisation
{
    /// <summary>
    /// Saisie du montant dépensé par un client et fidélisation de la dépense.
    /// </summary>
    public class FrmFideliserDepense : Form
    {
        public BeltaRo.Result Result = new BeltaRo.Result();
        private Client _client;
        private Label lblClient;
        private Label lblMontant;
        private TextBox txtMontant;
        private Button btnOK;
        private Button btQuit;

        public FrmFideliserDepense(Client client, Form FrmOrg)
        {
            _client = client;
            InitializeComponent();
            if (FrmOrg != null) this.Owner = FrmOrg;
            // The client must not be null, because its name and its solde_cli and points_cli
            // columns are read here.
            lblClient.Text = client.Prenom + " " + client.Nom + "   -   Solde : " + client.RowCli["solde_cli"].ToString() + "   Points : " + client.RowCli["points_cli"].ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            float montant;
            // La virgule et le point sont acceptés comme séparateur décimal.
            if (!float.TryParse(txtMontant.Text.Trim().Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out montant) || montant <= 0)
            {
                // Reached when the text does not parse or the amount is zero or negative. For
                // example, "12,50" becomes "12.50" and parses to 12.5, while "1.234,5" becomes
                // "1.234.5" and is rejected.
                MessageBox.Show("Le montant saisi n'est pas valide.", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtMontant.Focus();
                return;
            }
            Fidelite.Result res = _client.Fidelite.FideliserDepensePassage(DateTime.Now, montant, Fidelite.TypeHis.Depense);
            Result.CodeBarre = _client.CB.BarCode;
            Result.TypeCode = _client.CB.TypeCode;
            Result.PrenomClient = _client.Prenom;
            Result.NomClient = _client.Nom;
            Result.Montant = montant;
            Result.Points = res.Points;
            Result.Solde = res.Solde;
            // Only the Ok flag sets the return code, while points and balance are copied either
            // way.
            Result.CodeRetour = res.Ok ? TypeCodeRetour.FidelisationOk : TypeCodeRetour.Erreur;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblClient = new Label();
            this.lblMontant = new Label();
            this.txtMontant = new TextBox();
            this.btnOK = new Button();
            this.btQuit = new Button();
            this.SuspendLayout();
            this.lblClient.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.lblClient.Location = new Point(12, 12);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new Size(460, 25);
            this.lblMontant.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.lblMontant.Location = new Point(12, 55);
            this.lblMontant.Name = "lblMontant";
            this.lblMontant.Size = new Size(180, 25);
            this.lblMontant.Text = "Montant dépensé :";
            this.txtMontant.Font = new Font("Arial", 14F, FontStyle.Bold);
            this.txtMontant.Location = new Point(200, 52);
            this.txtMontant.Name = "txtMontant";
            this.txtMontant.Size = new Size(150, 29);
            this.txtMontant.TabIndex = 0;
            this.btnOK.Location = new Point(280, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(90, 35);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "VALIDER";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btQuit.DialogResult = DialogResult.Cancel;
            this.btQuit.Location = new Point(380, 100);
            this.btQuit.Name = "btQuit";
            this.btQuit.Size = new Size(90, 35);
            this.btQuit.TabIndex = 2;
            this.btQuit.Text = "ANNULER";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btQuit;
            this.ClientSize = new Size(484, 150);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.lblMontant);
            this.Controls.Add(this.txtMontant);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btQuit);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFideliserDepense";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Fidélisation - Dépense";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
