/*
 * Lists custom client fields, the columns named perso_N_cli in the clients table, each with the
 * label stored for it as its description. The constructor and each successful add rebuild the list
 * from the database, and the next column's number is taken from the listed count.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using BeltaRo;

namespace ControleConfigWO
{
    /// <summary>
    /// Champs personnalisés des fiches clients : colonnes perso_N_cli de la table clients,
    /// leur libellé étant la description (MS_Description) de la colonne.
    /// </summary>
    public partial class FrmAlter : Form
    {
        public FrmAlter()
        {
            InitializeComponent();
            DisplayChamps();
        }

        private void DisplayChamps()
        {
            lstChamps.Items.Clear();
            Hashtable champs = mySession.Cbdd.GetDescriptionFields("clients");
            // Numbering starts at 0 and stops at the first missing index: with perso_0_cli,
            // perso_1_cli and perso_3_cli present, only the first two are listed.
            for (int i = 0; champs.ContainsKey("perso_" + i + "_cli"); i++)
            {
                ListViewItem lvi = new ListViewItem("perso_" + i + "_cli");
                lvi.SubItems.Add(champs["perso_" + i + "_cli"].ToString());
                lstChamps.Items.Add(lvi);
            }
        }

        private void btAjouter_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only label adds nothing.
            if (txtLibelle.Text.Trim() == "") return;
            try
            {
                // After perso_0_cli and perso_1_cli are listed, this adds perso_2_cli.
                string col = "perso_" + lstChamps.Items.Count + "_cli";
                mySession.Cbdd.ExecuteNonQuery("ALTER TABLE [clients] ADD [" + col + "] BIT NULL");
                mySession.Cbdd.SetDescriptionField("clients", col, txtLibelle.Text.Trim());
                txtLibelle.Text = "";
                // The list is reloaded from the database rather than edited in place.
                DisplayChamps();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + ex.Message, "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btFermer_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
