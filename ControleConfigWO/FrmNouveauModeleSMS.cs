/*
 * Inserts one SMS template, a name and a text, into models_sms through the connection it is given,
 * which it never opens or closes. Tag holds an empty string until an insert succeeds, then the
 * query text, so the caller can tell a creation from a cancel.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ControleConfigWO
{
    /// <summary>
    /// Création d'un modèle de SMS dans models_sms. Tag = la requête exécutée, "" si rien n'est créé.
    /// </summary>
    public partial class FrmNouveauModeleSMS : Form
    {
        private SqlConnection _conn;

        public FrmNouveauModeleSMS(SqlConnection conn)
        {
            InitializeComponent();
            _conn = conn;
            this.Tag = "";
        }

        private void txtNomModele_TextChanged(object sender, EventArgs e)
        {
            // Both boxes share this handler, and both must hold non-blank text to enable saving.
            btEnregistrer.Enabled = txtNomModele.Text.Trim() != "" && txtTexteModele.Text.Trim() != "";
        }

        private void btEnregistrer_Click(object sender, EventArgs e)
        {
            try
            {
                SqlCommand cmd = new SqlCommand("INSERT INTO models_sms (nom_model_sms, val_model_sms) VALUES (@nom, @val)", _conn);
                cmd.Parameters.Add(new SqlParameter("@nom", txtNomModele.Text.Trim()));
                // The name is trimmed, but the text is stored as typed.
                cmd.Parameters.Add(new SqlParameter("@val", txtTexteModele.Text));
                cmd.ExecuteNonQuery();
                this.Tag = cmd.CommandText;
                this.Close();
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open and Tag stays empty.
                MessageBox.Show("Erreur : " + ex.Message, "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btAnnuler_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
