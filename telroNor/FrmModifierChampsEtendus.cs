/*
 * Edits one of four lookup tables (civilities, groups, activities, countries), chosen by the tab
 * index given to the constructor. On load, every other tab is removed, so the form works on one
 * table. MAJ_Liste reloads the grid from that table and shows or hides the delete button. Each add
 * handler checks its inputs, inserts a parameterized row through CBdd, refreshes the grid and sets
 * DialogResult to OK. DeleteRow runs from the button or the Delete key; after confirmation it
 * deletes the selected rows by their first-column id.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace telroNor
{
	public partial class FrmModifierChampsEtendus: Form
	{
		/// <summary>
		/// Tab index to keep, in designer order: 0 civilities, 1 groups, 2 activities, 3 countries.
		/// DeleteRow also checks it for 3.
		/// </summary>
		int _selected_table = 0;

		public FrmModifierChampsEtendus(int SelectedTab)
		{
			InitializeComponent();
			comboSexeCiv.SelectedIndex = 0;
			_selected_table = SelectedTab;
		}
		
		void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			MAJ_Liste();
		}
		
		void MAJ_Liste()
		{
			// Once a tab is removed, looking it up by name returns null, so only the branch for
			// the remaining tab can match.
			if (tabControl1.SelectedTab == tabControl1.TabPages["tabCivilites"]) {
				dataGridView1.DataSource = CBdd.GetDataTable("SELECT * FROM civilites",null);
				txtCiv.Focus();
			}
			else if (tabControl1.SelectedTab == tabControl1.TabPages["tabActivites"]) {
				dataGridView1.DataSource = CBdd.GetDataTable("SELECT * FROM activites",null);
				txtLibActivite.Focus();
			}
			else if (tabControl1.SelectedTab == tabControl1.TabPages["tabGroupes"]) {
				dataGridView1.DataSource = CBdd.GetDataTable("SELECT * FROM groupes",null);
				txtNomGroupe.Focus();
			}
			else if (tabControl1.SelectedTab == tabControl1.TabPages["tabPays"]) {
				dataGridView1.DataSource = CBdd.GetDataTable("SELECT * FROM pays",null);
				txtLibPays.Focus();
			}
			// Selecting row 0 before reading the selection count keeps the delete button hidden
			// when the table is empty.
			if (dataGridView1.Rows.Count > 0) dataGridView1.Rows[0].Selected = true;
			btDelete.Visible = (dataGridView1.SelectedRows.Count>0);
		}
		
		void btnAjouterCiv_Click(object sender, EventArgs e)
		{
			// Replace strips only spaces, so a label made of spaces alone is refused.
			if (txtCiv.Text.Replace(" ","").Length>0 && comboSexeCiv.SelectedIndex != -1) {
				// insérer un nouvelle ligne dans la table des civilités
				using (SqlCommand cmd = new SqlCommand()) {
					cmd.CommandText = "INSERT INTO civilites(lib_civ,sexe_civ) VALUES(@lib,@sexe);";
					cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@lib",txtCiv.Text));
					cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sexe",comboSexeCiv.SelectedItem.ToString()));
					CBdd.ExecuteCommand(cmd,null);
					MAJ_Liste();
				}
				// When the form is shown with ShowDialog, setting this closes it after a single
				// insert.
				DialogResult = DialogResult.OK;
			}
			else MessageBox.Show("Merci de renseigner tous les champs");
		}
		
		void btnAjouterGroupe_Click(object sender, EventArgs e)
		{
			if (txtNomGroupe.Text.Replace(" ","").Length>0) {
				// créer un nouvelle groupe de typologie
				using (SqlCommand cmd = new SqlCommand()) {
					cmd.CommandText = "INSERT INTO groupes(lib_group) VALUES(@lib);";
					cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@lib",txtNomGroupe.Text));
					CBdd.ExecuteCommand(cmd,null);
					MAJ_Liste();
				}
				DialogResult = DialogResult.OK;
			}
			else MessageBox.Show("Merci de renseigner tous les champs");
		}
		
		void btnAjouterActivite_Click(object sender, EventArgs e)
		{
			if (txtLibActivite.Text.Replace(" ","").Length>0) {
				// insérer un nouvelle ligne dans la table des activités
				using (SqlCommand cmd = new SqlCommand()) {
					cmd.CommandText = "INSERT INTO activites(lib_activ) VALUES(@lib);";
					cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@lib",txtLibActivite.Text));
					CBdd.ExecuteCommand(cmd,null);
					MAJ_Liste();
				}
				DialogResult = DialogResult.OK;
			}
			else MessageBox.Show("Merci de renseigner tous les champs");
		}
		
		void btnAjouterPays_Click(object sender, EventArgs e)
		{
			int Indicatif = -1;
			// TryParse sets Indicatif to 0 on failure, replacing the -1. With the "999" mask, an
			// empty box or "000" gives 0 and is refused, while "33" gives 33.
			int.TryParse(txtIndicatifPays.Text,out Indicatif);
			if ( txtLibPays.Text.Replace(" ","").Length>0 && Indicatif>0) {
				// insérer un nouvelle ligne dans la table des pays
				using (SqlCommand cmd = new SqlCommand()) {
					cmd.CommandText = "INSERT INTO pays(lib_pays,indicatif_pays) VALUES(@lib,@ind);";
					cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@lib",txtLibPays.Text));
					cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ind",Indicatif));
					CBdd.ExecuteCommand(cmd,null);
					MAJ_Liste();
				}
				DialogResult = DialogResult.OK;
			}
			else MessageBox.Show("Merci de renseigner tous les champs");
		}
		
		void dataGridView1_KeyUp(object sender, KeyEventArgs e)
		{
			// The grid does not allow users to delete rows itself, so the Delete key is routed
			// here to delete from the database.
			if (e.KeyCode == Keys.Delete) {
				DeleteRow();
			}
		}
		
		void DeleteRow()
		{
			if (dataGridView1.SelectedRows.Count==0) return;
			// On the countries table, the first listed row cannot be deleted. Its second-column
			// value is named in the warning.
			if (_selected_table == 3 && dataGridView1.Rows[0].Selected) {
				MessageBox.Show("Suppression de la ligne '"+dataGridView1.Rows[0].Cells[1].Value.ToString()+"' impossible !","Attention");
				return;
			}
			if (MessageBox.Show("Confirmez-vous la suppression ?", "Suppression", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				// Supprimer les lignes sélectionnées
				string table_name = "";
				string champ_id = "";
				if (tabControl1.SelectedTab == tabCivilites) {
					table_name = "civilites";
					champ_id = "id_civ";
				}
				else if (tabControl1.SelectedTab == tabActivites) {
					table_name = "activites";
					champ_id = "id_activ";
				}
				else if (tabControl1.SelectedTab == tabGroupes) {
					table_name = "groupes";
					champ_id = "id_group";
				}
				else if (tabControl1.SelectedTab == tabPays) {
					table_name = "pays";
					champ_id = "id_pays";
				}
				// Adds one parameter per selected row. Two rows give "(@id0, @id1)" once Substring
				// drops the trailing ", ". The table and column names come from the fixed branches
				// above.
				string ids = "(";
				List<SqlParameter> parametres = new List<SqlParameter>();
				foreach(DataGridViewRow row in dataGridView1.SelectedRows) {
					string nom_param = "@id" + parametres.Count;
					parametres.Add(new SqlParameter(nom_param, row.Cells[0].Value));
					ids += nom_param+", ";
				}
				ids = ids.Substring(0,ids.Length-2);
				ids += ")";
				try {
					using (System.Data.SqlClient.SqlCommand cmd1 = new System.Data.SqlClient.SqlCommand()) {
						cmd1.CommandText = "DELETE FROM "+table_name+" WHERE "+champ_id+" IN "+ids;
						cmd1.Parameters.AddRange(parametres.ToArray());
						CBdd.ExecuteCommand(cmd1,null);
						MAJ_Liste();
					}
				}
				catch (Exception ex) {
					// If the database call fails, the error goes to a message box and the grid is
					// not refreshed.
					MessageBox.Show("Erreur DeleteRow : "+Error.GetFullErrorMessage(ex));
				}
			}
		}
		
		/// <summary>
		/// Removing a tab while looping by index shifts the later tabs down, so the tab after each
		/// removed one is skipped. Recursion repeats the pass until one tab is left. Example: with
		/// tabs A, B, C, D and title C, the first pass leaves B, C and the second leaves C.
		/// </summary>
		void RemoveTabPage(string strTitre)
		{
			for(int i = 0; i< tabControl1.TabPages.Count; i++) {
				if (strTitre != tabControl1.TabPages[i].Text) {
					try {
						tabControl1.TabPages.Remove(tabControl1.TabPages[i]);
					}
					catch { }
				}
			}
			if (tabControl1.TabPages.Count == 1) return;
			this.RemoveTabPage(strTitre);
		}

		void FrmModifierChampsEtendus_Load(object sender, EventArgs e)
		{
			Fenetres.CenterForm(this);
			// _selected_table must be a valid tab index. The title is passed on, not the index,
			// because indexes shift as tabs are removed.
			string tab_name = tabControl1.TabPages[_selected_table].Text;
			this.RemoveTabPage(tab_name);
			MAJ_Liste();
		}
		
		void btDelete_Click(object sender, EventArgs e)
		{
			DeleteRow();
		}
		
		void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			btDelete.Visible = (dataGridView1.SelectedRows.Count>0);
		}
		void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			btDelete.Visible = (dataGridView1.SelectedRows.Count>0);
		}
	}
}
