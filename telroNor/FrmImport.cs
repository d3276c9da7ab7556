/*
 * Loads a client file chosen by the user into a preview grid, lets the user map each file column
 * to a column of the clients table, then writes every grid row into that table. The constructor
 * reads the clients schema into dtReference and mChampsBDD, and btnPrevisualiser_Click fills
 * dgvPreview from CSV or XML and adds one mapping combo per column to panelCols, named by the
 * column index. btnImporter_Click must come after a preview: it can empty the table, then calls
 * ConversionTypes, which rewrites grid cells in place, then FinaliserImport, which reads those
 * cells back to build one INSERT per row. The mActivites, mCivilites and mGroupes lists are filled
 * by the Creation methods and read by the matching GetId methods during that conversion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Text;

namespace telroNor
{
    public partial class FrmImport : Form
    {
        /// <summary>
        /// Objet erreur
        /// </summary>
        private Error _error = new Error("Errors");

        /// <summary>
        /// Journal
        /// </summary>
        private Journal _journal = new Journal("Journal");

        /// <summary>
        /// Colonnes de la table de référence
        /// </summary>
        DataTable dtReference;
        /// <summary>
        /// Tableau contenant les champs de la table clients de la BDD
        /// </summary>
        KeyValuePair[] mChampsBDD;
        /// <summary>
        /// Tableau contenant les activités dans la BDD
        /// </summary>
        List<KeyValuePair> mActivites;
        /// <summary>
        /// Tableau contenant les civilités dans la BDD
        /// </summary>
        List<KeyValuePair> mCivilites;
        /// <summary>
        /// Tableau contenant les groupes dans la BDD
        /// </summary>
        List<KeyValuePair> mGroupes;

        /// <summary>
        /// Constructeur
        /// </summary>
        public FrmImport()
        {
            // InitializeComponent has to run first, since every following line sets a property on
            // a control it creates.
            InitializeComponent();

            lblNbLignes.Text = "";
            prgBar.Visible = false;

            // On a DropDownList combo, setting Text to an item's exact text selects that item, so
            // the semicolon entry (index 0) is preselected and the SelectedIndex check in
            // btnPrevisualiser_Click passes by default.
            cmbSeparateur.Text = "Point-virgule ( ; )";
            // One skipped line by default matches a file whose first line is the header:
            // GetDataTableFromCsv reads the header separately for column names and then skips this
            // many lines from the top.
            numIgnoreLignes.Value = 1;

            chkFlush.Checked = true;

            // Only the columns of the result are used, as the schema of clients; when it is null,
            // dtReference and mChampsBDD are left unset.
            DataTable dt = CBdd.GetDataTableEnvenEmpty("SELECT TOP 1 * FROM clients");
            if (dt != null)
            {
                dtReference = dt;

                // One entry per clients column, in schema order; later code casts combo items back
                // to KeyValuePair and reads m_objKey as the database column name.
                mChampsBDD = new KeyValuePair[dt.Columns.Count];

                Int32 iIndex = 0;
                foreach (DataColumn DC in dt.Columns)
                {
                    // The key is the database column name and the value is whatever
                    // WO.tradChampsBDD holds under that name, as a string.
                    mChampsBDD[iIndex] = new KeyValuePair(DC.ColumnName, WO.tradChampsBDD[DC.ColumnName].ToString());
                    iIndex++;
                }
            }
        }

        /// <summary>
        /// Choisir le fichier à importer
        /// </summary>
        private void btnChooseFile_Click(object sender, EventArgs e)
        {
            // Any failure of the dialog is swallowed, leaving the previous path and preview as
            // they were.
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();

                dialog.Filter = "CSV Files (.csv)|*.csv|XML Files (*.xml)|*.xml|All Files (*.*)|*.*";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // A new path clears the old grid and count, since they describe the previous
                    // file; the mapping combos stay until the next preview rebuilds them.
                    lblCheminFichier.Text = dialog.FileName;
                    dgvPreview.DataSource = null;
                    dgvPreview.Refresh();
                    lblNbLignes.Text = "";
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Prévisualiser
        /// </summary>
        private void btnPrevisualiser_Click(object sender, EventArgs e)
        {
            // Created before the try so that the catch and the finally can both hide it, including
            // on the early returns below.
            FrmWorking frmWorking = new FrmWorking();
            try
            {
                dgvPreview.DataSource = null;

                // la table
                Control tmpTable = dgvPreview;
                // Clearing panelCols drops the combos of any earlier preview together with the
                // grid; the grid is then put back at y = 40, which leaves the strip above it free
                // for the new combos placed at y = 15.
                panelCols.Controls.Clear();
                tmpTable.Location = new Point(9, 40);
                panelCols.Controls.Add(tmpTable);

                // The placeholder text is treated the same as an empty path.
                if (lblCheminFichier.Text.Length == 0 || lblCheminFichier.Text == "Aucun fichier sélectionné")
                {
                    MessageBox.Show("Merci de sélectionner un fichier à importer !");
                    return;
                }

                if (cmbSeparateur.SelectedIndex == -1)
                {
                    MessageBox.Show("Merci de choisir le délimitateur de champs.");
                    return;
                }

                frmWorking.Afficher("Lecture du fichier");
                DataTable dt = null;

                //recupère la table en fonction du fichier choisi
                FileInfo info = new FileInfo(lblCheminFichier.Text);

                // Only .csv and .xml are read, compared in lower case; any other extension leaves
                // dt null, so the grid ends with no columns and the count below reports 0.
                switch (info.Extension.ToLower())
                {
                    case ".csv":
                        dt = GetDataTableFromCsv();
                        break;

                    case ".xml":
                        dt = this.GetDataTableFromXml();
                        break;
                }

                dgvPreview.DataSource = dt;
                // Each column is fixed at 150 pixels, plus one per column, so 6 columns give a
                // 906-pixel grid; when that is wider than panelCols, its AutoScroll shows a
                // horizontal scroll bar and the combos scroll with the grid.
                dgvPreview.Width = 151 * dgvPreview.Columns.Count;

                // iOrdre shifts each combo 150 pixels right so it sits over its column: column 2
                // gets x = 9 + 2 + 300 = 311.
                int iOrdre = 0;
                foreach (DataGridViewColumn colonne in dgvPreview.Columns)
                {
                    colonne.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    colonne.Width = 150;

                    ComboBox cmbColonne = new ComboBox();
                    cmbColonne.Size = new Size(148, 24);
                    cmbColonne.Location = new Point(dgvPreview.Location.X + 2 + (150 * iOrdre), 15);
                    cmbColonne.DropDownStyle = ComboBoxStyle.DropDownList;
                    // The combo name is the column index as text; ConversionTypes and
                    // FinaliserImport find a column's mapping through
                    // panelCols.Controls[index.ToString()], so this name is the only link between
                    // a grid column and its database field.
                    cmbColonne.Name = colonne.Index.ToString();
                    cmbColonne.Tag = colonne.Index;
                    // Item 0 is the "not used" entry, so the later SelectedIndex > 0 tests skip
                    // both this entry and a combo left with no selection (-1).
                    cmbColonne.Items.Add("NON UTILISEE");
                    // The items are the KeyValuePair objects themselves; their SelectedItem is
                    // later cast back to KeyValuePair.
                    cmbColonne.Items.AddRange(mChampsBDD);
                    panelCols.Controls.Add(cmbColonne);

                    iOrdre++;
                }

                // sélectionnner les champs qui ont le même nom
                foreach (DataGridViewColumn colonne in dgvPreview.Columns)
                {
                    try
                    {
                        // The cast or lookup failing for one column is ignored by the empty catch
                        // and only leaves that combo without a selection.
                        ComboBox cmbcol = (ComboBox)panelCols.Controls[colonne.Index.ToString()];

                        for (int j = 0; j < cmbcol.Items.Count; j++)
                        {
                            if (colonne.HeaderText == cmbcol.Items[j].ToString())
                            {
                                cmbcol.SelectedItem = cmbcol.Items[j];
                                break;
                            }
                        }
                    }
                    catch
                    { }
                }

                // AllowUserToAddRows is false on this grid, so Rows.Count is only the data rows,
                // with no trailing new-row line.
                lblNbLignes.Text = "Le fichier comporte " + dgvPreview.Rows.Count + " enregistrements.";
            }
            catch (Exception ex)
            {
                // The working form is hidden here before the message box, and again in the
                // finally.
                frmWorking.Cacher(this);
                MessageBox.Show(ex.Message);
                _error.WriteError("FrmImport.brnPrevisualiser_Click", ex, false);
            }
            finally
            {
                frmWorking.Cacher(this);
            }
        }

        /// <summary>
        /// Lit le fichier  au format XML
        /// </summary>
        private DataTable GetDataTableFromXml()
        {
            // Any failure, including the one thrown below for an empty DataSet, is rewrapped by
            // the catch with the method name in front of its message.
            try
            {
                DataSet ds = new DataSet();
                XmlReaderSettings settings = new XmlReaderSettings();
                // With DTD processing prohibited and no resolver, a file carrying a document type
                // declaration makes the reader throw instead of loading it, and no external
                // resource is fetched.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader xmlReader = XmlReader.Create(lblCheminFichier.Text, settings))
                {
                    // ReadXml infers tables from the element structure; only the first inferred
                    // table is used below.
                    ds.ReadXml(xmlReader);
                }

                if (ds.Tables.Count == 0) throw new Exception("Le fichier XML ne contient pas d'informations valides");

                // A first table with no rows is returned as it is, with its inferred columns.
                if (ds.Tables[0].Rows.Count == 0) return ds.Tables[0];

                DataTable tOut = ds.Tables[0];
                string champMois = "";
                string champJour = "";

                // The last column whose lower-case name starts with "mois", and the last starting
                // with "jour", are kept; the table itself is returned unchanged in every case.
                foreach (DataColumn tmpColumn in tOut.Columns)
                {
                    if (tmpColumn.ColumnName.ToLower().StartsWith("mois")) champMois = tmpColumn.ColumnName;
                    if (tmpColumn.ColumnName.ToLower().StartsWith("jour")) champJour = tmpColumn.ColumnName;
                }
                // la date n'est pas renseignée ?
                if (champMois == "" || champJour == "") return tOut;

                return tOut;
            }
            catch (Exception ex)
            {
                // Only the message is carried into the new exception, which btnPrevisualiser_Click
                // shows in a message box and logs.
                throw new Exception("FrmImport.GetDataTableFromXml : " + ex.Message);
            }
        }

        /// <summary>
        /// Lecture du fichier de résultats
        /// </summary>
        /// <returns>DataTable contenant le fichier</returns>
        private DataTable GetDataTableFromCsv()
        {
            try
            {
                // The check box chooses between UTF-8 and Encoding.Default for decoding the whole
                // file.
                StreamReader reader = null;

                // ouvre le fichier
                if (chkUTF8.Checked)
                    reader = new StreamReader(lblCheminFichier.Text, Encoding.UTF8);
                else
                    reader = new StreamReader(lblCheminFichier.Text, Encoding.Default);

                string ligne = "";
                char[] delimiteurs = new char[1];

                // The index follows the item order in cmbSeparateur: 0 is ';', 1 is ',', 2 is a
                // tab; any other index falls back to ';'.
                switch (cmbSeparateur.SelectedIndex)
                {
                    case 0:
                        { delimiteurs[0] = ';'; }
                        break;

                    case 1:
                        { delimiteurs[0] = ','; }
                        break;

                    case 2:
                        { delimiteurs[0] = '\t'; }
                        break;

                    default:
                        { delimiteurs[0] = ';'; }
                        break;
                }

                // on lit une ligne
                ligne = reader.ReadLine();

                DataTable dtOut = new DataTable();

                // on sépare les colonnes
                string[] champs = ligne.Split(delimiteurs);

                // on crée les colonnes correspondantes
                if (champs != null)
                {
                    int i = 0;
                    foreach (string champ in champs)
                    {
                        dtOut.Columns.Add(champ, typeof(string));
                        i++;
                    }
                }

                // The reader has already buffered past the first line, so its buffer must be
                // discarded before rewinding the stream; otherwise the next ReadLine would return
                // buffered text instead of starting again at the top.
                reader.DiscardBufferedData();
                reader.BaseStream.Seek(0, SeekOrigin.Begin);
                reader.BaseStream.Position = 0;

                // The skipped count starts at the top of the file and includes the header: with 1
                // the header is skipped, with 0 the header also becomes a data row, and a count
                // larger than the file just yields null lines.
                for (int j = 0; j < numIgnoreLignes.Value; j++) reader.ReadLine();

                // on lit les lignes

                int fi = 0;
                // A line is kept only if it splits into exactly as many fields as the header: with
                // a five-field header, "a;b;c" gives three fields and is dropped; Split ignores
                // quoting, so a separator inside quotes also changes the count.
                while ((ligne = reader.ReadLine()) != null)
                {
                    champs = ligne.Split(delimiteurs);

                    if (champs != null && champs.Length == dtOut.Columns.Count)
                    {
                        // Lines whose fields are all blank, such as ";;;;", are skipped.
                        if (!IsLineValid(champs))
                        {
                            continue;
                        }

                        // The string array is passed as the row's values, one field per column in
                        // order.
                        dtOut.Rows.Add(champs);
                        fi += 1;
                    }
                }

                // on ferme le fichier
                reader.Close();

                return dtOut;
            }
            catch (Exception ex)
            {
                throw new Exception("FrmImport.GetDataTableFromCsv : " + ex.Message);
            }
        }

        /// <summary>
        /// Le tableau est-il correctement formaté ?
        /// </summary>
        /// <param name="tmpArr">Ligne du fichier</param>
        private bool IsLineValid(string[] tmpArr)
        {
            // Returns true as soon as one field has a non-whitespace character; an empty array or
            // all-blank fields return false.
            bool bOut = false;

            foreach (string str in tmpArr)
            {
                if (str.Trim() != "")
                {
                    bOut = true;
                    break;
                }
            }

            return bOut;
        }

        /// <summary>
        /// Réglages
        /// </summary>
        private void FrmImport_Load(object sender, EventArgs e)
        {
            // Paired with Fenetres.SetWindowSize in FrmImport_FormClosing.
            Fenetres.GetFormSettings(this);
        }

        #region Conversions de type

        /// <summary>
        /// Format les numéros de téléphone stocké dans la colonne spécifiée (manque le zero)
        /// </summary>
        /// <param name="_indexColinDGV">Index de la colonne dans le dgv</param>
        private void FormatterNumeroTel(int _indexColinDGV)
        {
            // For each row: a 10-character value starting with "0" loses that digit ("0612345678"
            // becomes "612345678"); any other value, including a 9-character one without a leading
            // zero, stays as it is; an error on one row is ignored and the loop goes on.
            foreach (DataGridViewRow dgvRow in dgvPreview.Rows)
            {
                try
                {
                    if (dgvRow.Cells[_indexColinDGV].Value != null && dgvRow.Cells[_indexColinDGV].Value.ToString().Length > 0)
                    {
                        if (!dgvRow.Cells[_indexColinDGV].Value.ToString().StartsWith("0") && dgvRow.Cells[_indexColinDGV].Value.ToString().Length == 9)
                        {
                            dgvRow.Cells[_indexColinDGV].Value = dgvRow.Cells[_indexColinDGV].Value.ToString();
                        }
                        else if (dgvRow.Cells[_indexColinDGV].Value.ToString().StartsWith("0") && dgvRow.Cells[_indexColinDGV].Value.ToString().Length == 10)
                        {
                            dgvRow.Cells[_indexColinDGV].Value = dgvRow.Cells[_indexColinDGV].Value.ToString().Substring(1);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Créé les activités et la liste correspondant aux valeurs contenues dans la colonne
        /// </summary>
        /// <param name="_indexColinDGV">Index de la colonne dans le dgv</param>
        private void CreationActivites(int _indexColinDGV)
        {
            // Rebuilt on each call, so it holds only the labels of the current column.
            mActivites = new List<KeyValuePair>();
            List<String> lstTmp = new List<string>();

            // Collects the distinct non-empty labels; List.Contains is case-sensitive, so "Bar"
            // and "bar" are both looked up.
            foreach (DataGridViewRow dgvRow in dgvPreview.Rows)
            {
                if (dgvRow.Cells[_indexColinDGV].Value != null && dgvRow.Cells[_indexColinDGV].Value.ToString().Length > 0)
                {
                    if (!lstTmp.Contains(dgvRow.Cells[_indexColinDGV].Value.ToString()))
                    {
                        lstTmp.Add(dgvRow.Cells[_indexColinDGV].Value.ToString());
                    }
                }
            }

            foreach (String tmpAct in lstTmp)
            {
                SqlCommand cmdTmp = new SqlCommand();
                // LIKE with the label as the pattern, so a % or _ inside an imported label acts as
                // a wildcard.
                cmdTmp.CommandText = "SELECT * FROM activites WHERE lib_activ LIKE @lib;";
                cmdTmp.Parameters.Add(new SqlParameter("@lib", tmpAct));
                DataTable dtTmp = CBdd.GetDataTableFromCommand(cmdTmp);

                // A null table is taken to mean no matching activity, which is then inserted;
                // SELECT @@IDENTITY returns its new id in the first cell.
                if (dtTmp == null)
                {
                    // l'activité n'existe pas, on la crée et on récupère son id
                    SqlCommand cmdAdd = new SqlCommand();
                    cmdAdd.CommandText = "INSERT INTO activites(lib_activ) VALUES(@lib);SELECT @@IDENTITY;";
                    cmdAdd.Parameters.Add(new SqlParameter("@lib", tmpAct));
                    dtTmp = CBdd.GetDataTableFromCommand(cmdAdd);
                    if (dtTmp != null && dtTmp.Rows.Count > 0)
                    {
                        // If the insert returns no row, no entry is added and that label later
                        // maps to -1.
                        mActivites.Add(new KeyValuePair(int.Parse(dtTmp.Rows[0][0].ToString()), tmpAct));
                    }
                }
                else
                {
                    // With several matching rows, the id of the first row is used.
                    mActivites.Add(new KeyValuePair(dtTmp.Rows[0]["id_activ"], tmpAct));
                }

                cmdTmp.Dispose();
            }

            // on remplace toutes les valeurs pour l'id dans la colonne
            foreach (DataGridViewRow tmpRow in dgvPreview.Rows)
            {
                // Only null cells are skipped, so an empty cell is also replaced: "" finds no
                // entry and becomes "-1"; a cell "Bar" with the entry (12, "Bar") becomes "12".
                if (tmpRow.Cells[_indexColinDGV].Value != null)
                {
                    int tmpId = GetIdActivite(tmpRow.Cells[_indexColinDGV].Value.ToString());
                    tmpRow.Cells[_indexColinDGV].Value = tmpId.ToString();
                }
            }

        }

        /// <summary>
        /// Retourne l'ID de l'activité
        /// </summary>
        /// <param name="libActiv">Activité dont on veut l'ID</param>
        private int GetIdActivite(string libActiv)
        {
            // Compares labels without regard to case over the whole list, keeping the last match;
            // -1 means not found, which FinaliserImport writes as NULL for an integer column.
            int iOut = -1;

            foreach (KeyValuePair tmpKvp in mActivites)
            {
                if (tmpKvp.m_strValue.ToLowerInvariant() == libActiv.ToLowerInvariant())
                {
                    iOut = int.Parse(tmpKvp.m_objKey.ToString());
                }
            }

            return iOut;
        }

        /// <summary>
        /// Créé les civilités et la liste correspondant aux valeurs contenues dans la colonne
        /// </summary>
        /// <param name="_indexColinDGV">Index de la colonne dans le dgv</param>
        private void CreationCivilites(int _indexColinDGV)
        {
            // Same flow as CreationActivites, for civilites: distinct labels, lookup or insert,
            // then the labels in the column replaced by ids.
            mCivilites = new List<KeyValuePair>();
            List<String> lstTmp = new List<string>();

            foreach (DataGridViewRow dgvRow in dgvPreview.Rows)
            {
                if (dgvRow.Cells[_indexColinDGV].Value != null && dgvRow.Cells[_indexColinDGV].Value.ToString().Length > 0)
                {
                    if (!lstTmp.Contains(dgvRow.Cells[_indexColinDGV].Value.ToString()))
                    {
                        lstTmp.Add(dgvRow.Cells[_indexColinDGV].Value.ToString());
                    }
                }
            }

            foreach (String tmpCiv in lstTmp)
            {
                //recuperer l'id de la civilité si elle existe sinon on l'insere
                DataTable dtCiv = new DataTable();
                SqlCommand cmdCiv = new SqlCommand();
                cmdCiv.CommandText = "SELECT id_civ FROM civilites WHERE lib_civ LIKE @civ;";
                cmdCiv.Parameters.Add(new SqlParameter("@civ", tmpCiv));
                // A null result is taken as no existing civilite, which is then inserted with its
                // new identity read back.
                dtCiv = CBdd.GetDataTableFromCommand(cmdCiv);

                if (dtCiv == null)
                {
                    // la civ n'existe pas, on la crée et on récupère son id
                    SqlCommand cmdAdd = new SqlCommand();
                    cmdAdd.CommandText = "INSERT INTO civilites(lib_civ) VALUES(@civ);SELECT @@IDENTITY;";
                    cmdAdd.Parameters.Add(new SqlParameter("@civ", tmpCiv));
                    DataTable dtTmp = CBdd.GetDataTableFromCommand(cmdAdd);
                    if (dtTmp != null && dtTmp.Rows.Count > 0)
                    {
                        mCivilites.Add(new KeyValuePair(int.Parse(dtTmp.Rows[0][0].ToString()), tmpCiv));
                    }
                    dtTmp.Dispose();
                }
                else
                {
                    // With several matching rows, the id_civ of the first is used.
                    mCivilites.Add(new KeyValuePair(dtCiv.Rows[0]["id_civ"], tmpCiv));
                }
            }

            // on remplace toutes les valeurs pour l'id dans la colonne
            foreach (DataGridViewRow tmpRow in dgvPreview.Rows)
            {
                // Empty cells are also replaced, with "-1", since only null is skipped.
                if (tmpRow.Cells[_indexColinDGV].Value != null)
                {
                    int tmpId = GetIdCivilite(tmpRow.Cells[_indexColinDGV].Value.ToString());
                    tmpRow.Cells[_indexColinDGV].Value = tmpId.ToString();
                }
            }

        }

        /// <summary>
        /// Retourne l'ID de la civilité
        /// </summary>
        /// <param name="libCiv">Civilité dont on veut l'ID</param>
        private int GetIdCivilite(string libCiv)
        {
            // Case-insensitive match over the whole list, last match kept; -1 when the label is
            // absent.
            int iOut = -1;

            foreach (KeyValuePair tmpKvp in mCivilites)
            {
                if (tmpKvp.m_strValue.ToLowerInvariant() == libCiv.ToLowerInvariant())
                {
                    iOut = int.Parse(tmpKvp.m_objKey.ToString());
                }
            }

            return iOut;
        }

        /// <summary>
        /// Créé les groupes et la liste correspondant aux valeurs contenues dans la colonne
        /// </summary>
        /// <param name="_indexColinDGV">Index de la colonne dans le dgv</param>
        private void CreationGroupes(int _indexColinDGV)
        {
            // Same flow as CreationActivites, for groupes.
            mGroupes = new List<KeyValuePair>();
            List<String> lstTmp = new List<string>();

            foreach (DataGridViewRow dgvRow in dgvPreview.Rows)
            {
                if (dgvRow.Cells[_indexColinDGV].Value != null && dgvRow.Cells[_indexColinDGV].Value.ToString().Length > 0)
                {
                    if (!lstTmp.Contains(dgvRow.Cells[_indexColinDGV].Value.ToString()))
                    {
                        lstTmp.Add(dgvRow.Cells[_indexColinDGV].Value.ToString());
                    }
                }
            }

            foreach (String tmpGp in lstTmp)
            {
                //recuperer l'id du groupe s'il existe sinon on l'insere
                DataTable dtGp = new DataTable();
                SqlCommand cmdGp = new SqlCommand();
                cmdGp.CommandText = "SELECT id_group FROM groupes WHERE lib_group LIKE @gp;";
                cmdGp.Parameters.Add(new SqlParameter("@gp", tmpGp));
                // A null result is taken as no existing group, which is then inserted with its new
                // identity read back.
                dtGp = CBdd.GetDataTableFromCommand(cmdGp);

                if (dtGp == null)
                {
                    // le groupe n'existe pas, on la crée et on récupère son id
                    SqlCommand cmdAdd = new SqlCommand();
                    cmdAdd.CommandText = "INSERT INTO groupes(lib_group) VALUES(@gp);SELECT @@IDENTITY;";
                    cmdAdd.Parameters.Add(new SqlParameter("@gp", tmpGp));
                    DataTable dtTmp = new DataTable();
                    dtTmp = CBdd.GetDataTableFromCommand(cmdAdd);
                    if (dtTmp != null && dtTmp.Rows.Count > 0)
                    {
                        mGroupes.Add(new KeyValuePair(int.Parse(dtTmp.Rows[0][0].ToString()), tmpGp));
                    }
                    dtTmp.Dispose();
                }
                else
                {
                    // With several matching rows, the id_group of the first is used.
                    mGroupes.Add(new KeyValuePair(dtGp.Rows[0]["id_group"], tmpGp));
                }
            }

            // on remplace toutes les valeurs pour l'id dans la colonne
            foreach (DataGridViewRow tmpRow in dgvPreview.Rows)
            {
                // Empty cells are also replaced, with "-1", since only null is skipped.
                if (tmpRow.Cells[_indexColinDGV].Value != null)
                {
                    int tmpId = GetIdGroupe(tmpRow.Cells[_indexColinDGV].Value.ToString());
                    tmpRow.Cells[_indexColinDGV].Value = tmpId.ToString();
                }
            }

        }

        /// <summary>
        /// Retourne l'ID du groupe
        /// </summary>
        /// <param name="libGp">Groupe dont on veut l'ID</param>
        private int GetIdGroupe(string libGp)
        {
            // Case-insensitive match over the whole list, last match kept; -1 when the label is
            // absent.
            int iOut = -1;

            foreach (KeyValuePair tmpKvp in mGroupes)
            {
                if (tmpKvp.m_strValue.ToLowerInvariant() == libGp.ToLowerInvariant())
                {
                    iOut = int.Parse(tmpKvp.m_objKey.ToString());
                }
            }

            return iOut;
        }

        #endregion

        /// <summary>
        /// Importe le fichier dans la table clients
        /// </summary>
        private void btnImporter_Click(object sender, EventArgs e)
        {

            // on vide la table
            if (chkFlush.Checked)
            {
                // Answering No cancels the whole import, not only the emptying.
                if (MessageBox.Show("Etes-vous sur de vouloir vider la table des clients avant l'importation ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "DELETE FROM clients;";
                // Removes every client row before anything from the file is converted or written.
                CBdd.ExecuteCommand(cmd);
                cmd = new SqlCommand();
                // Reseeding to 0 makes the next identity the reseed value plus the increment, so
                // new clients are numbered from the start again.
                cmd.CommandText = "DBCC CHECKIDENT('clients', RESEED, 0)";
                CBdd.ExecuteCommand(cmd);
            }

            // Must run before FinaliserImport: it replaces labels with ids and normalises dates,
            // integers and phone numbers directly in the grid cells that FinaliserImport then
            // reads.
            ConversionTypes();

            // Repaints the form before the long insert loop starts.
            this.Refresh();

            //Conversion et import sur la bdd
            FinaliserImport();
        }

        /// <summary>
        /// Ecrit la table dans la base de données
        /// </summary>
        private void FinaliserImport()
        {

            FrmWorking frmWorking = new FrmWorking();
            frmWorking.Afficher("Importation du fichier clients...");

            this.Cursor = Cursors.WaitCursor;

            try
            {

                // Set after any one INSERT succeeds, so the final message reports success even if
                // other rows failed.
                bool insertionOk = false;

                SqlCommand cmd = new SqlCommand();

                lblNbLignes.Text = "Ecriture du fichier clients...";
                // One progress step per grid row.
                prgBar.Maximum = dgvPreview.Rows.Count;
                prgBar.Value = 0;
                prgBar.Visible = true;

                foreach (DataGridViewRow li in dgvPreview.Rows)
                {
                    prgBar.Value = prgBar.Value + 1;
                    prgBar.Refresh();

                    // A fresh command per row, so the @sexe parameters of one row are not sent
                    // with the next.
                    cmd = new SqlCommand();

                    // requete
                    String strCols = "INSERT INTO clients(";
                    String strVals = " VALUES (";

                    // Remembers which grid column maps to nom_cli so its text can also fill
                    // soundex_cli below.
                    int iColNomCli = -1;

                    for (int iCellIndex = 0; iCellIndex < dgvPreview.Columns.Count; iCellIndex++)
                    {
                        try
                        {
                            // Skips unmapped columns and the "not used" entry; a combo that cannot
                            // be found or cast throws into the per-cell catch.
                            if (((ComboBox)panelCols.Controls[iCellIndex.ToString()]).SelectedIndex > 0)
                            {
                                if (((KeyValuePair)((ComboBox)panelCols.Controls[iCellIndex.ToString()]).SelectedItem).m_objKey.ToString() == "nom_cli")
                                {
                                    iColNomCli = iCellIndex;
                                }

                                // Column type and length from the database drive the branch choice
                                // and the truncation below.
                                ColumnDefinition tmpCD = CBdd.GetColumnDefinition("Clients", ((KeyValuePair)((ComboBox)panelCols.Controls[iCellIndex.ToString()]).SelectedItem).m_objKey.ToString());
                                // A null cell throws here, before anything is appended, so that
                                // column is just left out of this row's INSERT.
                                string valString = li.Cells[iCellIndex].Value.ToString();

                                // id_cli (in any case) and age_cli (exact name) are never written,
                                // even when mapped.
                                if (!(((KeyValuePair)((ComboBox)panelCols.Controls[iCellIndex.ToString()]).SelectedItem).m_objKey.ToString().ToLower() == "id_cli" ||
                                    ((KeyValuePair)((ComboBox)panelCols.Controls[iCellIndex.ToString()]).SelectedItem).m_objKey.ToString() == "age_cli"))
                                {
                                    // Every name is followed by a comma; the closing step either
                                    // appends one more column or trims the last comma.
                                    strCols += ((KeyValuePair)((ComboBox)panelCols.Controls[iCellIndex.ToString()]).SelectedItem).m_objKey.ToString() + ",";

                                    int valInt = -1;
                                    bool isInt = int.TryParse(li.Cells[iCellIndex].Value.ToString(), out valInt);

                                    #region cas spécifique

                                    KeyValuePair currKvp = (KeyValuePair)((ComboBox)panelCols.Controls[iCellIndex.ToString()]).SelectedItem;
                                    // Phone, fax, mobile and postcode values are not taken as
                                    // integers from their text, so a value like "75001" can reach
                                    // the text branch.
                                    if (currKvp.m_objKey.ToString() == "tel_cli" || currKvp.m_objKey.ToString() == "fax_cli" || currKvp.m_objKey.ToString() == "gsm_cli" || currKvp.m_objKey.ToString() == "cp_cli")
                                        { isInt = false; }

                                    // A column type equal to one of these strings forces the
                                    // integer branch whatever the text parsed to.
                                    if (tmpCD.ColumnType == "tinyint" || tmpCD.ColumnType == "bigint " || tmpCD.ColumnType == "int " || tmpCD.ColumnType == "smallint ")
                                        isInt = true;

                                    DateTime valDate = new DateTime(1900, 1, 1);
                                    // The branches below are tried in order: date, decimal,
                                    // integer, sexe, bit, then text; any cell that parses as a
                                    // date takes the date branch.
                                    bool isDate = DateTime.TryParse(li.Cells[iCellIndex].Value.ToString(), out valDate);

                                    bool isSexe = false;
                                    if (((KeyValuePair)((ComboBox)panelCols.Controls[iCellIndex.ToString()]).SelectedItem).m_objKey.ToString() == "sexe_cli") isSexe = true;
                                    #endregion
                                    #region types different

                                    if (isDate)
                                    {
                                        // 1900-01-01 is the value ConversionTypes writes for a
                                        // date it rejected, so it becomes NULL.
                                        if (valDate == new DateTime(1900, 1, 1))
                                        {
                                            strVals += "NULL,";
                                        }
                                        else
                                        {
                                            strVals += CBdd.SqlDate(valDate, true) + ",";
                                        }
                                    }
                                    else if (tmpCD.ColumnType == "decimal")
                                    {
                                        double valDouble = 0.0;
                                        double.TryParse(valString, out valDouble);
                                        // A failed parse leaves 0; the comma is replaced so a
                                        // French-formatted "12,5" is written as 12.5.
                                        strVals += valDouble.ToString().Replace(",", ".") + ",";
                                    }
                                    else if (isInt)
                                    {
                                        // -1 is the value ConversionTypes and the GetId methods
                                        // leave for an unreadable integer or unknown label, and it
                                        // is written as NULL.
                                        if (valInt == -1)
                                            strVals += "NULL,";
                                        else
                                            strVals += valInt.ToString() + ",";
                                    }
                                    else if (isSexe)
                                    {
                                        // sexe car
                                        if (li.Cells[iCellIndex].Value != null && li.Cells[iCellIndex].Value.ToString().Length > 0)
                                        {
                                            // Only the first character is kept, passed as a
                                            // parameter named after the column index: "Masculin"
                                            // in column 3 becomes @sexe3 = "M".
                                            cmd.Parameters.AddWithValue("@sexe" + iCellIndex, li.Cells[iCellIndex].Value.ToString()[0].ToString());
                                            strVals += "@sexe" + iCellIndex + ",";
                                        }
                                        else
                                            strVals += "NULL,";
                                    }
                                    else if (tmpCD.ColumnType == "bit")
                                    {
                                        // bool
                                        valString = valString == "True" ? "1" : "0";
                                        // Only the exact text "True" gives 1; "true", "1" or
                                        // anything else gives 0.
                                        strVals += valString + ",";
                                    }
                                    else
                                    {
                                        #endregion

                                        // With a column length of 10 and a 12-character value,
                                        // Substring(0, 9) keeps 9 characters.
                                        if (valString.Length > tmpCD.ColumnLength)
                                            valString = valString.Substring(0, tmpCD.ColumnLength - 1);

                                        // Postcodes enter this block for the space removal only,
                                        // since the leading-zero step below excludes cp_cli.
                                        if (currKvp.m_objKey.ToString() == "tel_cli" || currKvp.m_objKey.ToString() == "fax_cli" || currKvp.m_objKey.ToString() == "gsm_cli" || currKvp.m_objKey.ToString() == "cp_cli")
                                        {
                                            // suppression des espaces et du zéro initial
                                            valString = valString.Replace(" ", "");
                                            // Spaces are removed, and one leading zero from phone
                                            // numbers, so "06 12 34 56 78" is stored as "612345678".
                                            if (currKvp.m_objKey.ToString() != "cp_cli" && valString.StartsWith("0"))
                                                valString = valString.Substring(1);
                                        }

                                        // Text is embedded in the SQL string through CBdd.SqlText,
                                        // whereas the sexe value goes through a parameter.
                                        strVals += CBdd.SqlText(valString, 0, true) + ",";
                                    }
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // The error is logged and the loop moves to the next column, so the
                            // row can still be inserted with fewer columns.
                            _error.WriteError("FrmImport.Finaliser", ex, false);
                        }
                    }

                    // When nom_cli is mapped and soundex_cli is not, soundex_cli receives the same
                    // nom_cli cell text; IndexOf is a plain substring search on the column list.
                    if (iColNomCli != -1 && strCols.IndexOf("soundex_cli") == -1)
                    {
                        strCols += "soundex_cli,";
                        strVals += CBdd.SqlText(li.Cells[iColNomCli].Value.ToString(), 0, true) + ",";
                    }


                    // Mapping nom_cli and prenom_cli gives "INSERT INTO
                    // clients(nom_cli,prenom_cli,soundex_cli,need_sync_cli) VALUES
                    // (...,...,...,1)"; with nothing mapped it is just need_sync_cli with 1.
                    if (strCols.IndexOf("need_sync_cli") == -1)
                    {
                        strCols += "need_sync_cli)";
                        strVals += "1)";
                    }
                    else
                    {
                        // need_sync_cli was mapped, so both lists are closed by trimming their
                        // trailing comma.
                        strCols = strCols.Substring(0, strCols.Length - 1);
                        strVals = strVals.Substring(0, strVals.Length - 1);
                        strCols += ")";
                        strVals += ")";
                    }


                    cmd.CommandText = strCols + strVals;
                    // A failed row is logged to the journal and the loop continues with the next
                    // row.
                    try
                    {
                        CBdd.ExecuteCommand(cmd);
                        insertionOk = true;
                    }
                    catch (Exception ex)
                    {
                        _journal.WriteJouralLog("FrmImport.FinaliserImport", "SQL - " + Error.GetFullErrorMessage(ex));
                    }

                }

                // One timestamp shared by every row updated below.
                DateTime tmpMaintenant = DateTime.Now;
                // Uses the Etablissement setting, or the machine name when that setting is empty.
                String etab = (new AppConfiguration(false).GetAppSettings("Etablissement", null) == "") ? Environment.MachineName : new AppConfiguration(false).GetAppSettings("Etablissement", Environment.MachineName);

                // Reuses the last row's command; clearing its parameters keeps the @sexe values
                // out of this batch.
                cmd.Parameters.Clear();
                // Applies to every client in the table, not only to the rows just imported.
                cmd.CommandText = "UPDATE clients SET need_sync_cli = 1, pays_cli=1;";
                // Gives creation and update dates to rows that have neither a creation date nor a
                // last visit.
                cmd.CommandText += "UPDATE clients SET creation_cli=" + CBdd.SqlDate(tmpMaintenant, true) + ", maj_cli=" + CBdd.SqlDate(tmpMaintenant, true) + " WHERE creation_cli IS NULL AND derniere_visite_cli IS NULL;";
                // The first DELETE needs all four fields NULL and the second all four empty
                // strings, so a row mixing NULL and '' stays.
                cmd.CommandText += "DELETE FROM Clients WHERE nom_cli IS NULL AND prenom_cli IS NULL and societe_cli IS NULL AND badge_cli IS NULL;";
                cmd.CommandText += "DELETE FROM Clients WHERE nom_cli ='' AND prenom_cli = '' and societe_cli = ''  AND badge_cli = '';";
                CBdd.ExecuteCommand(cmd);

                frmWorking.Cacher(this);
                this.Cursor = Cursors.Default;

                string tmpString = insertionOk ? "La table client a été mise à jour" : "Aucune ligne n'a été ajoutée à la table client";

                MessageBox.Show(tmpString);
                _journal.WriteJouralLog("FrmImport.FinaliserImport", "Le fichier de la table client a été importé");

            }
            catch (Exception ex)
            {
                // Reached by failures outside the per-cell and per-row handlers, such as this
                // final batch.
                frmWorking.Cacher(this);
                this.Cursor = Cursors.Default;

                _journal.WriteJouralLog("FrmImport.FinaliserImport", "Erreur - " + ex.Message);
                string tmpString = "Une erreur est advenue pendant l'importation : " + Error.GetFullErrorMessage(ex);
                MessageBox.Show(tmpString);
            }
            finally
            {
                // Runs on both paths so the progress bar and status text never stay visible.
                prgBar.Visible = false;
                lblNbLignes.Text = "";
            }

        }

        /// <summary>
        /// Rewrites the mapped grid columns in place, one column at a time, before FinaliserImport
        /// reads them.
        /// </summary>
        private void ConversionTypes()
        {
            FrmWorking frmWorking = new FrmWorking();
            frmWorking.Afficher("Conversion en cours...");

            lblNbLignes.Text = "Conversion de types...";
            // Progress is set to the column index at the start of each pass, so it reaches Count -
            // 1 at the last column.
            prgBar.Maximum = dgvPreview.Columns.Count;
            prgBar.Value = 0;
            prgBar.Visible = true;

            try
            {
                DataTable res = new DataTable();

                for (int i = 0; i < dgvPreview.Columns.Count; i++)
                {
                    prgBar.Value = i;

                    // Only mapped columns are converted; a combo that cannot be found or cast
                    // throws into the outer catch.
                    if (((ComboBox)panelCols.Controls[i.ToString()]).SelectedIndex > 0)
                    {

                        // Lookup columns are turned into ids first, so the integer conversion
                        // below sees "12" or "-1" rather than labels.
                        if (((KeyValuePair)((ComboBox)panelCols.Controls[i.ToString()]).SelectedItem).m_objKey.ToString() == "activite_cli")
                        {
                            // Création des activités et mise à jour de l'ID dans le dgv
                            CreationActivites(i);
                        }

                        KeyValuePair tmpCurrKvp = (KeyValuePair)((ComboBox)panelCols.Controls[i.ToString()]).SelectedItem;
                        if (tmpCurrKvp.m_objKey.ToString() == "tel_cli" || tmpCurrKvp.m_objKey.ToString() == "fax_cli" || tmpCurrKvp.m_objKey.ToString() == "gsm_cli")
                        {
                            // Formatage du numéro de téléphone pour être valide
                            FormatterNumeroTel(i);
                        }
                        if (((KeyValuePair)((ComboBox)panelCols.Controls[i.ToString()]).SelectedItem).m_objKey.ToString() == "civilite_cli")
                        {
                            // Création des civilités et mise à jour de l'ID dans le dgv
                            CreationCivilites(i);
                        }
                        if (((KeyValuePair)((ComboBox)panelCols.Controls[i.ToString()]).SelectedItem).m_objKey.ToString() == "groupe_cli")
                        {
                            // Création des groupes et mise à jour de l'ID dans le dgv
                            CreationGroupes(i);
                        }

                        DataColumn cTmp = new DataColumn();
                        cTmp.ColumnName = i.ToString();

                        // The .NET type of the mapped clients column in dtReference decides
                        // between date, integer or no conversion.
                        Type tmpType = dtReference.Columns[((KeyValuePair)((ComboBox)panelCols.Controls[i.ToString()]).SelectedItem).m_objKey.ToString()].DataType;

                        if (tmpType == typeof(DateTime)) //le champ courant est une date
                        {

                            foreach (DataGridViewRow item in dgvPreview.Rows)
                            {
                                // A parse failure or a date without its year leaves 1900-01-01,
                                // which FinaliserImport writes as NULL. DateTime.Parse fills a
                                // missing year with the current one, so a value like "12/05" would
                                // otherwise pass as a date of this year.
                                DateTime tmpDt = new DateTime(1900, 1, 1);
                                try
                                {
                                    DateTime tmpParsed = DateTime.Parse(item.Cells[i].Value.ToString());
                                    // "yy" of the parsed date is its two-digit year: for a value
                                    // parsed into the current year, that text must appear in the
                                    // original cell, otherwise the exception sends the value to
                                    // the 1900-01-01 fallback.
                                    if (tmpParsed.Year == DateTime.Now.Year && !item.Cells[i].Value.ToString().Contains(tmpParsed.ToString("yy"))) throw new Exception("Année de naissance non paramétrée");
                                    tmpDt = tmpParsed;
                                }
                                catch (Exception ex)
                                {
                                    _journal.WriteJouralLog("FrmImport.ConversionTypes", dgvPreview.Columns[i].Name + "-" + item.Cells[i].Value.ToString() + " - " + ex.Message + " [Date ignorée]");
                                }
                                // Written back through DateTime.ToString in the current culture,
                                // which FinaliserImport parses again with DateTime.TryParse.
                                item.Cells[i].Value = tmpDt.ToString();
                            }
                        }
                        else if (tmpType == typeof(int))
                        {
                            foreach (DataGridViewRow item in dgvPreview.Rows)
                            {
                                int tmpInt = -1;
                                try
                                {
                                    // "12a" fails here and the cell becomes "-1", which
                                    // FinaliserImport writes as NULL.
                                    tmpInt = Int32.Parse(item.Cells[i].Value.ToString());
                                }
                                catch (Exception ex)
                                {
                                    _journal.WriteJouralLog("FrmImport.ConversionTypes", item.Cells[i].Value.ToString() + " - " + ex.Message + " ==> devient -1");
                                }
                                item.Cells[i].Value = tmpInt.ToString();
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // An error here stops the remaining columns, yet btnImporter_Click still calls
                // FinaliserImport with the grid as it stands.
                _journal.WriteJouralLog("FrmImport.CponversionType", "ConversionType - " + ex.Message);
                _error.WriteError("FrmIpmort.ConversionTypes", ex, false);
            }
            finally
            {
                // Runs whatever happened, so the working form and progress bar are always hidden.
                frmWorking.Cacher(this);
                prgBar.Visible = false;
                lblNbLignes.Text = "";
            }

        }

        private static void UpdateDoublons()
        {
            try
            {
                // For each pair of clients with the same nom and prenom, deletes the one with the
                // larger id if its balance is 0 and it has no badge: ids 3 and 8 with 8 at balance
                // 0 and no badge leaves only 3. Errors are swallowed.
                string strCmd = "DELETE c1 FROM clients c1, clients c2 WHERE c1.nom_cli = c2.nom_cli AND c1.prenom_cli = c2.prenom_cli  AND c1.solde_cli = 0 AND c1.badge_cli IS NULL AND c1.id_cli > c2.id_cli";
                CBdd.ExecuteNonQuery(strCmd);
            }
            catch
            { }
        }

        #region Fin

        private void FrmImport_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Counterpart of the Fenetres.GetFormSettings call made in FrmImport_Load.
            Fenetres.SetWindowSize(this);
        }

        /// <summary>
        /// Libération
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components container when disposing, then lets the base form
            // release its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
