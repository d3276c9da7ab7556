using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ControleMessageBox;

namespace ControleJournaux
{
    public partial class ControleJournaux : UserControl
    {
        private enum TpJournal { Erreur, Journal }
        ControleMessageBox.ControleMessageBox ctlMessageBox = new ControleMessageBox.ControleMessageBox();
        private string _table_name = "";

        // Constructeur
        public ControleJournaux()
        {
            InitializeComponent();
        }
        // Protéger un nom d'objet SQL (base, table)
        private static string QuoteName(string Name)
        {
            return "[" + (Name ?? "").Replace("]", "]]") + "]";
        }
        private void Purge()
        {
            if (ctlMessageBox.ShowMessage("Voulez-vous purger toutes les tables et journaux d'erreur ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;
            try
            {
                AddTableNames("errors");
                AddTableNames("journal");
                System.Data.SqlClient.SqlConnection Connexion = new System.Data.SqlClient.SqlConnection(_connection_string);
                Connexion.Open();
                foreach (string Item in cboTables.Items)
                {
                    string SQL = "DELETE FROM " + QuoteName(Item);
                    BeltaRo.mySession.Cbdd.ExecuteNonQuery(SQL);
                }
                Connexion.Close();
                Connexion.Dispose();

                InitCboTables();
            }
            catch (Exception ex)
            {
                ctlMessageBox.ShowMessage("Erreur : " + Environment.NewLine + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        // Récupérer les noms des tables s'ils existent
        public void AddTableNames(string prefix)
        {
            string SQL = "USE " + QuoteName(_data_base_name) + ";" + Environment.NewLine;
            SQL = SQL + "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE LOWER (TABLE_NAME) LIKE '" + prefix.ToLower().Replace("'", "''") + "%'";
            System.Data.SqlClient.SqlConnection Connexion = new System.Data.SqlClient.SqlConnection(_connection_string);
            System.Data.DataRowCollection Result = null;
            Result = BeltaRo.mySession.Cbdd.GetDataRows(SQL);
            Connexion.Close();
            Connexion.Dispose();
            if (Result == null) return;
            foreach (System.Data.DataRow Drw in Result)
            {
                cboTables.Items.Add(Drw["TABLE_NAME"].ToString());
            }
        }
        // Remplissage du combo des tables
        public void InitCboTables()
        {
            cboTables.Items.Clear();
            AddTableNames("errors");
            AddTableNames("journal");
            if (cboTables.Items.Count > 0) cboTables.SelectedIndex = 0;
        }
        // Affichage des journaux
        public void DisplayJournaux(bool DisplayTable = true)
        {
            if (_table_name == "") return;
            _data_base_name = DataBaseName;
            _connection_string = ConnectionString;
            lblNbRows.Text = "";
            cboJournal.Items.Clear();
            dgvJnx.DataSource = null;

            System.Data.SqlClient.SqlConnection Connexion = new System.Data.SqlClient.SqlConnection(_connection_string);
            string SQL = "USE " + QuoteName(_data_base_name) + Environment.NewLine;
            SQL = SQL + "SELECT ApplicationSource FROM " + QuoteName(_table_name) + " GROUP BY ApplicationSource";
            System.Data.DataRowCollection aDrwCollec;
            try
            {
                aDrwCollec = BeltaRo.mySession.Cbdd.GetDataRows(SQL);
            }
            catch
            {
                ctlMessageBox.ShowMessage("La table des erreurs n'existe pas dans la base de données", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Connexion.Close();
                Connexion.Dispose();
                return;
            }
            Connexion.Close();
            Connexion.Dispose();

            if (aDrwCollec == null) return;
            foreach (System.Data.DataRow Drw in aDrwCollec)
            {
                string Value = Drw[0].ToString();
                KeyValuePair<string, string> pair = new KeyValuePair<string, string>(Value, Value);
                cboJournal.Items.Add(pair);
            }
            cboJournal.DisplayMember = "Value";
            cboJournal.ValueMember = "Key";
            cboJournal.Sorted = true;
            if (cboJournal.Items.Count == 1) cboJournal.SelectedIndex = 0;

        }
        // Changemennet de journal
        private void ChangeJournal()
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                KeyValuePair<string, string> pair = (KeyValuePair<string, string>)cboJournal.SelectedItem;
                dgvJnx.Tag = pair.Value + "," + pair.Key;
                dgvJnx.DataSource = null;
                string SQL = "USE " + QuoteName(_data_base_name) + Environment.NewLine;
                if (_table_name == "Errors")
                    SQL = SQL + "SELECT Date, Source, Message, Stack as Pile FROM " + QuoteName(_table_name) + " WHERE ApplicationSource = " + BeltaRo.mySession.Cbdd.SqlText(pair.Key);
                else
                    SQL = SQL + "SELECT Date, Source, Message FROM " + QuoteName(_table_name) + " WHERE ApplicationSource = " + BeltaRo.mySession.Cbdd.SqlText(pair.Key);

                System.Data.SqlClient.SqlConnection Connexion = new System.Data.SqlClient.SqlConnection(_connection_string);
                System.Data.DataTable aDt = BeltaRo.mySession.Cbdd.GetDataTable(SQL);
                Connexion.Close();
                Connexion.Dispose();
                if (aDt == null) return;
                dgvJnx.DataSource = aDt;
                lblNbRows.Text = "Nombre de lignes : " + dgvJnx.Rows.Count.ToString();
                if (dgvJnx.Columns.Count == 0) return;
                System.Windows.Forms.DataGridViewColumn C = dgvJnx.Columns[dgvJnx.Columns.Count - 1];
                C.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // Trier par date
                dgvJnx.Sort(dgvJnx.Columns[0], System.ComponentModel.ListSortDirection.Descending);
            }

            catch (Exception ex)
            {
                ctlMessageBox.ShowMessage("Erreur ChangeJournal : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
            finally
            {
                Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
        // Ouvrir le fichier de description des colonnes
        private string GetDescriptionFromFile(string FileName)
        {
            try
            {
                System.Data.DataSet dst = new System.Data.DataSet();
                dst.ReadXmlSchema(FileName);
                return dst.Tables[0].ToString();
            }
            catch
            {
                return "";
            }
        }
        // Supprimer le journal
        private void DeleteJournal()
        {
            try
            {
                if (ctlMessageBox.ShowMessage("Etes-vous sur de vouloir supprimer le journal ?", "Suppression", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;
                KeyValuePair<string, string> pair = (KeyValuePair<string, string>)cboJournal.SelectedItem;
                string SQL = "USE " + QuoteName(_data_base_name) + Environment.NewLine;
                SQL = SQL + "DELETE FROM " + QuoteName(_table_name) + " WHERE ApplicationSource = " + BeltaRo.mySession.Cbdd.SqlText(pair.Key);
                System.Data.SqlClient.SqlConnection Connexion = new System.Data.SqlClient.SqlConnection(_connection_string);
                Connexion.Open();
                BeltaRo.mySession.Cbdd.ExecuteNonQuery(SQL);
                Connexion.Close();
                Connexion.Dispose();
                DisplayJournaux();
                dgvJnx.Tag = null;
                dgvJnx.DataSource = null;
            }
            catch (Exception ex)
            {
                ctlMessageBox.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private string _data_base_name;
        public string DataBaseName
        {
            get { return _data_base_name; }
            set { _data_base_name = value; }
        }

        private string _connection_string;
        public string ConnectionString
        {
            get { return _connection_string; }
            set { _connection_string = value; }
        }

        private void dgvJnx_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || dgvJnx.Tag == null) return;
            System.Windows.Forms.Form Frm = new FrmDetailJournaux(dgvJnx.Tag.ToString(), dgvJnx.Rows[e.RowIndex]);
            Frm.ShowDialog();
        }

        private void btRefreshJournal_Click(object sender, EventArgs e)
        {
            ChangeJournal();
        }

        private void cboJournal_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeJournal();
        }

        private void dgvJnx_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || dgvJnx.Tag == null) return;
            System.Windows.Forms.Form Frm = new FrmDetailJournaux(dgvJnx.Tag.ToString(), dgvJnx.Rows[e.RowIndex]);
            Frm.ShowDialog();
        }

        private void dgvJnx_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0) return;
                DataGridViewCell C = ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex];
                C.ToolTipText = C.Value.ToString();
            }
            catch
            {
            }
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            DeleteJournal();
        }

        private void cboTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            _table_name = cboTables.Text;
            DisplayJournaux();
        }

        private void btPurge_Click(object sender, EventArgs e)
        {
            Purge();
        }


    }
}
